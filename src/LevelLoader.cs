/*
 * Fills a loading bar over about eleven seconds, shows an interstitial ad partway through, then
 * loads build scene index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour {

    public Image LoadingBar;



    // Use this for initialization
    public void Start () {
        // WaitForSeconds uses scaled time, so a timeScale of zero would stall the bar.
        Time.timeScale =1;
        StartCoroutine(LevelCoroutine());
	}

    IEnumerator LoadLevel()
    {
         yield return null;
    }

    IEnumerator LevelCoroutine() {

        float i = 0;

        while(i <= 10)
        {

            // Fill steps through 0, 0.1 and so on up to 1.0 when i reaches 10.
            LoadingBar.fillAmount = i / 10;
            yield return new WaitForSeconds(1);
            i++;
            if (i == 8)
            {
                // Fires once, after the eighth one-second wait.
                ShowAds.ShowInterstitial();

            }
        }
        print("hello");
        Application.LoadLevel(1);
    }
    

}
