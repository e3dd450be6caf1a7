using UnityEngine;

/// <summary>
/// Base component for round events: GameManager calls these virtual hooks on enabled listeners, and
/// each default only logs its event name.
/// </summary>
public class IGameListener : MonoBehaviour {
	
	#region Virtual Game Events
	public virtual void GameStart() {
		Debug.Log("GameStart");
	}
	public virtual void GameRestart() {
		Debug.Log("GameRestart");
	}
	public virtual void GamePickup() {
		Debug.Log("GamePickup");
	}
	public virtual void GameWon() {
		Debug.Log("GameWon");
	}
	public virtual void GameFailed() {
		Debug.Log("GameFailed");
	}
	public virtual void GameStopped() {
		Debug.Log("GameStopped");
	}
	#endregion
}
