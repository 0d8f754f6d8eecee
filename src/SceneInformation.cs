/*
 * Scene build indices; SCENE_SELECT_MODE has no initializer, so it is 0.
 */
using UnityEngine;

public class SceneInformation{

	public static int SCENE_SELECT_MODE;
	public static int SCENE_MAIN_MENU = 1;
	public static int SCENE_INGAME_LEVEL = 2;
	public static int SCENE_LOADING_SCENE = 3;
}
