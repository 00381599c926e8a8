/*
 * Handles the chased car's end states. When the slider reaches zero, it shows smoke, freezes the
 * rigidbody, slows the NavMeshAgent and disables policeai. Disabling policeai makes sure the
 * busted coroutine starts only once. That coroutine waits 3 seconds, shows busted for another 3,
 * then sets gamecontroler.isgameclear. Hitting an object tagged "enemypoint" sets isgameover.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class gameplay : MonoBehaviour
{
	public Rigidbody rg;
	public Slider sl;
	public NavMeshAgent nv;
	public GameObject busted;
	public policeai pai;
	public GameObject smoke;
	// Use this for initialization
	void Start ()
	{
		pai.enabled = true;
		smoke.SetActive (false);
		busted.SetActive (false);
		
	}
	
	// Update is called once per frame
	void Update ()
	{

	 if (sl.value <= 0) 
		{
			smoke.SetActive(true);
			rg.isKinematic = true;
			nv.speed = 0.1f;
			if (pai.enabled) StartCoroutine (ShowBustedThenClear ());
			pai.enabled = false;
			
		}
		
	}
	void OnTriggerEnter (Collider col)
	{ 
		if (col.gameObject.tag == "police") {
		} 
		
	}

		 
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "enemypoint") {
			gamecontroler.isgameover = true;
		}
	}
	IEnumerator ShowBustedThenClear()
	{
		// WaitForSeconds runs on scaled time, so these delays stop while timeScale is 0.
		yield return new WaitForSeconds (3);
		busted.SetActive(true);
		yield return new WaitForSeconds (3);
		busted.SetActive(false);
		gamecontroler.isgameclear = true;
	}
}
