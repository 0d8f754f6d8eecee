using UnityEngine;

/// <summary>
/// Keeps what goes from scene to scene: the VR or gyro mode, the scene that the loading scene loads
/// next, the highest unlocked level and the player's figures. All but the transition are saved in
/// PlayerPrefs.
/// </summary>
public static class DataManager {

	private static int transitionTo;

	public static void setMode(bool vr){
		PlayerPrefs.SetInt ("VRMode", vr ? 1 : 0);
	}

	public static bool vrModeSelected(){
		return PlayerPrefs.GetInt ("VRMode") == 1;
	}

	public static void setTransitionTo(int scene){
		transitionTo = scene;
	}

	public static int getTranstiontTo(){
		return transitionTo;
	}

	// Keeps the highest level reached; level 1 is open from the start.
	public static void unlockLevel(int level){
		if (level > getUnlockedLevel ()) {
			PlayerPrefs.SetInt ("UnlockedLevel", level);
		}
	}

	public static int getUnlockedLevel(){
		return PlayerPrefs.GetInt ("UnlockedLevel", 1);
	}

	// There is no level select menu, so the level to play is the highest unlocked.
	public static int getSelectedLevel(){
		return getUnlockedLevel ();
	}

	public static void updatePlayingTime(int seconds){
		PlayerPrefs.SetInt ("PlayingTime", getPlayingTime () + seconds);
	}

	public static int getPlayingTime(){
		return PlayerPrefs.GetInt ("PlayingTime");
	}

	public static void updateEnemiesDestroyed(int amount){
		PlayerPrefs.SetInt ("EnemiesDestroyed", getEnemiesDestroyed () + amount);
	}

	public static int getEnemiesDestroyed(){
		return PlayerPrefs.GetInt ("EnemiesDestroyed");
	}
}
