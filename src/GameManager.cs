/*
 * Holds two outcome flags; Enemy.SelfExplode sets LevelFailed.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public bool LevelFailed;
	public bool LevelCompleted;
}
