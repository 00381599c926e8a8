using UnityEngine;

public class policeai : MonoBehaviour {

	// Use this for initialization
    NavMeshAgent agent;
    public GameObject target;
	void Start () {
        agent = GetComponent<NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update () {
        // Set every frame so the path follows a moving target. target must be assigned.
        agent.SetDestination(target.transform.position);  
	}
}
