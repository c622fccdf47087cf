 /*
  * Tracks the player's trigger contacts in static flags that other code can read. On a camera
  * trigger it switches camfollow to a random view for a few seconds, then restores the view that
  * was saved before the hold.
  */
 using UnityEngine;
using System.Collections;

public class Camcheck : MonoBehaviour
{
		public static bool iscamcheck;
		public static bool issubway;
		public static bool isnearfinish;
		int camvalue;
		void Start ()
		{
				iscamcheck = false;
				issubway = false;
				isnearfinish = false;
		}

		void OnTriggerEnter (Collider col)
		{  
		
				if (col.gameObject.tag == "Camtrigger") {
						// Saved outside a hold only, so the view in use before the first trigger is restored
						// after the hold.
						if (!iscamcheck)
								camvalue = camfollow.camview;
						StartCoroutine (waitforcam ());
				
				}
				if (col.gameObject.tag == "Subwayenter") {
						issubway = true;
				}
				if (col.gameObject.tag == "Subwayexit") {
						issubway = false;
				}

				if (col.gameObject.tag == "Nearfinish") {
					
						isnearfinish  = true;
				}

		}

		IEnumerator waitforcam ()
		{
				// Integer Random.Range leaves out its upper bound, so timecount is 4 or 5, used
				// both as the camera view number and as the wait in seconds.
				int timecount = Random.Range (4, 6);
				iscamcheck = true;
				camfollow.camview = timecount;
				yield return new WaitForSeconds (timecount);
				camfollow.angle = 0;
				camfollow.camview = camvalue;
				iscamcheck = false;
				print ("asdfasdfasdfasdf");
		}

		
}
