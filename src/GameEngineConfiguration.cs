using UnityEngine;

/// <summary>
/// Base of the game's settings component, T being the game's own configuration class.
/// </summary>
public class GameEngineConfiguration<T> : MonoBehaviour where T : GameEngineConfiguration<T>
{
}
