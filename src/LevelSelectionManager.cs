using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionManager : MonoBehaviour
{
	public GameObject levelSelectionPanel,missionSelectionPanel;
	public GameObject level1_10Panel,level11_20Panel,level21_30Panel;
	public GameObject level11_20LockPanel,level21_30LockPanel;
	public GameObject nextButton,previousButton;
	public Text totalStarsText;
	public GameObject[] levels;

	int levelStars;
	private bool isOneStarAwarded;
	bool isTwoStarAwarded;
	bool isThreeStarAwarded;



	void OnEnable()
	{
        InitLevels();
		InitStars();

    }
   
	void InitLevels()
	{

		for(int i=2;i<=levels.Length;i++)
		{
			if(PlayerPrefs.GetInt("LEVEL-" + i).Equals(1))
			{
				levels[i-1].transform.Find("LockImage").gameObject.SetActive(false);
			}

		}
		PlayerPrefs.SetInt("LEVEL-" + 1, 1);
	}

	void InitStars()
	{
		for (int k = 0; k <= levels.Length; k++)
		{
			
			if(!PlayerPrefs.GetInt("LEVEL-" + (k + 1) + "STAR").Equals(0))
			{
				if(PlayerPrefs.GetInt("LEVEL-" + (k + 1) + "STAR").Equals(3))
				{					
					levels[k].transform.Find("StarFilled-1").gameObject.SetActive(true);
					levels[k].transform.Find("StarFilled-2").gameObject.SetActive(true);
					levels[k].transform.Find("StarFilled-3").gameObject.SetActive(true);
				}
				else if(PlayerPrefs.GetInt("LEVEL-" + (k + 1) + "STAR").Equals(2))
				{					
					levels[k].transform.Find("StarFilled-1").gameObject.SetActive(true);
					levels[k].transform.Find("StarFilled-2").gameObject.SetActive(true);
				}
				else
				{					
					levels[k].transform.Find("StarFilled-1").gameObject.SetActive(true);
				}
			}
			
			levelStars = PlayerPrefs.GetInt("LEVEL-" + (k + 1) + "STAR");
			if(levelStars == 1)
			{
				if(PlayerPrefs.GetInt("LEVEL-" + (k + 1) + "ONESTARAWARDED").Equals(0))
				{	
					PlayerPrefs.SetInt("BIGSTAR", PlayerPrefs.GetInt("BIGSTAR") + levelStars);
					PlayerPrefs.SetInt("LEVEL-" + (k + 1) + "ONESTARAWARDED",1);
				}
			}
			if(levelStars == 2)
			{
				if(PlayerPrefs.GetInt("LEVEL-" + (k + 1) + "TWOSTARAWARDED").Equals(0))
				{	
					PlayerPrefs.SetInt("BIGSTAR", PlayerPrefs.GetInt("BIGSTAR") + levelStars - PlayerPrefs.GetInt("LEVEL-" + (k + 1) + "ONESTARAWARDED"));
					PlayerPrefs.SetInt("LEVEL-" + (k + 1) + "TWOSTARAWARDED",1);
				}
			}
			if(levelStars == 3)
			{
				if(PlayerPrefs.GetInt("LEVEL-" + (k + 1) + "THREESTARAWARDED").Equals(0))
				{	
					PlayerPrefs.SetInt("BIGSTAR", PlayerPrefs.GetInt("BIGSTAR") + levelStars - Mathf.Max(PlayerPrefs.GetInt("LEVEL-" + (k + 1) + "ONESTARAWARDED"), 2 * PlayerPrefs.GetInt("LEVEL-" + (k + 1) + "TWOSTARAWARDED")));
					PlayerPrefs.SetInt("LEVEL-" + (k + 1) + "THREESTARAWARDED",1);
				}
			}
		}
		totalStarsText.text = PlayerPrefs.GetInt("BIGSTAR").ToString();
	}



	void ShowPanel(GameObject panelToShow)
	{
		levelSelectionPanel.SetActive(false);
		missionSelectionPanel.SetActive(false);

		panelToShow.SetActive(true);
	}

    //LEVEL SELECTION
    public void _NextButton()
	{
        AndroidTool.single.Ad2Func();
        MusicController.Instance.PlayButtonSound();
        if (level1_10Panel.activeInHierarchy)
		{
			level1_10Panel.SetActive(false);
			level11_20Panel.SetActive(true);
			level11_20LockPanel.SetActive(true);
			if (PlayerPrefs.GetInt("BIGSTAR") >= 22)
			{
				level11_20LockPanel.SetActive(false);
			}
            nextButton.SetActive(true);
			previousButton.SetActive(true);
		}
		else if (level11_20Panel.activeInHierarchy)
		{
			level11_20Panel.SetActive(false);
			level11_20LockPanel.SetActive(false);
			level21_30Panel.SetActive(true);
			level21_30LockPanel.SetActive(true);
			if (PlayerPrefs.GetInt("BIGSTAR") >= 44)
			{
				level21_30LockPanel.SetActive(false);
			}
            nextButton.SetActive(false);
            previousButton.SetActive(true);
        }
	}

	public void _PreviousButton()
	{
        AndroidTool.single.Ad2Func();
        MusicController.Instance.PlayButtonSound();
        if (level11_20Panel.activeInHierarchy)
		{
			level11_20Panel.SetActive(false);
			level11_20LockPanel.SetActive(false);
			level1_10Panel.SetActive(true);
            nextButton.SetActive(true);
            previousButton.SetActive(false);
        }
		else if (level21_30Panel.activeInHierarchy)
		{
			level21_30Panel.SetActive(false);
			level21_30LockPanel.SetActive(false);
			level11_20Panel.SetActive(true);
			level11_20LockPanel.SetActive(true);
			if (PlayerPrefs.GetInt("BIGSTAR") >= 22)
			{
				level11_20LockPanel.SetActive(false);
			}
            nextButton.SetActive(true);
            previousButton.SetActive(true);
        }
	}

	//MISSION SELECTION
	public void _LevelButton(int index)
	{
        MusicController.Instance.PlayButtonSound();
        PlayerPrefs.SetInt("SELECTEDLEVELINDEX", index);
		if (PlayerPrefs.GetInt("LEVEL-" + index).Equals(1))
		{
            AndroidTool.single.Ad3Func();
            ShowPanel(missionSelectionPanel);
		}

	}
}
