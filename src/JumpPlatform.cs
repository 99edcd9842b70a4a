/*
 * Plays its sound, deactivates itself and makes the character jump when the character controller
 * hits it while active.
 */
using UnityEngine;

public class JumpPlatform : Obstacle {

	public override void ResetObstacle ()
	{
		base.ResetObstacle ();
	}

	public override void OnControllerHit (ControllerColliderHit hit, GameLogic gameLogic, Character character)
	{
		if(!this.active)return;

		GetComponent<AudioSource> ().Play ();
		this.OnDeactivate ();
		character.Jump ();
	}
}
