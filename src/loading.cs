using UnityEngine;

// The Loading scene's script: it loads the level that the menu picked.
public class loading : MonoBehaviour {
	public static string levelname;

	void Start () {
		Application.LoadLevel(levelname);
	}
}
