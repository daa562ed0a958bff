// Stand-in for the shooter kit's FPSPlayer: the player's hit points and weapons component.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;
    public float maximumHitPoints = 100f;
    public PlayerWeapons PlayerWeaponsComponent;
}
