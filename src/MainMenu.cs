using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// After the delay, XorY is compared case-sensitively with "XAxis" and "YAxis".
	/// </summary>
	private IEnumerator TweenCall (string XorY, RectTransform obj, float tweenValue, float tweenDelayTime, float waitDelayCoroutine)
	{
		yield return new WaitForSeconds(waitDelayCoroutine);
		if (XorY.Equals("XAxis"))
		{
		}
		else if (XorY.Equals("YAxis"))
		{
		}
	}
}
