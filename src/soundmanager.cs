using UnityEngine;

public class soundmanager : MonoBehaviour {
    public AudioClip crash1;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Needs an AudioSource on this object. PlayOneShot lets rapid clicks overlap.
    /// </summary>
    public void buttonclk() {
        GetComponent<AudioSource>().PlayOneShot(crash1);
        
    }
}
