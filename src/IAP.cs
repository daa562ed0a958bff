/*
 * Rotates a banner image through the ads sprites and opens the store page for the one on screen
 * when clicked. OnEnable resets the index, shows sprite 0 and starts RandomAd, which swaps the
 * sprite every delayTime seconds of real time.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class IAP : MonoBehaviour
{
    public float delayTime;
    public GameObject ad;
    public Sprite[] ads;
    int adIndex;
    private void OnEnable()
    {
        adIndex = 0;
        if (ad != null)
        {
            // Shows the first sprite at once instead of leaving the old one up until the first
            // swap.
            ad.GetComponent<Image>().sprite = ads[adIndex];
        }
        StartCoroutine(RandomAd());
    }

    public IEnumerator RandomAd()
    {
        while (true)
        {
            // Real time is used, so the rotation keeps running while Time.timeScale is zero.
            yield return new WaitForSecondsRealtime(delayTime);
            adIndex++;
            // The index wraps after 2, giving the cycle 0, 1, 2, 0, so ads needs at least three
            // sprites.
            if (adIndex > 2)
            {
                adIndex = 0;
            }

            if (ad != null)
            {
                ad.GetComponent<Image>().sprite = ads[adIndex];
            }

        }
    }


    public void _IAPButton()
    {
        // adIndex is shared with the rotation coroutine, so the page that opens is the one paired
        // with the sprite currently shown.
        if (adIndex.Equals(0))
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.first&referrer=utm_source=example_app");
            return;
        }

        if (adIndex.Equals(1))
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.second&referrer=utm_source=example_app");
            return;
        }

        if (adIndex.Equals(2))
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.third&referrer=utm_source=example_app");
            return;
        }
    }
}
