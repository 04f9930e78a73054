/*
 * Component that only declares the StateMachine enum of game states, from PRE_START to NULL.
 */
using UnityEngine;

public class StateMachineBehaviour : MonoBehaviour {

	public enum StateMachine{
		PRE_START,
		START,
		RESTART,
		PAUSED,
		PLAY,
		WIN,
		GAME_OVER,
		RESULTS,
		HOME,
		TUTORIAL,
		OPTIONS,
		GAME_MODE,
		LOADING,
		NULL
	};

}
