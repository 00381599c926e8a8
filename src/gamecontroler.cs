/*
 * Runs the level's pause, game-over and level-clear states from three static flags. The Escape
 * key, the pause button and scripts such as gameplay set these flags, and Update checks them every
 * frame. In each state it hides the HUD, disables the radar, pauses audio, freezes time, shows the
 * matching panel and calls the ad sequence once. The button handlers play a click sound on a
 * temporary object, restore time and audio, and then resume or load another scene.
 */
using UnityEngine;
using System.Collections;
public class gamecontroler : MonoBehaviour {
	public GameObject gameover;
	public GameObject gameclear;
	public GameObject gamepause;
	public GameObject ui2;
	public GameObject ui;
	public RadarSystem rd;

	private GameObject go;
	public AudioClip crash1;
	/// <summary>
	/// These guards let each ShowSequence call run once per scene load, even though the state
	/// branches run on every frame.
	/// </summary>
	bool overad, sucad, pausead;
	/// <summary>
	/// Static fields keep their values across scene loads, which is why Start clears them each time
	/// a level begins.
	/// </summary>
	public static bool ispause, isgameover, isgameclear;
	void Start () {
		GSSdk.Instance.HideBanner();
		Time.timeScale = 1;
		gameover.SetActive (false);
		gameclear.SetActive (false);
		gamepause.SetActive(false);
		ispause = false;
		isgameover = false;
		isgameclear = false;
		ui.SetActive (true);
		ui2.SetActive (true);
		rd.enabled = true;
		overad =true;
		pausead = true;
		sucad = true;
		AudioListener.pause = false;
	}
	
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape)) {
			ispause = true;
		}

		// This branch is applied again on every frame while ispause is true; when the flag is
		// cleared, only the pause panel is hidden.
		if (ispause)
		{
			AudioListener.pause = true;
			if(pausead)
			{
			GSSdk.Instance.ShowSequence(2);
			pausead = false;
			}
			ui.SetActive(false);
			ui2.SetActive(false);
			rd.enabled = false;
			Time.timeScale = 0;
			gamepause.SetActive(true);
		}
		    else
		    {
		  gamepause.SetActive(false);
		    }

		// Game over clears ispause, so from the next frame on the pause branch stops and only the
		// game-over panel stays visible.
		if (isgameover)
		{
			ispause =false;
			gamepause.SetActive(false);
			AudioListener.pause = true;
			if(overad)
			{
			GSSdk.Instance.ShowSequence(3);
			overad = false;
			}
			ui.SetActive(false);
			ui2.SetActive(false);
			rd.enabled = false;
			Time.timeScale = 0;
		gameover.SetActive(true);
		}
		if (isgameclear)
		{
			ispause =false;
			gamepause.SetActive(false);
			AudioListener.pause = true;
			if(sucad)
			{
				GSSdk.Instance.ShowSequence(3);
				sucad = false;
			}
			ui.SetActive(false);
			ui2.SetActive(false);
			rd.enabled = false;
			// The loaded scene's name is used as a PlayerPrefs key and set to 1, which marks that
			// level as cleared.
			string name= Application.loadedLevelName;
			print (name);
			PlayerPrefs.SetInt(name,1);
			Time.timeScale = 0;
			gameclear.SetActive(true);
		}
	}
                                 
	public void gotmenu()
	{
		
		// Time.timeScale is global and is not reset by loading a scene, so it has to be restored
		// before the menu loads.
		Time.timeScale =1;
		PlayAudioClip(crash1, transform.position, 2.0F);
		// This keeps the click-sound object alive through the scene load so the sound is not cut
		// off.
		DontDestroyOnLoad(go);
		
		AudioListener.pause = false;
		Application.LoadLevel (0);
	    GSSdk.Instance.ShowSequence(0);
		Time.timeScale = 1;
		
	}
	public void retrygame()
	{
		
		PlayAudioClip(crash1, transform.position, 2.0F);
		DontDestroyOnLoad(go);
		AudioListener.pause = false;
		ui.SetActive (true);
		ui2.SetActive (true);
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
	public void resumegame()
	{
		AudioListener.pause = false;
		PlayAudioClip(crash1, transform.position, 2.0F);
		DontDestroyOnLoad(go);
		ui.SetActive (true);
		ui2.SetActive (true);
		rd.enabled = true;
		Time.timeScale = 1;
		ispause = false;
	}
	public void gotnext()
	{
		AudioListener.pause = false;
		PlayAudioClip(crash1, transform.position, 2.0F);
		DontDestroyOnLoad(go);
		ui.SetActive (true);
		ui2.SetActive (true);
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel+1);
	}
	/// <summary>
	/// This only raises the flag; Update applies the full pause on the next frame.
	/// </summary>
	public void pausebutton()
	{
		AudioListener.pause = false;
		
		PlayAudioClip(crash1, transform.position, 2.0F);
		DontDestroyOnLoad(go);
		ispause = true;
	}
	IEnumerator playSoundThenLoad2() {
		GetComponent<AudioSource>().PlayOneShot(crash1);
		yield return new WaitForSeconds(2);
		Application.LoadLevel (0);
	}
	void PlayAudioClip(AudioClip clip, Vector3 position, float volume) {
		
		// Each call replaces go with a new object, so the DontDestroyOnLoad calls that follow act
		// on this latest click sound.
		go = new GameObject("One shot audio"); 
		go.transform.position = position; 
		AudioSource source = go.AddComponent<AudioSource>();     
		source.clip = clip; 
		source.volume =volume;
		source.minDistance = 20f; 
		source.Play(); 
		Destroy(go, clip.length);
	}
}
