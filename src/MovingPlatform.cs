/*
 * Obstacle that moves while active, either sliding once from its start to start plus moveBy or
 * swinging around its start, and ResetObstacle restarts its clock.
 */
using UnityEngine;

public class MovingPlatform : Obstacle {
	
	[Header("Moving Platform")]
	public Vector3 moveBy;
	public float duration;
	public Type type;
	public float speed = 1f;
	 
	private Vector3 endPosition;
	private Vector3 startPosition;
	private float elapsedTime;
	
	public enum Type{
		Once = 0,
		Sine = 1
	}

	public override void Awake ()
	{
		base.Awake ();
		startPosition = transform.position;
		endPosition = transform.position + moveBy;
	}


	public override void ResetObstacle ()
	{
		base.ResetObstacle ();
		elapsedTime = 0f;
	}
	
	public override void Update ()
	{
		base.Update ();

		if(!this.active)return;

		elapsedTime += Time.deltaTime;
		
		switch(type){
		case Type.Once:
			// Lerp clamps at the end, so with duration 2 and speed 1 it is halfway at 1 second and
			// stays at the end from 2 seconds on.
			transform.position = Vector3.Lerp(startPosition, endPosition, 1.0f/duration * elapsedTime * speed);				
			break;
		case Type.Sine:
			// Swings between start minus moveBy and start plus moveBy, completing one cycle every
			// 2π/speed seconds.
			transform.position = startPosition + moveBy * Mathf.Sin(elapsedTime * speed);
			break;
		}
	}

	public override void OnActivate ()
	{
		base.OnActivate ();
		GetComponent<AudioSource> ().Play ();
	}
}
