/*
 * Sets up a level's objects from the saved level number, then watches for the scene to run out of
 * enemies. Start reads the "game_level" preference. For levels 1 to 5 it switches off every target
 * but one and a fixed set of enemies; any other value leaves the scene as built. Update lets
 * Escape return to the level menu. Once no active object tagged "Flesh" remains, it forces
 * gamecontroller.enemies to zero, which together with gamecontroller.mission decides the win. The
 * two inspector arrays must keep their order, because the level tables below refer to objects only
 * by index.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
public class GameHandler : MonoBehaviour {
	/// <summary>
	/// Holds the result of the latest tag search; it is refilled every frame, so only its length is
	/// used.
	/// </summary>
	GameObject[] allenemies;
	/// <summary>
	/// Filled in the inspector with at least five entries; each of levels 1 to 5 keeps exactly one
	/// of them active, the one at index level minus one.
	/// </summary>
	public GameObject[] alltargets;

	/// <summary>
	/// Filled in the inspector; levels 1 to 4 reach index 71, so it needs at least 72 entries, and
	/// an entry's position alone decides which levels it appears in.
	/// </summary>
	public GameObject[] All_Eniemes;

	// Use this for initialization
	void Start () {
		allenemies = GameObject.FindGameObjectsWithTag("Flesh");
		// Both preferences are ints, so this logs their sum rather than the two separate values.
		print(PlayerPrefs.GetInt("game_level")+PlayerPrefs.GetInt("GameEnd"));
		// PlayerPrefs.GetInt returns 0 for a missing key, so a run with no level saved matches
		// none of these branches and every target and enemy stays active.
		if (PlayerPrefs.GetInt("game_level") == 1){

			// Level 1 keeps target 0 and enemies 0 to 14 active.
			alltargets[1].SetActive(false);
			alltargets[2].SetActive(false);
			alltargets[3].SetActive(false);
			alltargets[4].SetActive(false);
			All_Eniemes[15].SetActive(false);
			All_Eniemes[16].SetActive(false);
			All_Eniemes[17].SetActive(false);
			All_Eniemes[18].SetActive(false);
			All_Eniemes[19].SetActive(false);
			All_Eniemes[20].SetActive(false);
			All_Eniemes[21].SetActive(false);
			All_Eniemes[22].SetActive(false);
			All_Eniemes[23].SetActive(false);
			All_Eniemes[24].SetActive(false);
			All_Eniemes[25].SetActive(false);
			All_Eniemes[26].SetActive(false);
			All_Eniemes[27].SetActive(false);
			All_Eniemes[28].SetActive(false);
			All_Eniemes[29].SetActive(false);
			All_Eniemes[30].SetActive(false);
			All_Eniemes[31].SetActive(false);
			All_Eniemes[32].SetActive(false);
			All_Eniemes[33].SetActive(false);
			All_Eniemes[34].SetActive(false);
			All_Eniemes[35].SetActive(false);
			All_Eniemes[36].SetActive(false);
			All_Eniemes[37].SetActive(false);
			All_Eniemes[38].SetActive(false);
			All_Eniemes[39].SetActive(false);
			All_Eniemes[40].SetActive(false);
			All_Eniemes[41].SetActive(false);
			All_Eniemes[42].SetActive(false);
			All_Eniemes[43].SetActive(false);
			All_Eniemes[44].SetActive(false);
			All_Eniemes[45].SetActive(false);
			All_Eniemes[46].SetActive(false);
			All_Eniemes[47].SetActive(false);
			All_Eniemes[48].SetActive(false);
			All_Eniemes[49].SetActive(false);
			All_Eniemes[50].SetActive(false);
			All_Eniemes[51].SetActive(false);
			All_Eniemes[52].SetActive(false);
			All_Eniemes[53].SetActive(false);
			All_Eniemes[54].SetActive(false);
			All_Eniemes[55].SetActive(false);
			All_Eniemes[56].SetActive(false);
			All_Eniemes[57].SetActive(false);
			All_Eniemes[58].SetActive(false);
			All_Eniemes[59].SetActive(false);
			All_Eniemes[60].SetActive(false);
			All_Eniemes[61].SetActive(false);
			All_Eniemes[62].SetActive(false);
			All_Eniemes[63].SetActive(false);
			All_Eniemes[64].SetActive(false);
			All_Eniemes[65].SetActive(false);
			All_Eniemes[66].SetActive(false);
			All_Eniemes[67].SetActive(false);
			All_Eniemes[68].SetActive(false);
			All_Eniemes[69].SetActive(false);
			All_Eniemes[70].SetActive(false);
			All_Eniemes[71].SetActive(false);

		}
		else if (PlayerPrefs.GetInt("game_level") == 2){
			// Level 2 keeps target 1 and enemies 0 to 3, 5, 7 and 14 to 30 active.
			alltargets[0].SetActive(false);
			alltargets[2].SetActive(false);
			alltargets[3].SetActive(false);
			alltargets[4].SetActive(false);

			All_Eniemes[4].SetActive(false);
			All_Eniemes[6].SetActive(false);
			All_Eniemes[8].SetActive(false);
			All_Eniemes[9].SetActive(false);
			All_Eniemes[10].SetActive(false);
			All_Eniemes[11].SetActive(false);
			All_Eniemes[12].SetActive(false);
			All_Eniemes[13].SetActive(false);
			All_Eniemes[31].SetActive(false);
			All_Eniemes[32].SetActive(false);
			All_Eniemes[33].SetActive(false);
			All_Eniemes[34].SetActive(false);
			All_Eniemes[35].SetActive(false);
			All_Eniemes[36].SetActive(false);
			All_Eniemes[37].SetActive(false);
			All_Eniemes[38].SetActive(false);
			All_Eniemes[39].SetActive(false);
			All_Eniemes[40].SetActive(false);
			All_Eniemes[41].SetActive(false);
			All_Eniemes[42].SetActive(false);
			All_Eniemes[43].SetActive(false);
			All_Eniemes[44].SetActive(false);
			All_Eniemes[45].SetActive(false);
			All_Eniemes[46].SetActive(false);
			All_Eniemes[47].SetActive(false);
			All_Eniemes[48].SetActive(false);
			All_Eniemes[49].SetActive(false);
			All_Eniemes[50].SetActive(false);
			All_Eniemes[51].SetActive(false);
			All_Eniemes[52].SetActive(false);
			All_Eniemes[53].SetActive(false);
			All_Eniemes[54].SetActive(false);
			All_Eniemes[55].SetActive(false);
			All_Eniemes[56].SetActive(false);
			All_Eniemes[57].SetActive(false);
			All_Eniemes[58].SetActive(false);
			All_Eniemes[59].SetActive(false);
			All_Eniemes[60].SetActive(false);
			All_Eniemes[61].SetActive(false);
			All_Eniemes[62].SetActive(false);
			All_Eniemes[63].SetActive(false);
			All_Eniemes[64].SetActive(false);
			All_Eniemes[65].SetActive(false);
			All_Eniemes[66].SetActive(false);
			All_Eniemes[67].SetActive(false);
			All_Eniemes[68].SetActive(false);
			All_Eniemes[69].SetActive(false);
			All_Eniemes[70].SetActive(false);
			All_Eniemes[71].SetActive(false);
		}
		else if(PlayerPrefs.GetInt("game_level") == 3){
			// Level 3 keeps target 2 and enemies 10 and 12 to 40 active.
			alltargets[0].SetActive (false);
			alltargets[1].SetActive (false);
			alltargets[3].SetActive (false);
			alltargets[4].SetActive (false);
			
			All_Eniemes[0].SetActive(false);
			All_Eniemes[1].SetActive(false);
			All_Eniemes[2].SetActive(false);
			All_Eniemes[3].SetActive(false);
			All_Eniemes[4].SetActive(false);
			All_Eniemes[5].SetActive(false);
			All_Eniemes[6].SetActive(false);
			All_Eniemes[7].SetActive(false);
			All_Eniemes[8].SetActive(false);
			All_Eniemes[9].SetActive(false);
			All_Eniemes[11].SetActive(false);
			All_Eniemes[41].SetActive(false);
			All_Eniemes[42].SetActive(false);
			All_Eniemes[43].SetActive(false);
			All_Eniemes[44].SetActive(false);
			All_Eniemes[45].SetActive(false);
			All_Eniemes[46].SetActive(false);
			All_Eniemes[47].SetActive(false);
			All_Eniemes[48].SetActive(false);
			All_Eniemes[49].SetActive(false);
			All_Eniemes[50].SetActive(false);
			All_Eniemes[51].SetActive(false);
			All_Eniemes[52].SetActive(false);
			All_Eniemes[53].SetActive(false);
			All_Eniemes[54].SetActive(false);
			All_Eniemes[55].SetActive(false);
			All_Eniemes[56].SetActive(false);
			All_Eniemes[57].SetActive(false);
			All_Eniemes[58].SetActive(false);
			All_Eniemes[59].SetActive(false);
			All_Eniemes[60].SetActive(false);
			All_Eniemes[61].SetActive(false);
			All_Eniemes[62].SetActive(false);
			All_Eniemes[63].SetActive(false);
			All_Eniemes[64].SetActive(false);
			All_Eniemes[65].SetActive(false);
			All_Eniemes[66].SetActive(false);
			All_Eniemes[67].SetActive(false);
			All_Eniemes[68].SetActive(false);
			All_Eniemes[69].SetActive(false);
			All_Eniemes[70].SetActive(false);
			All_Eniemes[71].SetActive(false);

		}
		else if (PlayerPrefs.GetInt("game_level") == 4){
			
			// Level 4 keeps target 3 and enemies 0, 5, 7, 12, 15 to 18, 20 to 28, 30, 37, 38 and
			// 40 to 55 active.
			alltargets[0].SetActive(false);
			alltargets[1].SetActive(false);
			alltargets[2].SetActive(false);
			alltargets[4].SetActive(false);

			All_Eniemes[1].SetActive(false);
			All_Eniemes[2].SetActive(false);
			All_Eniemes[3].SetActive(false);
			All_Eniemes[4].SetActive(false);
			All_Eniemes[6].SetActive(false);
			All_Eniemes[8].SetActive(false);
			All_Eniemes[9].SetActive(false);
			All_Eniemes[10].SetActive(false);
			All_Eniemes[11].SetActive(false);
			All_Eniemes[13].SetActive(false);
			All_Eniemes[14].SetActive(false);
			All_Eniemes[19].SetActive(false);
			All_Eniemes[29].SetActive(false);
			All_Eniemes[31].SetActive(false);
			All_Eniemes[32].SetActive(false);
			All_Eniemes[33].SetActive(false);
			All_Eniemes[34].SetActive(false);
			All_Eniemes[35].SetActive(false);
			All_Eniemes[36].SetActive(false);
			All_Eniemes[39].SetActive(false);
			All_Eniemes[56].SetActive(false);
			All_Eniemes[57].SetActive(false);
			All_Eniemes[58].SetActive(false);
			All_Eniemes[59].SetActive(false);
			All_Eniemes[60].SetActive(false);
			All_Eniemes[61].SetActive(false);
			All_Eniemes[62].SetActive(false);
			All_Eniemes[63].SetActive(false);
			All_Eniemes[64].SetActive(false);
			All_Eniemes[65].SetActive(false);
			All_Eniemes[66].SetActive(false);
			All_Eniemes[67].SetActive(false);
			All_Eniemes[68].SetActive(false);
			All_Eniemes[69].SetActive(false);
			All_Eniemes[70].SetActive(false);
			All_Eniemes[71].SetActive(false);
		}
		else if(PlayerPrefs.GetInt("game_level") == 5){
			
			// Level 5 keeps target 4; its enemy list stops at index 55, so enemies 56 to 71 stay
			// on along with 0, 5, 15, 16, 21, 23 to 28, 37, 38, 41, 42, 47, 51 and 52.
			alltargets[0].SetActive(false);
			alltargets[1].SetActive(false);
			alltargets[2].SetActive(false);
			alltargets[3].SetActive(false);

			All_Eniemes[1].SetActive(false);
			All_Eniemes[2].SetActive(false);
			All_Eniemes[3].SetActive(false);
			All_Eniemes[4].SetActive(false);
			All_Eniemes[6].SetActive(false);
			All_Eniemes[8].SetActive(false);
			All_Eniemes[7].SetActive(false);
			All_Eniemes[9].SetActive(false);
			All_Eniemes[10].SetActive(false);
			All_Eniemes[11].SetActive(false);
			All_Eniemes[12].SetActive(false);
			All_Eniemes[13].SetActive(false);
			All_Eniemes[14].SetActive(false);
			All_Eniemes[17].SetActive(false);
			All_Eniemes[18].SetActive(false);
			All_Eniemes[19].SetActive(false);
			All_Eniemes[20].SetActive(false);
			All_Eniemes[22].SetActive(false);
			All_Eniemes[29].SetActive(false);
			All_Eniemes[30].SetActive(false);
			All_Eniemes[31].SetActive(false);
			All_Eniemes[32].SetActive(false);
			All_Eniemes[33].SetActive(false);
			All_Eniemes[34].SetActive(false);
			All_Eniemes[35].SetActive(false);
			All_Eniemes[36].SetActive(false);
			All_Eniemes[39].SetActive(false);
			All_Eniemes[40].SetActive(false);
			All_Eniemes[43].SetActive(false);
			All_Eniemes[44].SetActive(false);
			All_Eniemes[45].SetActive(false);
			All_Eniemes[46].SetActive(false);
			All_Eniemes[48].SetActive(false);
			All_Eniemes[49].SetActive(false);
			All_Eniemes[50].SetActive(false);
			All_Eniemes[53].SetActive(false);
			All_Eniemes[54].SetActive(false);
			All_Eniemes[55].SetActive(false);
		}

	}

	// Update is called once per frame
	void Update () 
	{
		// GetKeyUp fires on release, and the Android back button also arrives as Escape; the menu
		// scene is loaded by name, so a scene called "LevelManager" must be in the build.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("LevelManager");
		}
		  // FindGameObjectsWithTag returns only active objects, so tagged objects switched off in
		  // Start or deactivated later do not count, and an empty result means none are left.
		  allenemies = GameObject.FindGameObjectsWithTag("Flesh");
		if (allenemies.Length < 1)
		{
			// Only the enemy count is forced down; the win check in gamecontroller still needs
			// mission at zero too. For example, with every tagged object gone but one trigger cube
			// left, mission stays at 1 and the round keeps running.
			gamecontroller.enemies = 0;
		}
	}

}
