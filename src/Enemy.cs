/*
 * Each frame points its agent at Target; SelfExplode marks the GameManager's level failed and
 * destroys this object.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public GameObject Target;

	void Update () {
		GetComponent<NavMeshAgent>().SetDestination(Target.transform.position);
	}

	void SelfExplode () {
		GameObject.Find ("GameManager").GetComponent<GameManager>().LevelFailed = true;
		Destroy(gameObject);
	}
}
