using UnityEngine;

public class MusicController : MonoBehaviour
{
    public static MusicController Instance;

    public AudioClip buttonSound, bonusSound;

    AudioSource audioSource;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayButtonSound()
    {
        if (PlayerPrefs.GetInt("SOUND").Equals(1))
            audioSource.PlayOneShot(buttonSound);
    }

    public void PlayBonusSound()
    {
        if (PlayerPrefs.GetInt("SOUND").Equals(1))
            audioSource.PlayOneShot(bonusSound);
    }
}
