/*
 * Keeps every person in AllPeople wandering: each starts with a random entry of AllTargets and
 * gets another whenever its enabled NavMeshAgent has under 1 unit of path remaining.
 */
using UnityEngine;

public class CroudManager : MonoBehaviour {
	
	public Enemy[] AllPeople;
	public GameObject[] AllTargets;
	
	void Start ()
	{
		for (int _i = 0; _i < AllPeople.Length; _i ++)
		{
			AllPeople[_i].Target = AllTargets[Random.Range (0, AllTargets.Length)];
		}
	}
	
	void Update ()
	{
		for (int _i = 0; _i < AllPeople.Length; _i ++)
		{
			if (AllPeople[_i].GetComponent<NavMeshAgent>().enabled == true &&
				AllPeople[_i].GetComponent<NavMeshAgent>().remainingDistance < 1)
			{
				AllPeople[_i].Target = AllTargets[Random.Range (0, AllTargets.Length)];
			}
		}
	}
}
