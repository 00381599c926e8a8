/*
 * Plays a crash sound at this object's position on every collision, using a temporary audio object
 * destroyed when the clip ends.
 */
using UnityEngine;

public class policecrash : MonoBehaviour {

    public AudioClip crash1;
	// Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Has no tag check, so any contact, including repeated hits, starts another sound.
    /// </summary>
    void OnCollisionEnter(Collision col){
        PlayAudioClip(crash1, this.transform.position, 2.0f);

    }
    void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;

        source.volume = volume;
        source.minDistance = 20;


        source.Play();
        Destroy(go, clip.length);
    }
}
