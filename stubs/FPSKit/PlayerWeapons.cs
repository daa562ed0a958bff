// Stand-in for the shooter kit's PlayerWeapons: the number of the weapon in hand.
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
    public int currentWeapon;
}
