/*
 * Checks scene flow and level set-up: the loading scene, the back key, loading a level with the
 * gyro player, the tutorial, final statuses and stored statistics. Scenes are entered through the
 * Host, and Active reads the build index of the active scene. Other tests' helpers, such as
 * EffectsTests.Music and the World factories, supply the shared objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using static GameManager.LEVEL_STATUS;
using static SceneInformation;

public class LevelTests : World
{
    static int Active => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void LoadingSceneCyclesTextHidesDianaLoadsTarget()
    {
        Host.LoadScene(SCENE_LOADING_SCENE);
        TextMesh text = Make<TextMesh>();
        text.gameObject.AddComponent<loadingText>();
        MeshRenderer diana = Make<MeshRenderer>();
        diana.gameObject.AddComponent<DianaVisualization>();
        // A 0.25 s offset samples the text midway between its 0.5 s changes, which cycle through
        // three dots and back.
        Host.Run(0.25f);
        Assert.Equal(new[] { "Loading", "Loading.", "Loading..", "Loading...", "Loading" },
            Enumerable.Range(0, 5).Select(i => { Host.Run(0.5f); return text.text; }));
        Assert.False(diana.enabled);
        DataManager.setTransitionTo(SCENE_INGAME_LEVEL);
        // The loader moves to the stored target scene after one step.
        Make<LoadSceneController>();
        Host.Step();
        Assert.Equal(SCENE_INGAME_LEVEL, Active);
    }

    [Fact]
    public void BackKeyGoesUpOneSceneAndQuitsOnAndroid()
    {
        // Each scene gets a factory, so loading it creates the back-key handler, and the loading
        // scene gets its loader.
        foreach (int scene in new[] { SCENE_SELECT_MODE, SCENE_MAIN_MENU, SCENE_INGAME_LEVEL })
            Host.scenes[scene] = () => Make<PhysicalButtons>();
        Host.scenes[SCENE_LOADING_SCENE] = () => Make<LoadSceneController>();
        Host.LoadScene(SCENE_INGAME_LEVEL);
        // Each press takes two steps: one to reach the loading scene and one for its loader to
        // open the target.
        int Back()
        {
            Host.PressKey(KeyCode.Escape);
            Host.Step();
            Host.Step();
            return Active;
        }
        Assert.Equal(SCENE_MAIN_MENU, Back());
        Assert.Equal(SCENE_SELECT_MODE, Back());
        // From mode selection, back quits only on Android.
        Back();
        Assert.False(Host.quitRequested);
        Application.platform = RuntimePlatform.Android;
        Back();
        Assert.True(Host.quitRequested);
    }

    [Fact]
    public void LevelStartPlacesLevelAndWiresGyroPlayer()
    {
        // With level 2 unlocked, the loader picks the second prefab and the second skybox.
        DataManager.unlockLevel(2);
        LevelLoader loader = Make<LevelLoader>();
        loader.levelPrefabs = new[] { Host.Prefab("Level1"), Host.Prefab("Level2").AddComponent<GenericLevelController>().gameObject };
        loader.levelSkyBoxes = new[] { new Material("sky1"), new Material("sky2") };
        GameObject gyro = Host.Prefab("Gyro");
        gyro.AddComponent<NOVRHead>();
        PlayerConfig config = gyro.AddComponent<PlayerConfig>();
        config.levelText = Text(Host.Prefab("LevelText", gyro));
        config.specialText = Text(gyro);
        TurretManager turret = config.tManager = gyro.AddComponent<TurretManager>();
        turret.mainCamera = gyro.AddComponent<Camera>();
        turret.specialEventsCamera = gyro.AddComponent<Camera>();
        turret.initialScene = true;
        PlayerBuilder builder = Make<PlayerBuilder>();
        builder.GyroPlayer = gyro;
        // The level set-up runs in a clone of the loader.
        Object.Instantiate(loader.gameObject);
        Host.Step();
        Assert.Same(loader.levelSkyBoxes[1], RenderSettings.skybox);
        GenericLevelController level = Assert.Single(Object.FindObjectsOfType<GenericLevelController>());
        Assert.Equal("Level2(Clone)", level.name);
        TurretManager t = level.tManager;
        // The gyro player's turret manager is parented under the builder, and the level's texts
        // are the ones the player configuration supplies.
        Assert.Same(builder.transform, t.transform.parent);
        Assert.Equal(("LevelText", "Gyro(Clone)"), (level.levelText.name, level.specialText.name));
        // VR mode is off for the gyro player, and the initial scene starts on the special-events
        // camera.
        Assert.False(Cardboard.SDK.VRModeEnabled);
        Assert.True(t.specialEventsCamera.enabled && !t.mainCamera.enabled);
    }

    [Fact]
    public void TutorialSequence()
    {
        GameManager gm = Make<GameManager>();
        SpecificTutorialController tutorial = Make<SpecificTutorialController>();
        AudioMixerSnapshot silence = EffectsTests.Music(tutorial.gameObject).silence;
        tutorial.gManager = gm;
        tutorial.tManager = Make<TurretManager>();
        tutorial.tManager.mainCamera = tutorial.tManager.specialEventsCamera = Make<Camera>();
        TextMesh text = (tutorial.levelText = tutorial.specialText = Text(new GameObject())).GetComponent<TextMesh>();
        tutorial.bigDestroyerTutorial = Host.Prefab("BigDestroyer");
        tutorial.bigDestroyerTutorial.AddComponent<TutorialTriggerDestroyer>();
        Transform target = new GameObject { transform = { position = Vector3.forward } }.transform;
        DroneMovement Drone()
        {
            DroneMovement drone = Make<DroneMovement>();
            drone.target = target;
            new GameObject { transform = { parent = drone.transform } }.AddComponent<DroneBodyController>().bigExplossion = Boom();
            return drone;
        }
        DroneMovement[] drones = tutorial.drone = new[] { Drone(), Drone() };
        // By 4.6 s only the first drone is tagged "Enemy" and it has moved to positive z.
        Host.Run(4.6f);
        Assert.Equal(("Enemy", "Untagged"), (drones[0].tag, drones[1].tag));
        Assert.True(drones[0].transform.position.z > 0);
        // Each hit updates the count text; the second completes the tutorial with two hunters
        // down, timeLeft 31 and two explosion lights.
        drones[0].GetComponentInChildren<DroneBodyController>().hit();
        Assert.EndsWith(" 1 drones left", text.text);
        Host.Step();
        drones[1].GetComponentInChildren<DroneBodyController>().hit();
        Assert.Equal("Tutorial 1: Basic combat\nCompleted", text.text);
        Assert.Equal((2, 31f, 2), (gm.getHuntersDown(), gm.timeLeft, Count<Light>()));
        Host.Run(4);
        Assert.StartsWith("Tutorial 2", text.text);
        // Finishing the destroyer trigger completes tutorial 2 and switches the music to silence;
        // the trigger object is gone after a step.
        Object.FindObjectOfType<TutorialTriggerDestroyer>().finishAction();
        Assert.Equal(("Tutorial 2: Big shields:\nCompleted", silence), (text.text, AudioMixerSnapshot.current));
        Host.Step();
        Assert.Equal(0, Count<TutorialTriggerDestroyer>());
    }

    [Fact]
    public void GameOverIsFinalButFinalStatusCompletes()
    {
        GenericLevelController level = Make<GenericLevelController>();
        GameManager gm = level.gManager = level.gameObject.AddComponent<GameManager>();
        level.levelText = Text(new GameObject());
        Host.Step();
        // Once the status is GAME_OVER, the under-attack, idle and victory setters leave it
        // unchanged.
        gm.setStatus(GAME_OVER);
        level.setGMUnderAttack();
        level.setGMIdle();
        level.setGMVictory();
        Assert.Equal(GAME_OVER, gm.getStatus());
        // To-be-continued still ends as LEVEL_COMPLETED after 2.1 s.
        level.setGMToBeContinued();
        Host.Run(2.1f);
        Assert.Equal(LEVEL_COMPLETED, gm.getStatus());
    }

    [Fact]
    public void StatisticsOnWinAndLoss()
    {
        GameManager gm = Make<GameManager>();
        gm.actualLevel = 1;
        // Of two GameManagers only one remains after the run.
        Make<GameManager>();
        Host.Run(3.5f);
        Assert.Equal(1, Count<GameManager>());
        (int, int, int) Stats() => (DataManager.getSelectedLevel(), DataManager.getPlayingTime(), DataManager.getEnemiesDestroyed());
        gm.hunterHitNotification(true);
        // Each final status stores the session's 3 whole seconds and 1 kill again, so game over
        // gives (1, 3, 1) and completion then gives level 2, 6 s and 2 kills.
        gm.setStatus(GAME_OVER);
        Assert.Equal((1, 3, 1), Stats());
        gm.setStatus(LEVEL_COMPLETED);
        Assert.Equal((2, 6, 2), Stats());
        // Completing with actualLevel 0 leaves the selected level at 2.
        gm.actualLevel = 0;
        gm.setStatus(LEVEL_COMPLETED);
        Assert.Equal(2, DataManager.getSelectedLevel());
    }
}
