/*
 * Handles the level-select screen. Each level button plays a click on a temporary object that
 * survives the scene load, then loads a fixed build index: level1 through level4 map to scenes 2
 * through 5. Escape and gotomenu go back to scene 0 and call the ad sequence.
 */
using UnityEngine;
using System.Collections;
public class leveklselection : MonoBehaviour {
	public AudioClip crash1;
	private GameObject go;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;


	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// This uses the AudioSource on this object, which belongs to the current scene and
			// does not survive the load on the next line.
			GetComponent<AudioSource>().PlayOneShot(crash1);
			Application.LoadLevel(0);
			GSSdk.Instance.ShowSequence(0);
		} 
	}
	public void level1()
	{
		
		PlayAudioClip(crash1, transform.position, 2.0F);
		DontDestroyOnLoad(go);
		Application.LoadLevel (2);
	}
	public void level2()
	{
		
		PlayAudioClip(crash1, transform.position, 2.0F);
		DontDestroyOnLoad(go);
		Application.LoadLevel (3);
	}
	public void level3()
	{
		PlayAudioClip(crash1, transform.position, 2.0F);
		DontDestroyOnLoad(go);
		Application.LoadLevel (4);
	}
	public void level4()
	{
		
		PlayAudioClip(crash1, transform.position, 2.0F);
		DontDestroyOnLoad(go);
		Application.LoadLevel (5);
	}
	public void gotomenu()
	{
		
		PlayAudioClip(crash1, transform.position, 2.0F);
		DontDestroyOnLoad(go);
		GSSdk.Instance.ShowSequence(0);
		Application.LoadLevel (0);
	}
	/// <summary>
	/// The sound plays first, and the 2-second scaled-time wait gives it time before scene 0 loads.
	/// </summary>
	IEnumerator playSoundThenLoad() {
		GetComponent<AudioSource>().PlayOneShot(crash1);
		yield return new WaitForSeconds(2);
		Application.LoadLevel (0);
	}
	void PlayAudioClip(AudioClip clip, Vector3 position, float volume) {
		
		go = new GameObject("One shot audio"); 
		go.transform.position = position; 
		AudioSource source = go.AddComponent<AudioSource>();     
		source.clip = clip; 
		source.volume =volume;
		source.minDistance = 20f; 
		source.Play(); 
		// The temporary audio object destroys itself after the clip's length, so objects carried
		// over by DontDestroyOnLoad do not pile up.
		Destroy(go, clip.length);
	} 
}
