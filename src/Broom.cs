using UnityEngine;

public class Broom : MonoBehaviour {
	// The broom moves to the hand that the gaze hit, where it strikes.
	public void hit (Vector3 position){
		transform.position = position;
	}
}
