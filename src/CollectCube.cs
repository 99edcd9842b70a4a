/*
 * A collectible cube. While active it spins, and when activated it turns the character toward
 * itself and shows its light. On its first trigger contact it shrinks to zero scale, deactivates,
 * plays its sound and adds one to gameLogic.pointsCollected.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectCube : Obstacle {
	private bool collected = false;
	private float rotateAngle = 90.0f;
	public LightQualityDepending light;

	public override void Awake() {
		base.Awake();
		
		light.gameObject.SetActive (false);
	}

	public override void ResetObstacle() {
		base.ResetObstacle ();
		collected = false;
		
		light.gameObject.SetActive (false);
	}

	// Update is called once per frame
	public override void Update () {
		base.Update();
		// Rotation runs only while active. With rotateAngle at 90, each axis turns 90 degrees per
		// second of frame time.
		if (!active) return;
	
		// Rotate all the time
		transform.Rotate (new Vector3(rotateAngle * Time.deltaTime, rotateAngle * Time.deltaTime, rotateAngle * Time.deltaTime));
	}

	public override void OnActivate() {
		base.OnActivate();
		character.WatchAtCube(transform.position);
		light.gameObject.SetActive (true);
	}

	public override void OnDeactivate() {
		base.OnDeactivate();
		
		light.gameObject.SetActive (false);
	}

	public override void OnControllerHit(ControllerColliderHit hit, GameLogic gameLogic, Character character) {
		
	}

	public void OnTriggerEnter(Collider other) {
		// The flag stays set until ResetObstacle clears it, so repeated trigger entries add only
		// one point.
		if (collected) return;
		collected = true;
		iTween.ScaleTo (gameObject, new Vector3 (0.0f, 0.0f, 0.0f), 0.3f);
		OnDeactivate ();
		
    	GetComponent<AudioSource>().Play();
    
    	// collected blocks counter
    	gameLogic.pointsCollected += 1;
	}
}
