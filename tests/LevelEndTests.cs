/*
 * Checks the end of a level: the final texts, stored progress, music fade-out and the exit to the
 * main menu through the loading scene, including the ad path. Level builds a level controller at
 * level 1 with a GameManager, UAManager, text and music, then steps once so their start-up runs.
 * AssertLeftToMainMenu checks that the loading scene is active and is headed for the main menu.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class LevelEndTests : World
{
    static GenericLevelController Level()
    {
        DataManager.setTransitionTo(SceneInformation.SCENE_INGAME_LEVEL);
        GenericLevelController lc = Make<GenericLevelController>();
        lc.gManager = Make<GameManager>();
        lc.gManager.gameObject.AddComponent<UAManager>();
        lc.gManager.actualLevel = 1;
        lc.levelText = Text(new GameObject());
        EffectsTests.Music(lc.gameObject);
        Host.Step();
        return lc;
    }

    static void AssertLeftToMainMenu()
    {
        Assert.Equal(SceneInformation.SCENE_LOADING_SCENE, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(SceneInformation.SCENE_MAIN_MENU, DataManager.getTranstiontTo());
    }

    [Fact]
    public void ToBeContinuedEndsLevelThenMusicOutAndAdExit()
    {
        GenericLevelController lc = Level();
        lc.GetComponent<MusicManager>().changeMusicSource();
        // One hunter kill, which becomes the stored enemies-destroyed count of 1.
        lc.gManager.hunterHitNotification(true);
        lc.setGMToBeContinued();
        Assert.Equal("TO BE\nCONTINUED", lc.levelText.GetComponent<TextMesh>().text);
        // After 2.1 s the level is completed and level 2 is unlocked.
        Host.Run(2.1f);
        Assert.Equal(GameManager.LEVEL_STATUS.LEVEL_COMPLETED, lc.gManager.getStatus());
        Assert.Equal(2, DataManager.getUnlockedLevel());
        Assert.Equal(1, DataManager.getEnemiesDestroyed());
        // By 5.9 s the text has faded out while Song1 still plays; Silence follows by 6.1 s and
        // the exit by 7.1 s.
        Host.Run(3.8f);
        Assert.True(lc.levelText.GetComponent<TextMesh>().color.a < 0.01f);
        Assert.Equal("Song1", AudioMixerSnapshot.current.name);
        Host.Run(0.2f);
        Assert.Equal("Silence", AudioMixerSnapshot.current.name);
        Host.Run(1);
        AssertLeftToMainMenu();
    }

    [Fact]
    public void VictoryAndGameOverShowTheirTexts()
    {
        GenericLevelController lc = Level();
        TextMesh text = lc.levelText.GetComponent<TextMesh>();
        lc.setGMVictory();
        Assert.Equal("LEVEL\nCOMPLETED", text.text);
        // Game over replaces the victory text on the next step.
        lc.gManager.setStatus(GameManager.LEVEL_STATUS.GAME_OVER);
        Host.Step();
        Assert.Equal("GAME OVER", text.text);
    }

    [Fact]
    public void VRAdIsReadiedShownAndItsEndLeavesTheLevel()
    {
        DataManager.setTransitionTo(SceneInformation.SCENE_INGAME_LEVEL);
        Make<GenericLevelController>();
        IMMManager ads = Make<IMMManager>();
        // The ad manager reports ready at once, and one step after starting the VR ad the game
        // leaves the level.
        Assert.True(ads.adsReady());
        ads.startAdsVR();
        Host.Step();
        AssertLeftToMainMenu();
        // The manager is gone with its scene, and so are its handlers.
        DataManager.setTransitionTo(SceneInformation.SCENE_INGAME_LEVEL);
        Make<GenericLevelController>();
        Immersv.ImmersvSDK.Ads.StartAd();
        Assert.Equal(SceneInformation.SCENE_INGAME_LEVEL, DataManager.getTranstiontTo());
    }
}
