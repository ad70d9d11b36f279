/*
 * Static settings shared across scenes: control mode, music, game-state flags and store links.
 * Other scripts read and write them directly, so the values outlive scene loads.
 */
using UnityEngine;

/// <summary>
/// Static field initializers run in text order, so PACKAGE_NAME is set before RATE_US_LINK is built
/// from it.
/// </summary>
public class GamePlayValues : MonoBehaviour {
	
	//------- Controls ---------

	public static bool
	isButtonsConrtol = false,
	isSteeringConrtol = true,
	isAccelerometerConrtol = false;

	//------ Sounds --------

	public static bool
	isMusicOn=true;

	//------ Game State --------

	public static bool 
	isGamePaused = false,
	islevelCompleted=false,
	isLevelFailed=false;

	//------ Game Links --------
	public static string
	MORE_APPS_URL = "https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID",
	PACKAGE_NAME = "YOUR_PACKAGE_NAME",
	RATE_US_LINK = "https://play.google.com/store/apps/details?id=" + PACKAGE_NAME + "&hl=en";

}
