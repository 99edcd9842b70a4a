/*
 * A platform that, once active, fades its material alpha linearly from the starting value toward
 * zero over duration seconds. Near transparency it deactivates and disables its box collider.
 * Setting dontDisappear skips both the fade and the activation sound. ResetObstacle restores the
 * elapsed time and the original color.
 */
using UnityEngine;

public class DisappearingPlatform : Obstacle {
	public float duration;
	
	private Vector3 endPosition;
	private Vector3 startPosition;
	
	private float elapsedTime = 0.0f;
	private Color color, initialColor;
	private Material material;
	
	public bool dontDisappear = false;
	
	public override void Awake () {
		base.Awake ();
		material = GetComponent<Renderer>().material;
		color = material.color;
		initialColor = color;
	}
	
	// Reinitialize if controlled by another script 
	public override void ResetObstacle() {
		base.ResetObstacle ();
		elapsedTime = 0.0f;	
		color = initialColor;
		material.color = initialColor;
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update();
		if (!active) return;
		
		if (dontDisappear) return;
		
		elapsedTime += Time.deltaTime;
		// With duration 2 and a starting alpha of 1, alpha is 0.5 after one second. Mathf.Lerp
		// clamps the factor at 1, so alpha stays at 0 afterwards.
		color.a = Mathf.Lerp (initialColor.a, 0.0f, (1.0f / duration) * elapsedTime);
		material.color = color;
		// Deactivating at this threshold drops the collider before the platform is fully
		// invisible.
		if (color.a < 0.05f) {
			OnDeactivate ();
		}
	}
	
	public override void OnDeactivate() {
		base.OnDeactivate();
		GetComponent<BoxCollider>().enabled = false;
	}
	
	public override void OnActivate()
	{
		base.OnActivate();
		GetComponent<BoxCollider>().enabled = true;
		
		if (!dontDisappear) {
    			GetComponent<AudioSource>().Play();
    	}
	}
}
