/*
 * Ends the cutscene and enables gameplay and the crosshair on the 900th physics step, which is 18
 * seconds at Unity's default 0.02 s step.
 */
using UnityEngine;

public class CutSceneManager : MonoBehaviour {

	public GameObject crossHair;
	public GameObject cutScene;
	public GameObject gamePlay;
	private int time = 0;
	void FixedUpdate(){
		time += 1;
		if(time == 900){
			crossHair.SetActive(true);
			gamePlay.SetActive(true);
			cutScene.SetActive(false);
		}
	}
}
