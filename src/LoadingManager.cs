using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingManager : MonoBehaviour
{
	void OnEnable()
	{
		StartCoroutine(LoadScene());
	}
	IEnumerator LoadScene()
	{
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.34f);
		SceneManager.LoadScene("Game");
	}
}
