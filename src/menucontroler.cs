/*
 * Runs the main menu buttons. Play loads scene index 1, rate and more open store pages in the
 * browser, and exit shows a confirmation box whose yes quits and no hides it again. Most buttons
 * play a click sound through a temporary audio object that survives scene loads and is destroyed
 * when its clip ends. Start restores audio and time, hides the exit box, and calls GSSdk for a
 * banner.
 */
using UnityEngine;
using System.Collections;

public class menucontroler : MonoBehaviour {

    public GameObject exitbox;
    public AudioClip crash1;
    /// <summary>
    /// Holds the newest sound object from PlayAudioClip, so callers can keep it alive across a
    /// level load.
    /// </summary>
    GameObject go;

    // Use this for initialization
    void Start()
    {
        // Restores audio and time in case an earlier scene left them paused or frozen.
        AudioListener.pause = false;
        GSSdk.Instance.ShowBanner();
        exitbox.SetActive(false);
        Time.timeScale = 1.0f;

    }
    public void onClick()
    {
        Application.LoadLevel(1);
        GSSdk.Instance.ShowSequence(1);
        PlayAudioClip(crash1, this.transform.position, 2.0f);
        // Keeps the click sound playing after the new scene loads. It still destroys itself when
        // the clip ends.
        DontDestroyOnLoad(go);
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void play()
    {
        PlayAudioClip(crash1, this.transform.position, 2.0f);
        DontDestroyOnLoad(go);
		

        Application.LoadLevel(1);
        GSSdk.Instance.ShowSequence(1); 
		
        Application.LoadLevel(1);
        



    }
    
    public void exit()
    {
        // Needs an AudioSource on this same object, unlike the other buttons.
        GetComponent<AudioSource>().PlayOneShot(crash1);
        GSSdk.Instance.ShowSequence(4);
        exitbox.SetActive(true);
    }
    public void rate()
    {
        PlayAudioClip(crash1, this.transform.position, 2.0f);
        DontDestroyOnLoad(go);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.policecardriver.thiefcarpursuit.carchase");
    }
    public void more()
    {
        PlayAudioClip(crash1, this.transform.position, 2.0f);
        DontDestroyOnLoad(go);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void yes()
    {
        Application.Quit();
    }
    public void no()
    {
        PlayAudioClip(crash1, this.transform.position, 2.0f);
        DontDestroyOnLoad(go);
        exitbox.SetActive(false);
    }
    void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
         // Each call replaces go, so DontDestroyOnLoad afterwards affects only the newest sound.
         go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        
        source.volume = volume;
        source.minDistance = 20;
        
        
        source.Play();
        // Removes the object once the clip has finished. For example, a 0.5 second clip is gone
        // after 0.5 seconds.
        Destroy(go, clip.length);
    }
    private IEnumerator playSoundThenLoad()
    {
        // Wait an appropriate number of seconds
        yield return new WaitForSeconds(2);
        // Load the first scene
        Application.LoadLevel(1);
    }
}
