/*
 * Turns the character's head toward the last cube position through IK. Weight is full on entry and
 * drops once the character comes within half a unit of that cube along z.
 */
using UnityEngine;

public class AnimationBehaviourWatchAtUser : StateMachineBehaviour 
{
	private float weight;

	public GameLogic gameLogic;

	public bool watchToCamera = true;

	public AnimationBehaviourWatchAtUser()
	{
		
	}

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		weight = 1.0f;

		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}

	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (gameLogic.character.transform.position.z > (gameLogic.lastCubePosition.z - 0.5f))
		{
			// Nothing raises the weight again until the state is entered anew.
			weight = 0.0f;
		}
	}

	override public void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetLookAtPosition(gameLogic.lastCubePosition);
		animator.SetLookAtWeight(weight);
	}
}
