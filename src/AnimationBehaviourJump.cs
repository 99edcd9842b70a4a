/*
 * Stretches the jump while the character is airborne: if a jump or fire button is held past the
 * first fifth of the clip, playback drops to 0.2, and it is restored to 1.0 on exit.
 */
using UnityEngine;

public class AnimationBehaviourJump : StateMachineBehaviour 
{
	private GameLogic gameLogic;
	
	public AnimationBehaviourJump()
	{
		
	}

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}

	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Reset on every update, so releasing the button or landing returns playback to 1.3.
		animator.speed = 1.3f;
		
		if (gameLogic.character.characterController.isGrounded)
		{
			return;
		}

		if (Input.GetButton("Jump") || Input.GetButton("Fire1"))
		{
			if (stateInfo.normalizedTime > 0.2)
			{
				animator.speed = 0.2f;
			}
		}
	}
	
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.speed = 1.0f;
	}

	override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		
	}
}
