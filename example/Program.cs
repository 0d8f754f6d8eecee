// The start: does Unity's part for the game's scripts, and no more. It gives the scenes' contents
// (Unity loads them from its scene files), plays the level scene frame by frame with the player's
// input and the animations' events, and prints what the game shows. Clips, materials and meshes are
// blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

static class Program
{
    static readonly string[] sceneNames = { "mode select", "main menu", "level", "loading scene" };

    /// <summary>
    /// Builds every prefab once, registers a fill for three build indices, then steps frames while
    /// aiming the head and calling the animation events the scripts wait for. It returns 1 when the
    /// main menu is not reached within 300 s of game time, else 0 after printing the saved figures.
    /// </summary>
    static int Main()
    {
        // Both explosions are shared by the laser, the effect pool, the drones and the hunter, so
        // a change to one reaches all of them.
        GameObject smallExplosion = Effect("Small explosion"), bigExplosion = Effect("Big explosion");
        // The laser prefab is handed to every SpawnPointController that Gun makes, on the player's
        // cannons and on the hunter's.
        GameObject laser = Host.Prefab("Laser");
        laser.tag = "LaserBeam";
        laser.AddComponent<LaserBeam>().laserExplosion = smallExplosion;
        laser.AddComponent<Rigidbody>().mass = 10f;
        laser.AddComponent<SphereCollider>().radius = 0.3f;
        GameObject tutorial = Tutorial(laser, smallExplosion, bigExplosion);
        GameObject player = GyroPlayer(laser), menuRig = Host.Prefab("Gyro menu rig");
        menuRig.AddComponent<Camera>();

        // Host.LoadScene destroys the old scene's objects and then runs the fill for the new build
        // index. A reload therefore builds fresh scene objects, while the prefabs built above are
        // reused each time.
        Host.scenes[SceneInformation.SCENE_INGAME_LEVEL] = () =>
        {
            LevelLoader loader = new GameObject("Level loader").AddComponent<LevelLoader>();
            loader.levelPrefabs = new[] { tutorial };
            loader.levelSkyBoxes = new[] { new Material("Tutorial skybox") };
            // Only the gyro player is given, which matches the gyro mode that setMode(false)
            // stores below.
            new GameObject("Player builder").AddComponent<PlayerBuilder>().GyroPlayer = player;
            new GameObject("Back key").AddComponent<PhysicalButtons>();
        };
        Host.scenes[SceneInformation.SCENE_LOADING_SCENE] = () =>
        {
            new GameObject("Scene loader").AddComponent<LoadSceneController>();
            GameObject text = new GameObject("Loading text");
            text.AddComponent<TextMesh>();
            text.AddComponent<loadingText>();
            GameObject diana = new GameObject("Diana");
            diana.AddComponent<MeshRenderer>();
            diana.AddComponent<DianaVisualization>();
        };
        // Only the menu rig is given here; Main's loop ends as soon as this scene is active.
        Host.scenes[SceneInformation.SCENE_MAIN_MENU] = () =>
        {
            PlayerBuilder builder = new GameObject("Player builder").AddComponent<PlayerBuilder>();
            builder.mainMenu = true;
            builder.GyroMain = menuRig;
            new GameObject("Back key").AddComponent<PhysicalButtons>();
        };

        // Stores VRMode 0 before any scene is built, so vrModeSelected answers false for every
        // script from the first frame.
        DataManager.setMode(false);
        // Skips the loading scene. LoadScene builds the level at once, so its Start methods run in
        // the first Step.
        Host.LoadScene(SceneInformation.SCENE_INGAME_LEVEL);
        Print("scene: " + sceneNames[SceneInformation.SCENE_INGAME_LEVEL]);
        // Game time at which each cannon's Shooting flag was first seen set; the entry is removed
        // once finishShoot has been called.
        Dictionary<CannonController, float> shootingSince = new Dictionary<CannonController, float>();
        // Last text stored under each label, so that Show prints a text only when it changes.
        Dictionary<string, string> shown = new Dictionary<string, string>();
        // A negative value means no destroyer is being timed.
        float flyBySince = -1f;
        int scene = SceneInformation.SCENE_INGAME_LEVEL;
        while (scene != SceneInformation.SCENE_MAIN_MENU)
        {
            // With Host's 1/60 s frames at time scale 1, this allows 18000 frames.
            if (Time.time > 300f)
            {
                Console.Error.WriteLine("The tutorial did not return to the main menu.");
                return 1;
            }
            Host.Step();
            // Host loads a requested scene at the end of Step, so a change shows here right after
            // the frame that asked for it. sceneNames must list the build indices in order; an
            // index past its end would throw.
            if (SceneManager.GetActiveScene().buildIndex != scene)
            {
                scene = SceneManager.GetActiveScene().buildIndex;
                Print("scene: " + sceneNames[scene]);
            }
            // Frames without a PlayerConfig, such as those in the loading scene, show nothing.
            PlayerConfig config = Object.FindObjectOfType<PlayerConfig>();
            if (config)
            {
                Show(shown, "level text", config.levelText);
                Show(shown, "special text", config.specialText);
            }

            // The player's input: the head turns toward the nearest enemy.
            CardboardHead head = Object.FindObjectOfType<CardboardHead>();
            // Distance is measured from the head, or from the origin when there is no head. In the
            // tutorial prefab only the hunter carries the Enemy tag.
            Transform enemy = Object.FindObjectsOfType<Transform>().Where(t => t.tag == "Enemy")
                .OrderBy(t => Vector3.Distance(t.position, head ? head.transform.position : Vector3.zero)).FirstOrDefault();
            if (head && enemy)
                head.transform.LookAt(enemy.position);

            // The cannon's shooting clip ends with its event a moment after it starts.
            foreach (CannonController cannon in Object.FindObjectsOfType<CannonController>())
                if (cannon.GetComponent<Animator>().GetBool("Shooting"))
                {
                    // Example: Shooting first seen at t = 10.0 s records 10.0. The first frame at
                    // or after 10.2 s, about 12 frames later, removes the entry and calls
                    // finishShoot.
                    if (!shootingSince.TryGetValue(cannon, out float since))
                        shootingSince[cannon] = Time.time;
                    else if (Time.time - since >= 0.2f)
                    {
                        // Removing the entry before the call lets the next shot be timed from its
                        // own first frame.
                        shootingSince.Remove(cannon);
                        cannon.finishShoot();
                    }
                }

            // The big-shield destroyer's fly-by lasts six seconds and ends with its event.
            TutorialTriggerDestroyer destroyer = Object.FindObjectOfType<TutorialTriggerDestroyer>();
            // A found destroyer is timed from its first frame. From 6 s on, finishAction is called
            // on each frame it is still found, and the timer resets once it is gone.
            if (!destroyer)
                flyBySince = -1f;
            else if (flyBySince < 0f)
                flyBySince = Time.time;
            else if (Time.time - flyBySince >= 6f)
                destroyer.finishAction();
        }
        // One more frame lets the main menu's scripts run Start before the saved figures are read.
        Host.Step();
        Print($"DataManager: level {DataManager.getUnlockedLevel()} unlocked, {DataManager.getPlayingTime()} s played, "
            + $"{DataManager.getEnemiesDestroyed()} enemies destroyed");
        return 0;
    }

    /// <summary>
    /// Game time is right-aligned in six characters with one decimal, for example "[  12.5 s]
    /// scene: level".
    /// </summary>
    static void Print(string line) => Console.WriteLine($"[{Time.time,6:0.0} s] {line}");

    /// <summary>
    /// Prints a label's text when it is not empty and differs from the one last stored. Empty text
    /// is stored too, so the sequence A, empty, A prints A twice. Line breaks print as " / ".
    /// </summary>
    static void Show(Dictionary<string, string> shown, string which, TextManager text)
    {
        string now = text.GetComponent<TextMesh>().text;
        if (now != "" && (!shown.TryGetValue(which, out string before) || before != now))
            Print(which + ": " + now.Replace("\n", " / "));
        shown[which] = now;
    }

    /// <summary>
    /// Adds a child prefab under parent at the given local position; with a null parent it becomes
    /// a root prefab.
    /// </summary>
    static GameObject Part(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject part = Host.Prefab(name, parent);
        part.transform.localPosition = new Vector3(x, y, z);
        return part;
    }

    static GameObject Effect(string name)
    {
        GameObject effect = Host.Prefab(name);
        effect.AddComponent<ParticleSystem>();
        effect.AddComponent<CFX_ShurikenThreadFix>();
        return effect;
    }

    /// <summary>
    /// Adds a spawn point child that shoots the given laser prefab.
    /// </summary>
    static GameObject Gun(GameObject parent, string name, float x, float y, float z, GameObject laser)
    {
        GameObject gun = Part(parent, name, x, y, z);
        gun.AddComponent<SpawnPointController>().laserBeam = laser;
        return gun;
    }

    /// <summary>
    /// Returns the TextManager, whose object also holds the TextMesh that Show reads.
    /// </summary>
    static TextManager Text(GameObject parent, string name)
    {
        GameObject text = Part(parent, name);
        text.AddComponent<TextMesh>();
        return text.AddComponent<TextManager>();
    }

    /// <summary>
    /// Hierarchy: the player root holds PlayerConfig; Head holds NOVRHead; Turret holds the
    /// TurretManager, both cameras, the spotlight and the two cannons. The config keeps the
    /// TurretManager and both texts.
    /// </summary>
    static GameObject GyroPlayer(GameObject laser)
    {
        GameObject player = Host.Prefab("Gyro player");
        PlayerConfig config = player.AddComponent<PlayerConfig>();
        GameObject head = Part(player, "Head");
        head.AddComponent<NOVRHead>();
        GameObject turret = Part(head, "Turret");
        config.tManager = turret.AddComponent<TurretManager>();
        config.tManager.mainCamera = Part(turret, "Main camera").AddComponent<Camera>();
        config.tManager.specialEventsCamera = Part(turret, "Special camera").AddComponent<Camera>();
        Part(turret, "Spotlight").AddComponent<SpotLightController>();
        foreach (float side in new[] { -1f, 1f })
        {
            // Cannons sit at x = -1 and 1, 0.5 below and 1 ahead of the turret. parentReference
            // points inside the player's hierarchy, so when Instantiate copies the player, the
            // copy's cannons point at the copy's own root.
            GameObject cannon = Part(turret, "Cannon", side, -0.5f, 1f);
            cannon.AddComponent<Animator>();
            cannon.AddComponent<AudioSource>().clip = new AudioClip("Laser shot");
            cannon.AddComponent<CannonController>().parentReference = player;
            Gun(cannon, "Spawn point", 0, 0, 1, laser);
        }
        config.levelText = Text(player, "Level text");
        config.specialText = Text(player, "Special text");
        return player;
    }

    /// <summary>
    /// Builds the tutorial prefab that LevelLoader is given: music, game manager, effect pool,
    /// three drones, the big shield destroyer, an enemy squad and two ally ships.
    /// </summary>
    static GameObject Tutorial(GameObject laser, GameObject smallExplosion, GameObject bigExplosion)
    {
        GameObject level = Host.Prefab("Tutorial");
        SpecificTutorialController tutorial = level.AddComponent<SpecificTutorialController>();
        MusicManager music = level.AddComponent<MusicManager>();
        music.musicSnapshoot1 = new AudioMixerSnapshot("Music 1");
        music.musicSnapshoot2 = new AudioMixerSnapshot("Music 2");
        music.silence = new AudioMixerSnapshot("Silence");
        music.levelMusic = new[] { new AudioClip("Tutorial music"), new AudioClip("Combat music") };
        music.musicSource1 = Part(level, "Music 1").AddComponent<AudioSource>();
        music.musicSource2 = Part(level, "Music 2").AddComponent<AudioSource>();

        GameObject manager = Part(level, "Game manager");
        tutorial.gManager = manager.AddComponent<GameManager>();
        tutorial.gManager.actualLevel = 1;
        manager.AddComponent<UAManager>();

        F3DPool pool = Part(level, "Pool").AddComponent<F3DPool>();
        pool.poolItems = new[] { smallExplosion, bigExplosion };
        pool.laserExplosionAudio = Host.Prefab("Laser explosion sound");
        pool.laserExplosionAudio.AddComponent<AudioSource>();
        pool.laserExplosionAudio.AddComponent<FXLaserExpAudio>().audioLaserExplosion = new[] { new AudioClip("Laser explosion") };

        // The drones at x = -20, 0 and 20 (y 6, z 45) are all given this one target at (0, 5, 30)
        // and velocity 4.
        GameObject target = Part(level, "Drone target", 0, 5, 30);
        tutorial.drone = new[] { -20f, 0f, 20f }.Select(x =>
        {
            GameObject drone = Part(level, "Drone", x, 6, 45);
            DroneMovement movement = drone.AddComponent<DroneMovement>();
            movement.target = target.transform;
            movement.velocity = 4f;
            SphereCollider trigger = drone.AddComponent<SphereCollider>();
            trigger.isTrigger = true;
            trigger.radius = 3f;
            Part(drone, "Body").AddComponent<DroneBodyController>().bigExplossion = bigExplosion;
            return movement;
        }).ToArray();
        // The big shield destroyer is a separate prefab, not a child of the level. Main times its
        // fly-by by finding its TutorialTriggerDestroyer.
        tutorial.bigDestroyerTutorial = Host.Prefab("Big shield destroyer");
        tutorial.bigDestroyerTutorial.AddComponent<TutorialTriggerDestroyer>();

        // The hunter's squadController points at this squad root, which hunterDead destroys. Being
        // inside the copied hierarchy, it is remapped to the copy's own root by Instantiate.
        GameObject squad = Host.Prefab("Enemy squad");
        SingleEnemyController squadController = squad.AddComponent<SingleEnemyController>();
        GameObject hunter = Part(squad, "Hunter", 0, 0, -50);
        hunter.tag = "Enemy";
        hunter.AddComponent<SphereCollider>().radius = 3f;
        hunter.AddComponent<EnemyHunterController>();
        EnemyShipManager ship = hunter.AddComponent<EnemyShipManager>();
        ship.lives = 3;
        ship.bigExplossion = bigExplosion;
        ship.squadController = squadController;
        Part(hunter, "Spotlight").AddComponent<EnemySpotLight>();
        // Each cannon sits at x = ±1 and 4 ahead and gets a spawn point. transform.parent walks
        // back from the spawn point to the cannon, which receives EnemyCannonController.
        foreach (float side in new[] { -1f, 1f })
            Gun(Part(hunter, "Cannon", side, 0, 4), "Spawn point", 0, 0, 1, laser).transform.parent.gameObject.AddComponent<EnemyCannonController>();

        EnemyCreator creator = Part(level, "Enemy creator").AddComponent<EnemyCreator>();
        creator.enemyAttackers = new[] { squad };
        // The two ally ships, at x = -40 and 40 and z 120, are tagged Ally. allyShipActive holds
        // one flag per ship, in the same order.
        creator.allyShipsAttacked = new[] { -40f, 40f }.Select(x =>
        {
            GameObject ally = Part(level, "Ally ship", x, 0, 120);
            ally.tag = "Ally";
            ally.AddComponent<SphereCollider>().radius = 5f;
            ally.AddComponent<AudioSource>();
            FXExplosionPlayer explosions = ally.AddComponent<FXExplosionPlayer>();
            explosions.smallExplosions = new[] { new AudioClip("Small explosion") };
            explosions.hugeExplosions = new[] { new AudioClip("Huge explosion") };
            return ally;
        }).ToArray();
        creator.allyShipActive = new[] { true, true };
        return level;
    }
}
