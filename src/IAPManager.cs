/*
 * An empty MonoBehaviour that adds no fields or methods.
 */
using UnityEngine;

public class IAPManager : MonoBehaviour
{

}
