/*
 * Sends SelfExplode each frame this object is within Distance of the root Enemy's Target, read
 * once at Start, while GameManager shows the level neither failed nor completed.
 */
using UnityEngine;

public class Exploder : MonoBehaviour {

	public GameObject Dest;
	public int Distance=10;
	
	void Start () {
		Dest=transform.root.GetComponent<Enemy>().Target;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Vector3.Distance(transform.position,Dest.transform.position)<Distance)
		{
			GameManager theGM = GameObject.Find ("GameManager").GetComponent<GameManager>();
			if (theGM.LevelFailed==false && theGM.LevelCompleted==false){
				gameObject.SendMessage("SelfExplode");	
			}
			
		}
	}
}
