using UnityEngine;

public class DND : MonoBehaviour {
	
	static DND instance = null;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Awake()
	{
		// The first instance survives scene loads. Later copies destroy their whole GameObject.
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this);
			
		}
		
		else if (this != instance)
		{
			Destroy(this.gameObject);
			return;
		}
	}
}
