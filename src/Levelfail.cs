/*
 * Shows the level-failed screen whenever the saved flag does not say completed. It records the
 * failure, moves the driving controls away to x 10, scales the buttons, animates them in and asks
 * for an ad. Clicks are then tested against the screen rectangles of the Home, Moregames and
 * Restart textures, so clicks anywhere else do nothing.
 */
using UnityEngine;

public class Levelfail : MonoBehaviour {
	// Button ID(GameObject GUI-TEXTURE) Name = HOME.
	public GameObject lfhome;
	// Button ID(GameObject GUI-TEXTURE) Name = RESTART.
	public GameObject lfretry;
	// Button ID(GameObject GUI-TEXTURE) Name = MOREGAMES.
	public GameObject lfmg;
	// Label ID(GameObject GUI-TEXTURE) Name = levelfail Label.
	public GameObject lftitle;

	// Use this for initialization

	void Start () {
		// Information screen, when the Level Failed!...
		if(PlayerPrefs.GetString("isLevelCompleted")!="true"){
			// Setting isLevelFailed makes the level-complete screen's Start skip its work if it
			// runs after this, since that screen needs this flag to be false.
			PlayerPrefs.SetString("isLevelFailed","true");
			GameObject.Find("Left").transform.position=new Vector3(10,0,0);
			GameObject.Find("Accel").transform.position=new Vector3(10,0,0);
			GameObject.Find("Right").transform.position=new Vector3(10,0,0);
			GameObject.Find("Basetexture").transform.position=new Vector3(10,0,0);
			foreach(Transform child in transform){
				Rect rect = child.guiTexture.pixelInset;
				Guitexscale.buttoncalculations(rect.width,rect.height,1280,720);
				child.guiTexture.pixelInset= new Rect(0,0,Screen.width/Guitexscale.ydashval,Screen.width/Guitexscale.zval);
			}
			// Bg is sized to the whole screen rather than scaled like the buttons.
			GameObject.Find ("Bg").guiTexture.pixelInset = new Rect (0,0,Screen.width,Screen.height);
			iTween.MoveTo(lfhome.gameObject,iTween.Hash("y",0.34,"time",0.1f,"delay",0.15,"easetype","easeOutExpo"));
			iTween.MoveTo(lfmg.gameObject,iTween.Hash("y",0.34,"time",0.1f,"delay",0.18,"easetype","easeOutExpo"));
			iTween.MoveTo(lfretry.gameObject,iTween.Hash("y",0.34,"time",0.1f,"delay",0.17,"easetype","easeOutExpo"));
			iTween.MoveTo(lftitle.gameObject,iTween.Hash("x",0.37,"time",0.1f,"delay",0.17,"easetype","easeOutExpo"));
			iTween.FadeTo(GameObject.Find("Bg"),iTween.Hash("alpha",0.5,"time",0.1f,"delay",0.12,"easetype","easeOutExpo"));
			if(PromiseAdsManager.Instance)
				PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
			Invoke("delayrunaction",0.2f);
		}
	}
	void delayrunaction (){

		print(" add in Level Fail");
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			clickcontrol(Input.mousePosition);
		}	
	}

	void clickcontrol(Vector2 pos){
		// GetScreenRect and mousePosition are both in pixels from the bottom-left corner, so the
		// point can be tested directly against the rectangle.
		if(GameObject.Find("Home").guiTexture.GetScreenRect().Contains(pos)){
			Application.LoadLevel("MenuPage");
		}
		if(GameObject.Find("Moregames").guiTexture.GetScreenRect().Contains(pos)){
			print("more gamnesss");
			if(PromiseAdsManager.Instance)
				PromiseAdsManager.Instance.ShowMoreGamesNew();
		}
		if(GameObject.Find("Restart").guiTexture.GetScreenRect().Contains(pos)){
			print("replay clicked");
			// Restart reloads whichever scene is open, while Home always goes to MenuPage.
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
}
