/*
 * Switches a character model between animation and ragdoll. InstantiateCharacter clones the model
 * under a parent and sets the owner and animator that the other two methods use. EnableAnimation
 * makes each direct child body kinematic with its collider off, then turns the animator on.
 * EnableRagdoll turns the animator off and reverses that, handing each freed body to the owner.
 */
using UnityEngine;

/// <summary>
/// A character model: a prefab whose child bodies (Rigidbody and BoxCollider each) follow the
/// animator, or fall as a ragdoll.
/// </summary>
public class GameEngineAnimatedCharacter : MonoBehaviour
{
	public IGameEngineAnimatedCharacter owner;
	public Animator animator;

	public GameEngineAnimatedCharacter InstantiateCharacter(Transform parent, IGameEngineAnimatedCharacter owner, Vector3 position, Quaternion rotation, Animator animator)
	{
		GameEngineAnimatedCharacter character = ((GameObject)Instantiate(gameObject, position, rotation)).GetComponent<GameEngineAnimatedCharacter>();
		character.transform.parent = parent;
		character.owner = owner;
		character.animator = animator;
		return character;
	}

	public void EnableAnimation()
	{
		// Only direct children are visited, and each child with a Rigidbody must also have a
		// Collider, as Scene.Model's Body and Head do.
		foreach (Transform child in transform)
		{
			Rigidbody body = child.GetComponent<Rigidbody>();
			if (body != null)
			{
				body.isKinematic = true;
				child.GetComponent<Collider>().enabled = false;
			}
		}
		this.animator.enabled = true;
	}

	public void EnableRagdoll()
	{
		this.animator.enabled = false;
		foreach (Transform child in transform)
		{
			Rigidbody body = child.GetComponent<Rigidbody>();
			if (body != null)
			{
				body.isKinematic = false;
				child.GetComponent<Collider>().enabled = true;
				this.owner.EnableRagdollForBody(body, this);
			}
		}
	}
}
