using UnityEngine;

public class WeaponUpgradeManager : MonoBehaviour
{

}
