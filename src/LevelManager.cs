using UnityEngine;

public class LevelManager : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Resets GameEnd and stores the level that GameHandler reads when the scene starts.
	/// </summary>
	public void GoNext(int level)
	{
		PlayerPrefs.SetInt("GameEnd",0);
		PlayerPrefs.SetInt("game_level", level);
		Application.LoadLevel("BAG_BP1_scene");
	}
}
