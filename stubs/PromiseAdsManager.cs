// Stands in for the ad SDK: no ads are shown; each request is printed. Made once, it lives across scene loads.
using UnityEngine;

public enum GameState
{
	MENU,
	LEVEL_COMPLETE,
	LEVEL_FAIL
}

public class PromiseAdsManager : MonoBehaviour
{
	public static PromiseAdsManager Instance;

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void ShowAd (GameState state)
	{
		print ("Ad requested: " + state);
	}

	public void ShowMoreGamesNew ()
	{
		print ("Ad requested: more games");
	}
}
