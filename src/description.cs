using UnityEngine;
using System.Collections;
public class description : MonoBehaviour
{
	public GameObject des;
	// Use this for initialization
	void Start ()
	{
		// The overlay starts visible in every scene holding this component.
		des.SetActive (true);
		StartCoroutine (Wait ());
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	/// <summary>
	/// Freezes game time while the overlay shows, then restores it and hides the overlay.
	/// </summary>
	IEnumerator Wait ()
	{
		Time.timeScale = 0;
		yield return new WaitForSecondsRealtime (3);
		Time.timeScale = 1;
		des.SetActive (false);
	}
	
}
