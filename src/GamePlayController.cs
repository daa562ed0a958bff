using UnityEngine;


public class GamePlayController : MonoBehaviour
{
	public GameObject crossHair;
    public GameObject cutScene;
    public GameObject gamePlay;
    public GameObject environment;

    void Awake()
	{
		if(PlayerPrefs.GetInt("SELECTEDLEVELINDEX").Equals(1))
		{
			environment.SetActive(true);
			cutScene.SetActive(true);
			gamePlay.SetActive(false);
			crossHair.SetActive(false);
		}else
		{
			gamePlay.SetActive(true);
			cutScene.SetActive(false);
		}
	}

	public void _SkipButton()
	{
		gamePlay.SetActive(true);
		crossHair.SetActive(true);
		cutScene.SetActive(false);
	}
	void Start () {
		
	}
}
