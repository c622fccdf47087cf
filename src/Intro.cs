/*
 * Moves the camera through Campoint1 to Campoint3 one second apart, each time aimed at the
 * Playerbody. It then hands control to camfollow and disables itself.
 */
using UnityEngine;

public class Intro : MonoBehaviour {

	int i=1;
	// Use this for initialization
	void Start () {
		transform.position = GameObject.Find("Campoint1").transform.position;
		transform.LookAt(GameObject.FindWithTag("Playerbody").transform);
		InvokeRepeating("Changecam",1.0f,1.0f);
	}
	void Changecam(){

		i++;
		if(i<4)
		{
		transform.position = GameObject.Find("Campoint"+i).transform.position;
	   transform.LookAt(GameObject.FindWithTag("Playerbody").transform);
		}
		else if(i==4)
		{
		GetComponent<camfollow>().enabled=true;
		GetComponent<Intro>().enabled=false;
		}
	}


}
