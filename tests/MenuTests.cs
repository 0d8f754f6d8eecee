/*
 * Checks that clicking the mode button with VRMode set records the VR choice and moves to the
 * loading scene after one host step, then to the main menu after two more.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuTests : World
{
    [Fact]
    public void ModeSelectStoresTheModeAndGoesThroughLoadingToMainMenu()
    {
        // When the loading scene is entered it gets a LoadSceneController, which is expected to
        // carry on to the main menu.
        Host.scenes[SceneInformation.SCENE_LOADING_SCENE] = () => Make<LoadSceneController>();
        ClickableButton button = Make<ClickableButton>();
        button.VRMode = true;
        button.clickEvent();
        Host.Step();
        Assert.True(DataManager.vrModeSelected());
        Assert.Equal(SceneInformation.SCENE_LOADING_SCENE, SceneManager.GetActiveScene().buildIndex);
        Host.Step();
        Host.Step();
        Assert.Equal(SceneInformation.SCENE_MAIN_MENU, SceneManager.GetActiveScene().buildIndex);
    }
}
