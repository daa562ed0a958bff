using UnityEngine;

public class MissionSelectionManager : MonoBehaviour
{

}
