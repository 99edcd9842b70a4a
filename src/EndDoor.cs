using UnityEngine;
using UnityEngine.UI;

public class EndDoor : Obstacle {
	[Header ("End Door")]
	public Transform spiral;

	public override void OnActivate() {
		base.OnActivate();
		spiral.gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update ();
		
		// Spins the spiral at 180 degrees per second, even before activation.
		spiral.Rotate (new Vector3 (0.0f, 0.0f, 180 * Time.deltaTime));
	}

	// End game after reaching the door
	public override void OnControllerHit(ControllerColliderHit hit, GameLogic gameLogic, Character character)
	{
		// Any controller hit ends the level and hides the spiral.
		character.Finish ();
		spiral.gameObject.SetActive (false);
	}
}
