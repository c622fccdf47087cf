using UnityEngine;

// The level camera's follow script, enabled by Intro when the intro ends.
public class camfollow : MonoBehaviour {
	// The view in use: an index into views.
	public static int camview;
	// Reset by Camcheck; nothing turns the view by it.
	public static float angle;
	// Each view's offset from the Playerbody, set in the scene.
	public Vector3[] views;
	Transform player;

	void Start () {
		player = GameObject.FindWithTag("Playerbody").transform;
	}

	void Update () {
		transform.position = player.position + views[camview];
		transform.LookAt(player);
	}
}
