using UnityEngine;

/// <summary>
/// The owner of an animated character, told of each body freed when the ragdoll starts.
/// </summary>
public interface IGameEngineAnimatedCharacter
{
	void EnableRagdollForBody(Rigidbody body, GameEngineAnimatedCharacter character);
}
