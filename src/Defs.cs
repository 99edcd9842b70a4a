/*
 * Shared constants for the game: the names of the configuration, analytics and in-app purchase
 * prefabs, and a palette of UI colors given as RGBA with 0–1 channels.
 */
using UnityEngine;

public class Defs
{
    //--------------------------------------------------------------------------
    //	CONSTANTS
    //--------------------------------------------------------------------------
    public const string kGameConfigurationPrefab =			"GameConfigurationPrefab";
    public const string kGameEngineAnalyticsPrefab = "GameEngineAnalyticsPrefab";
    public const string kGameEngineInAppPurchasePrefab = "GameEngineInAppPurchasePrefab";

    //--------------------------------------------------------------------------
    //	CLASS VARIABLES
    //--------------------------------------------------------------------------
    public static Color colorGreen = new Color(0.67f, 0.74f, 0.38f, 1f);
    public static Color colorYellow = new Color(0.98f, 0.57f, 0.21f, 1f);
    public static Color colorGray = new Color(0.42f, 0.42f, 0.42f, 1f);
    public static Color colorRed = new Color(1, 0, 0, 1);
    public static Color colorRedLight = new Color(0.5f, 0.16f, 0.16f, 1f);
    public static Color colorBlue = new Color(0.12f, 0.16f, 0.18f, .84f);
}
