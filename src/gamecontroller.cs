/*
 * Runs one level's round: a countdown, static counts of enemies and missions that other scripts
 * lower, and the win and lose screens. Start resets the shared statics and starts the timer
 * coroutine. Each frame, Update checks for a loss before a win, switches panels, pauses time and
 * shows one ad per result. Other classes read and write the static fields, and these keep their
 * values across scene loads until Start resets them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gamecontroller : MonoBehaviour {

	public GameObject Loadernextlevl,picker,buttonhand,weponlist,weapon;

	public static bool donottouch;
	public  int totaltime, missions,enemiestotal;
	
	public static bool loose, win;
	public static int enemies, mission;
	public bool adkey;
	int timespan;
	
	public static bool changeweapon;
	public GameObject viewpanel, controls;
	
	public static float healthindicator;
	public Text enemiesleft, missionleft;
	public GameObject gameplayer, wonpanel, pausepanel, loosepanel;
	public Text timertext;
	public static bool stopgame;
	public GameObject eneniesobjects, playerobjectives, pickupwepon, weponpicked;
	// Use this for initialization
	void Start ()
	{

		// Statics outlive scene loads, so each must be reset here before play; stopgame holds the
		// countdown until pickupweapon or hitweaponshop clears it.
		stopgame = true;
		win = false;
		loose = false;
		timespan = totaltime;
		enemies = enemiestotal;
		mission = missions;
		adkey = true;
		changeweapon = true;
		Time.timeScale = 1;
		StartCoroutine(timer());
		gameplayer.GetComponent<RdarSystem>().enabled = false;
		// Scenes with a build index above 8 skip the pickup step and start with controls, view and
		// radar already on.
		if (Application.loadedLevel > 8)
		{
			viewpanel.SetActive (true);
			controls.SetActive (true);
			stopgame = false;
			pickupwepon.SetActive (false);
			gameplayer.GetComponent<RdarSystem> ().enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		timertext.text = totaltime.ToString ();
		if (totaltime <= 0 || loose) {
						if (!win) {
								print ("i loose");
								pausepanel.SetActive (false);
								gameplayer.SetActive (false);
								loosepanel.SetActive (true);
								viewpanel.SetActive (false);
								controls.SetActive (false);
								loose = true;

								// adkey lets the pause and the ad happen only once per round;
								// timeScale 0 also halts the timer coroutine, whose waits run on
								// scaled time.
								if (adkey) {
										Time.timeScale = 0;
										ShowAds.ShowInterstitial ();
										adkey = false;
								}
						}
				}

		// The !loose check stops a lost round from also winning; levellock grows by one on the
		// first winning frame only.
		if (enemies <= 0 && mission <= 0&& !loose) {
						pausepanel.SetActive (false);
						viewpanel.SetActive (false);
						gameplayer.SetActive (false);
						
						print ("i won");
						win = true;
						wonpanel.SetActive (true);
						controls.SetActive (false);

						if (adkey) {
								Time.timeScale = 0;
								ShowAds.ShowHeyzapp ();
								PlayerPrefs.SetInt ("levellock", PlayerPrefs.GetInt ("levellock") + 1);
								adkey = false;
						}



				}

		enemiesleft.text = enemies.ToString ();
		missionleft.text = mission.ToString ();

	}

	public void pauseme()
	{
		Time.timeScale = 0;

		ShowAds.ShowUnityadd ();
		gameplayer.SetActive (false);
				pausepanel.SetActive (true);
				viewpanel.SetActive (false);
				controls.SetActive (false);
	}

	public void resume()
	{
		     controls.SetActive (true);
                 Time.timeScale = 1;
                 viewpanel.SetActive (true);
                 gameplayer.SetActive (true);
                 pausepanel.SetActive (false);
	}

	public void restart()
	{
		Application.LoadLevel (Application.loadedLevel);
	}
	public void home()
	{
		Application.LoadLevel (1);
	}

	public void pickupweapon()
	{
		viewpanel.SetActive (true);
		controls.SetActive (true);
		stopgame = false;
				pickupwepon.SetActive (false);
	
		gameplayer.GetComponent<RdarSystem>().enabled = true;
	}

	public void hitweaponshop()
	{
		viewpanel.SetActive (true);
		controls.SetActive (true);
		stopgame = false;

		eneniesobjects.SetActive (true);
		playerobjectives.SetActive (true);
		weponpicked.SetActive (false);
	}




	 IEnumerator timer()
	{
		// Example: totaltime 60 with no pause reaches 0 after 60 seconds and the loop ends;
		// seconds passed while stopgame, win or loose is set do not lower it.
		while (totaltime >=1) {
						yield return new WaitForSeconds (1);
						if (!win && !loose && !stopgame)
								totaltime--;
				}
		}




	public void loadnext()
	{
		Loadernextlevl.SetActive (true);
		Application.LoadLevel (Application.loadedLevel + 1);
	}
	public void loveme()
	{
		donottouch = true;
	}

	public void addweapon()
	{
		weapon.GetComponent<WeaponBehavior>().haveWeapon= true;
		weponlist.SetActive (false);
		changeweapon = true;
		buttonhand.SetActive (false);
		Destroy (picker);
	}
	public void hateme()
	{
		donottouch = false;
	}
}
