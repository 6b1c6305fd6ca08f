using UnityEngine;

public class DND : MonoBehaviour {
	
	static DND instanc = null;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Awake()
	{
		// The first instance survives scene loads. Later copies destroy their whole GameObject.
		if (instanc == null)
		{
			instanc = this;
			DontDestroyOnLoad(this);
			
		}
		
		else if (this != instanc)
		{
			Destroy(this.gameObject);
			return;
		}
	}
}
