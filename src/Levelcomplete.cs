/*
 * Runs the level-complete screen. On Awake it asks for an ad. On Start, but only when the saved
 * flags say completed and not failed, it animates the panel, scales the buttons, shows the scores,
 * unlocks the next level and adds the total to the saved money. Update turns clicks into scene
 * loads by raycasting against the button colliders by name.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour {
	public Transform Levelgroup;
	public  GameObject levelComplet_bg;
	// Panel ID(GameObject GUI-TEXTURE).
	public GameObject nextplay_btn; 
	// Button ID(GameObject GUI-TEXTURE) Name = NEXT.
	public GameObject retry_btn;
	// Button ID(GameObject GUI-TEXTURE) Name = Restart.
	public GameObject home_btn;  
	// Button ID(GameObject GUI-TEXTURE) Name = HOME.
	public GameObject moreGames_btn;  
	// Button ID(GameObject GUI-TEXTURE) Name = MOREGAMES.
	GameObject Levelscore;   
	// Variable to hold the Game Screen(GameObject GUI-Text). 
	GameObject Totalscore;

	//Initial Values.
	void Awake(){
		
		// Ad Code Activation Starts...

		if(PromiseAdsManager.Instance) {
			PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
		}
		// Ad Code Activation Ends...
	}
	// Use this for initialization
	void Start (){
		// Information screen, when the Level Completed!...
		if(PlayerPrefs.GetString("isLevelCompleted")=="true" && PlayerPrefs.GetString("isLevelFailed")=="false"){
			print("lc.....");
			Levelscore = GameObject.Find("Levelscore");
			Totalscore = GameObject.Find("Totalscore");
			audio.Play ();
			iTween.FadeTo(levelComplet_bg.gameObject,iTween.Hash("alpha",1,"time",1f,"delay",0.2f,"easetype","easeOutExpo"));
			iTween.MoveFrom(home_btn.gameObject,iTween.Hash("y",-5,"time",2f));
			iTween.MoveFrom(retry_btn.gameObject,iTween.Hash("y",-5,"time",2f));
			iTween.MoveFrom(nextplay_btn.gameObject,iTween.Hash("y",-5,"time",2f));
			iTween.MoveFrom(moreGames_btn.gameObject,iTween.Hash("y",-5,"time",2f));
			iTween.MoveTo(Levelscore,iTween.Hash("x",0.33,"time",0.1,"delay",1,"easetype","easeOutExpo"));
			iTween.MoveTo(Totalscore,iTween.Hash("x",0.62,"time",0.1,"delay",1,"easetype","easeOutExpo"));
			
			// Each child GUI texture is resized from its size on a 1280-wide layout to the current
			// screen width, and the height follows the texture's own aspect ratio through zval.
			foreach(Transform child in Levelgroup){
				Rect rect = child.guiTexture.pixelInset;
				Guitexscale.buttoncalculations(rect.width,rect.height,1280,720);
				child.guiTexture.pixelInset= new Rect(0,0,Screen.width/Guitexscale.ydashval,Screen.width/Guitexscale.zval);
			}
			// Text size calculation.
			Levelscore.guiText.fontSize = Screen.width/40;  
			Totalscore.guiText.fontSize = Screen.width/40;
			Levelscore.guiText.text = ""+Leveltarget.mee.Levelscore; 
			// Show Level Score at After successfully Level completion.
			if(Leveltarget.currentlevel==PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)){
				PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)+1);
			}
			// Level Score calculation.
			float totalscore=0.0f;
			// When Finishedtime is more than half of Timeseconds the score is multiplied by 2.5,
			// otherwise by 2; a Levelscore of 100 gives 250 or 200.
			if(Leveltarget.mee.Finishedtime > Leveltarget.mee.Timeseconds/2){
				totalscore=Leveltarget.mee.Levelscore*2.5f;
			}
			else {
				totalscore=Leveltarget.mee.Levelscore*2.0f;
			}
			Totalscore.guiText.text = ""+totalscore;
			// The float total is truncated to an int before it is added to the saved Money.
			PlayerPrefs.SetInt(gameEnum.Money,PlayerPrefs.GetInt(gameEnum.Money)+(int)totalscore);
			InvokeRepeating("submitScore",1f,1f);
			Invoke("delayrunaction",0.4f);
		}


 
	}
	void delayrunaction (){

		print(" add in Level complete");
	}
	void submitScore(){

	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast (ray, out hit, 10000) ){
				if(hit.collider.gameObject.name=="NextBtn"){
					// Next from level 10 sets the flag false, and from any other level sets it
					// true, before loading the menu scene.
					if(Leveltarget.currentlevel!=10){
						MenuPage.islevelcomplete=true;
					}
					else{
						MenuPage.islevelcomplete=false;
					}
					Application.LoadLevel("MenuPage");
				}
				if(hit.collider.gameObject.name=="RetryBtn"){
					// Retry loads the scene named LEVEL followed by the current level number, for
					// example LEVEL3.
					Application.LoadLevel("LEVEL"+Leveltarget.currentlevel);
				}
				if(hit.collider.gameObject.name=="HomeBtn"){
					Application.LoadLevel("MenuPage");
				}
				if(hit.collider.gameObject.name=="MoreGamesBtn"){
					if(PromiseAdsManager.Instance)
						PromiseAdsManager.Instance.ShowMoreGamesNew();
					print("more games");
				}

			}
		}	
	}
}
