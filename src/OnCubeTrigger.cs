using UnityEngine;

public class OnCubeTrigger : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // The tag check is an exact string match.
        if(other.tag == "Player")
        {
			// The shared static count drops once, then the cube removes itself.
			gamecontroller.mission--;
            Destroy(gameObject);
        }
    }
}
