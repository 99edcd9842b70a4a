/*
 * Game-specific configuration asset that adds only a placeholder dummy flag.
 */
using UnityEngine;
using System.Security.Cryptography;

public class GameConfiguration : GameEngineConfiguration<GameConfiguration>
{
    //---------------------------------------------
    //	Game Specific
    //---------------------------------------------
    [Header("Game Specific")]
    public bool dummy;
}
