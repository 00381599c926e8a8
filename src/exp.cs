/*
 * Turns this object into an explosion on its first collision: it spawns the exp2 effect, the
 * rocket prefab and four tires at its own position and rotation, then removes itself.
 */
using UnityEngine;
public class exp : MonoBehaviour
{

	public GameObject rocketPrefab;
	public GameObject tire1;
	public GameObject tire2;
	public GameObject tire3;
	public GameObject tire4;
	public GameObject exp2;
	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		
	}
	void OnCollisionEnter (Collision collision)
	{
		Instantiate (exp2, transform.position, transform.rotation);
		// Destroy only takes effect at the end of the frame, so the Instantiate calls below still
		// read this object's current transform.
		Destroy (gameObject);
		Instantiate (rocketPrefab, transform.position, transform.rotation);
		Instantiate (tire1, transform.position, transform.rotation);
		Instantiate (tire2, transform.position, transform.rotation);
		Instantiate (tire3, transform.position, transform.rotation);
		Instantiate (tire4, transform.position, transform.rotation);
	}
	
	
}
