/*
 * Adds the second level's scripted commands to the shared level controller: title texts, cruiser
 * cannon fire, big missiles from two ships, particle toggles, a hangar alarm, transport VI
 * explosions and engine effects, and the explosion of ship 2's missile launcher. rocketLaunchers
 * is split into two groups of four, with ship 1 cycling through indices 0 to 3 and ship 2 through
 * 4 to 7. Particle effects use fixed indices into the ParticleManager list, so the order of that
 * list in the scene must match them.
 */
using UnityEngine;

public class SpecificL2 : GenericLevelController {

    protected const string text1 = "RallaTec Games\nPresents";
    protected const string text2 = "VR Galaxy Wars";

    [Tooltip("Particle effects controler")]
    public ParticleManager particleController;

    [Tooltip("Reference to the rocket controller pool")]
    public RocketController levelRocketLauncher;

    [Tooltip("Reference to all the objects that can open fire during level execution")]
    public GameObject[] rocketLaunchers;

    [Tooltip("List of targets for the missiles")]
    public GameObject[] targets;

    [Tooltip("Reference to the hangar alarm")]
    public AudioSource hangarAlarm;

    [Tooltip("Reference to the transport VI explossion")]
    public ShipLostExplosions transportVIExp;

    [Tooltip("Reference to the enemy cruiser shooter")]
    public SpawnPointController cruiserShooter;

    [Tooltip("Reference to the missile launcher ship 2 for auto explossion")]
    public Transform missileLauncher2;

    /// <summary>
    /// Offsets within each ship's group of four launchers, each cycling through 0 to 3.
    /// </summary>
    private int ship1_launcher;
    private int ship2_launcher;

    public void animLetters1()
    {

        tManager.setSpecialCamera();

        specialText.setTextAppear(text1, TextManager.STATUS_NO_STATUS, 0f);


    }

    public void animLetters2()
    {

        specialText.setTextAppear(text2, TextManager.STATUS_NO_STATUS, 0f);


    }

    public void clearSpecialText()
    {

        specialText.textDissapear();


    }

    public void cruiseShoot()
    {

        cruiserShooter.shoot(false, null);


        // The cannon audio is looked up on the shooter's parent on each shot. If the parent has
        // none, the shot makes no sound.
        CruiserShootCannonAudio tempEnemyAudios = cruiserShooter.transform.parent.GetComponent<CruiserShootCannonAudio>();

        if (tempEnemyAudios != null)
        {

            tempEnemyAudios.playCannonShootAudio();

        }
    }

    public void shootBigMissileFromShip1(int index_target)
    {


        levelRocketLauncher.shootingWithObject(rocketLaunchers[ship1_launcher], RocketController.MissileKind.BIG_MISSILE, targets[index_target]);
        ship1_launcher = (ship1_launcher + 1) % 4;


    }

    public void shootBigMissileFromShip2(int index_target)
    {


        // Adding 4 selects ship 2's group, so offsets 0 to 3 map to launchers 4 to 7. For example,
        // offset 3 fires launcher 7 and then wraps back to 0.
        levelRocketLauncher.shootingWithObject(rocketLaunchers[ship2_launcher + 4], RocketController.MissileKind.BIG_MISSILE, targets[index_target]);
        ship2_launcher = (ship2_launcher + 1) % 4;


    }

    public void activateParticle(int index)
    {
        // Lets scripted cues switch any particle system by index. An invalid index is only logged
        // by ParticleManager.
        particleController.activateParticleSystem(index, true);
    }


    public void deactivateParticle(int index)
    {
        particleController.activateParticleSystem(index, false);
    }

    public void playHangarAlarm()
    {
        // Works as a toggle: a playing alarm is stopped, so two calls in a row start the alarm and
        // then silence it.
        if (!hangarAlarm.isPlaying)
            hangarAlarm.Play();
        else
            hangarAlarm.Stop();
    }

    public void transportVIExplosion()
    {

        // Unlike level 1, this stops no engine particles. deacticvateEngineT6 does that
        // separately.
        transportVIExp.activateExplosions();

    }

    public void transportVIFullDead()
    {

        transportVIExp.finishExplossions();

    }

    public void activateEngineT6()
    {

        // The engine effects are systems 2 to 7, and deacticvateEngineT6 stops the same range.
        particleController.activateParticleSystem(2, true);
        particleController.activateParticleSystem(3, true);
        particleController.activateParticleSystem(4, true);
        particleController.activateParticleSystem(5, true);
        particleController.activateParticleSystem(6, true);
        particleController.activateParticleSystem(7, true);

    }

    public void deacticvateEngineT6()
    {

        particleController.activateParticleSystem(2, false);
        particleController.activateParticleSystem(3, false);
        particleController.activateParticleSystem(4, false);
        particleController.activateParticleSystem(5, false);
        particleController.activateParticleSystem(6, false);
        particleController.activateParticleSystem(7, false);

    }

    public void explossionMissileLauncher2()
    {

        // Passes null as the parent, where level 1 passes the launcher itself. It then starts
        // systems 8 and 9.
        F3DPool.instance.Spawn(F3DPool.instance.poolItems[1], missileLauncher2.position, Quaternion.identity, null);
        particleController.activateParticleSystem(8, true);
        particleController.activateParticleSystem(9, true);

    }


}
