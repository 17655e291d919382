using UnityEngine;

public class ghost : MonoBehaviour {
	private Material mymat;
	// Use this for initialization
	void Start () {
		// Reading material makes a per-object copy, so only this renderer is tinted.
		mymat = GetComponent<Renderer>().material;
		
	}
	
	// Update is called once per frame
	void Update () {
		mymat.SetColor ("_EmissionColor", Color.red);
		
	}
}
