/*
 * Casts a ray forward each frame and reacts to any hand it hits, scoring open hands and shortening
 * the game timer for closed ones.
 */
using UnityEngine;

public class playerController : MonoBehaviour {
	public int score;
	public Broom broom;
	public BoxCollider[] boxcols;
	private GameController gamecontrol;
	public GameObject other;
	private string cha = "HandClose";

	void Start(){
		gamecontrol = other.GetComponent<GameController> ();
	}

	// Update is called once per frame
	void Update () {
		// Integer arguments pick Unity's int overload, so the penalty is a whole number from 10 to
		// 19.
		float random = Random.Range(10,20);
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit) && hit.transform.GetComponent<hand>()!=null) {
			hand target = hit.transform.GetComponent<hand> ();
			target.Onhit ();
			broom.hit (target.transform.position);
			if (target.activehand == "Close") {
				Debug.Log ("close");
				gamecontrol.gametimer -= random;
				Debug.Log (random);
			}
			if (target.activehand == "open") {
				Debug.Log ("Open");
				score += 1;
			}
		}
	}
}
