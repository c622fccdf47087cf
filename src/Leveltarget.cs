using UnityEngine;

// The level's target, on the finish trigger. It counts the level's time down, and ends the level once:
// complete when the Playerbody enters it in time, failed when the time runs out.
public class Leveltarget : MonoBehaviour {
	// This level's target.
	public static Leveltarget mee;
	// The level picked in the menu.
	public static int currentlevel;
	public int Levelscore;
	public float Timeseconds;
	// The seconds left; when the train reached the target, the seconds it had left.
	public float Finishedtime;
	public GameObject levelcomplete;
	public GameObject levelfail;

	void Awake () {
		mee = this;
		currentlevel = MenuPage.Levelnumber;
	}

	void Start () {
		PlayerPrefs.SetString("isLevelCompleted","false");
		PlayerPrefs.SetString("isLevelFailed","false");
		Finishedtime = Timeseconds;
	}

	// The clock stops when the level ends: this script is disabled then.
	void Update () {
		Finishedtime -= Time.deltaTime;
		if (Finishedtime <= 0) {
			Finishedtime = 0;
			enabled = false;
			levelfail.SetActive(true);
		}
	}

	void OnTriggerEnter (Collider col) {
		if (enabled && col.gameObject.tag == "Playerbody") {
			enabled = false;
			PlayerPrefs.SetString("isLevelCompleted","true");
			levelcomplete.SetActive(true);
		}
	}
}
