/*
 * Holds values shared by the game's scripts: resource paths, store links, name tables, movement
 * and light tuning, and the talisman counts. Every member is a static field that is neither const
 * nor readonly, so any script can change it at run time.
 */
using UnityEngine;

public static class DefineData{
	

	public static string StageDataPath = "XML/StageData";
	public static string MessageDataPath = "XML/MessageData";
	public static string InvestigationtargetDirectory = "Investigationtarget/";
	public static string UIDataPath = "UI/";
	public static string AndroidURL = "https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER";
	public static string iOSURL = "https://itunes.apple.com/jp/app/zhouinohoragemu-you-yin-dao/idAPP_ID_PLACEHOLDER?l=ja&ls=1&mt=8";
	/// <summary>
	/// Index 0 is "none", so real target names start at index 1.
	/// </summary>
	public static string[] TargetNameFull = {
		"none",
		"Eyes",
		"Cotton",
		"Cloth",
		"ArmR",
		"ArmL",
		"Legr",
		"LegL",
		"Body",	
		"Head",	
		"HeadWithBlood"	
	};
	public static string[] CheckedObjectName = {
		"First",
		"Seconnd",
	};

	public static float MapLength = 200f;
	public static float PermitMoveAngle = 15f;
	public static float walkingspeed = 24.0f;
	public static float MinMapSwapDistance = 600.0f;
	/// <summary>
	/// FrontToBackMin and FrontToBackMax bound an angle range from 90 to 270 degrees.
	/// </summary>
	public static float FrontToBackMin = 90.0f;
	public static float FrontToBackMax = 270.0f;
	/// <summary>
	/// The two move limits are symmetric, allowing 12 units either side of zero.
	/// </summary>
	public static float MoveLimitRight = 12.0f;
	public static float MoveLimitLeft = -12.0f;
	public static float LightHitTime = 4.0f;
	public static float LightDistance = 100.0f;
	public static float LightMaxEnergy = 84.0f;
	public static float UseEnergy = 0.01f;
	public static float MemoryMaxCell = 7.0f;
	public static float CheckAngle = 30.0f;
	/// <summary>
	/// AdScript compares part counts against this value for equality, and shows MaxTalisman only
	/// inside its completion text.
	/// </summary>
	public static int MaxTalismanParts = 5;
	public static int MaxTalisman = 5;


}
