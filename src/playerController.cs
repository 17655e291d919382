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
		// The integer overload excludes the max, giving whole seconds 10 to 19.
		float random = Random.Range(10,20);
		RaycastHit hit;
		// Only the nearest collider is tested, so anything in front blocks the hand.
		if (Physics.Raycast (transform.position, transform.forward, out hit) && hit.transform.GetComponent<hand>()!=null) {
			hand he = hit.transform.GetComponent<hand> ();
			he.Onhit ();
			broom.hit (he.transform.position);
			if (he.activehand == "Close") {
				Debug.Log ("close");
				gamecontrol.gametimer -= random;
				Debug.Log (random);
			}
			if (he.activehand == "open") {
				Debug.Log ("Open");
				score += 1;
			}
		}
	}
}
