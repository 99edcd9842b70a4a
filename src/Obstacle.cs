using UnityEngine;

/// <summary>
/// Base of every platform and obstacle. A plain Obstacle is safe ground. It activates once per run
/// when the character comes within activationDistance of it along z.
/// </summary>
public class Obstacle : MonoBehaviour
{
	[Header("Obstacle")]
	public float activationDistance = 20;
	public bool active = false;
	public GameLogic gameLogic;
	public Character character;

	private bool activated = false;
	private Vector3 initialPosition;
	private Quaternion initialRotation;
	private Vector3 initialScale;

	public virtual void Awake()
	{
		this.gameLogic = GameLogic.Instance();
		this.character = this.gameLogic.character;
		this.initialPosition = transform.position;
		this.initialRotation = transform.rotation;
		this.initialScale = transform.localScale;
	}

	public virtual void Update()
	{
		if (this.activated || this.character.speedV <= 0)
		{
			return;
		}
		if (transform.position.z - this.character.transform.position.z < this.activationDistance)
		{
			this.activated = true;
			this.OnActivate();
		}
	}

	public virtual void ResetObstacle()
	{
		this.OnDeactivate();
		this.activated = false;
		transform.position = this.initialPosition;
		transform.rotation = this.initialRotation;
		transform.localScale = this.initialScale;
	}

	public virtual void OnActivate()
	{
		this.active = true;
	}

	public virtual void OnDeactivate()
	{
		this.active = false;
	}

	public virtual void OnControllerHit(ControllerColliderHit hit, GameLogic gameLogic, Character character)
	{
	}
}
