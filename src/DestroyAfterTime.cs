/*
 * Deactivates its GameObject one second after each enable, without destroying it.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour {

    void OnEnable() 
    {
        Invoke("Hide", 1f);
    }

    void Hide() 
    {
        gameObject.SetActive(false);
    }
}
