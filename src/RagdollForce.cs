using UnityEngine;

public class RagdollForce : MonoBehaviour 
{
	public Vector3 startingVelocity = Vector3.zero;

	// Use this for initialization
	void Start () 
	{
		// GetComponentsInChildren also returns the Rigidbody on this object, so every body gets
		// the same velocity.
		foreach(Rigidbody rb in gameObject.GetComponentsInChildren<Rigidbody>())
		{
			rb.velocity = startingVelocity;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
