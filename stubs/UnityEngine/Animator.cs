// Stand-in for the Unity engine (UnityEngine): the Animator with a small state machine that the scene
// sets up with AddState in place of a controller asset, and StateMachineBehaviour.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public float normalizedTime;
	}

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animator : Behaviour
	{
		internal class State
		{
			public string name, trigger, exitTrigger;
			public int layer;
			public AnimatorStateInfo info;
			public StateMachineBehaviour[] behaviours;
		}

		public float speed = 1;
		internal Vector3 lookAtPosition;
		internal float lookAtWeight;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		List<State> states = new List<State>();
		Dictionary<int, State> current = new Dictionary<int, State>();

		/// <summary>
		/// The host's part, in place of the controller asset: a state on a layer, entered by its
		/// trigger (the layer's first state without one is its default) and left by exitTrigger or
		/// when its normalized time passes 1.
		/// </summary>
		public void AddState(int layer, string name, string trigger, string exitTrigger, params StateMachineBehaviour[] behaviours)
		{
			this.states.Add(new State { layer = layer, name = name, trigger = trigger, exitTrigger = exitTrigger, behaviours = behaviours });
		}

		State Default(int layer)
		{
			return this.states.Find(s => s.layer == layer && s.trigger == null);
		}

		void Enter(int layer, State state, float normalizedTime)
		{
			State old;
			if (this.current.TryGetValue(layer, out old) && old != null)
			{
				foreach (StateMachineBehaviour b in old.behaviours)
				{
					b.OnStateExit(this, old.info, layer);
				}
			}
			this.current[layer] = state;
			if (state != null)
			{
				state.info.normalizedTime = normalizedTime;
				foreach (StateMachineBehaviour b in state.behaviours)
				{
					b.OnStateEnter(this, state.info, layer);
				}
			}
		}

		/// <summary>
		/// Unlike Unity, where SetTrigger sets a parameter that transitions consume on a later
		/// update, this stub switches state at once and runs the exit and enter callbacks inside
		/// the call.
		/// </summary>
		public void SetTrigger(string name)
		{
			State entered = this.states.Find(s => s.trigger == name);
			State left = this.states.Find(s => s.exitTrigger == name && this.current.ContainsValue(s));
			if (entered != null)
			{
				this.Enter(entered.layer, entered, 0);
			}
			else if (left != null)
			{
				this.Enter(left.layer, this.Default(left.layer), 0);
			}
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			// A name that is not found gives a null state and a NullReferenceException here, where
			// Unity logs a warning instead.
			State state = this.states.Find(s => s.name == stateName && (layer < 0 || s.layer == layer));
			this.Enter(state.layer, state, normalizedTime);
		}

		public void SetFloat(string name, float value)
		{
			this.floats[name] = value;
		}

		public float GetFloat(string name)
		{
			float value;
			return this.floats.TryGetValue(name, out value) ? value : 0;
		}

		public void SetLookAtPosition(Vector3 position)
		{
			this.lookAtPosition = position;
		}

		public void SetLookAtWeight(float weight)
		{
			this.lookAtWeight = weight;
		}

		internal void Step()
		{
			foreach (int layer in new List<int>(this.current.Keys))
			{
				State state = this.current[layer];
				if (state == null)
				{
					continue;
				}
				state.info.normalizedTime += Time.deltaTime * this.speed;
				if (state.info.normalizedTime > 1 && state.trigger != null)
				{
					this.Enter(layer, this.Default(layer), 0);
					continue;
				}
				foreach (StateMachineBehaviour b in state.behaviours)
				{
					b.OnStateUpdate(this, state.info, layer);
				}
			}
			foreach (KeyValuePair<int, State> pair in new List<KeyValuePair<int, State>>(this.current))
			{
				foreach (StateMachineBehaviour b in pair.Value == null ? new StateMachineBehaviour[0] : pair.Value.behaviours)
				{
					b.OnStateIK(this, pair.Value.info, pair.Key);
				}
			}
		}
	}
}
