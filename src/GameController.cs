using UnityEngine;

public class GameController : MonoBehaviour {
	public float gametimer = 60f;	//the round's seconds left.
	public hand[] hands;			//the holes' hands.
	public float pace = 1f;			//seconds between two rises.
	float risetimer;
	bool over;

	// Update is called once per frame
	void Update () {
		if (over)
			return;
		gametimer -= Time.deltaTime;
		if (gametimer <= 0) {
			// Time is out: the round is over and no hand rises any more.
			over = true;
			Debug.Log ("Time is up");
			return;
		}
		risetimer -= Time.deltaTime;
		if (risetimer <= 0) {
			risetimer = pace;
			hands [Random.Range (0, hands.Length)].Rise ();
		}
	}
}
