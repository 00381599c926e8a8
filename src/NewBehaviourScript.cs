using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
	public Renderer r;
	public Material m;
    // Start is called before the first frame update
    void Start()
    {
        // Runs once at startup; r must be assigned, or this throws.
        r.material = m;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
