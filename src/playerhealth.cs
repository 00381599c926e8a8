/*
 * Lowers a health slider and plays a crash sound each time this object collides with one tagged
 * police.
 */
using UnityEngine;

public class playerhealth : MonoBehaviour {

    public UnityEngine.UI.Slider healthBarSlider;
    public float healthvalepol;
    public AudioClip crash1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision col) {
        if(col.gameObject.tag=="police"){
            // Takes off a fixed amount per hit, and the slider clamps at its minimum. For example,
            // 10 with 4 per hit goes 6, 2, then 0.
            healthBarSlider.value -= healthvalepol;
            PlayAudioClip(crash1, this.transform.position, 2.0f);

        }
    }
    void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        // Uses a separate object so the sound plays on its own and is destroyed after clip.length
        // seconds.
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
