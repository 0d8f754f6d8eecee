/*
 * Adds the first level's scripted commands to the shared level controller: title texts, transport
 * VI and missile launcher effects, enemy cruiser explosions and cannon fire, black hunter
 * shooting, and big missiles from ship 1. Particle effects are addressed by fixed indices into the
 * ParticleManager list, so the order of that list in the scene must match the indices used here.
 * Big missiles rotate through the first four entries of rocketLaunchers.
 */
using UnityEngine;

public class SpecificL1 : GenericLevelController {

    protected const string text1 = "RallaTec Games\nPresents";
    protected const string text2 = "VR Galactic Wars";

    [Tooltip("Reference to the ship explosion controller for trhansport VI")]
    public ShipLostExplosions transportVIExp;

    [Tooltip("Reference to the enemy cruiser shooter")]
    public SpawnPointController enemyShooter;

    [Tooltip("Black hunters shoot controller")]
    public BlackHunterShoot[] bhshoot;

    [Tooltip("Level 1 music audio source")]
    public AudioSource music1AudioSource;

    [Tooltip("Reference to the enemy cruiser shipLostExplossion")]
    public ShipLostExplosions enemyCruiserShipExplossion;

    [Tooltip("Particle effects controler")]
    public ParticleManager particleController;

    [Tooltip("Reference to the rocket controller pool")]
    public RocketController levelRocketLauncher;

    [Tooltip("Reference to all the objects that can open fire during level execution")]
    public GameObject[] rocketLaunchers;

    [Tooltip("List of targets for the missiles")]
    public GameObject[] targets;

    [Tooltip("Reference to the missile launcher")]
    public Transform missileLauncher;

    /// <summary>
    /// Offset of the next launcher to fire, cycling through 0 to 3.
    /// </summary>
    private int ship1_launcher;

    public void activateInitialFX()
    {
        // Starts systems 2 through 8 together. transportVIExplosion later stops 3 through 8, and
        // missileLauncherExplossion stops 2.
        particleController.activateParticleSystem(2, true);
        particleController.activateParticleSystem(3, true);
        particleController.activateParticleSystem(4, true);
        particleController.activateParticleSystem(5, true);
        particleController.activateParticleSystem(6, true);
        particleController.activateParticleSystem(7, true);
        particleController.activateParticleSystem(8, true);
    }

    public void animLetters1()
    {

        // Switches to the special camera before the first title text appears.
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

    public void transportVIExplosion()
    {

        // Starts the transport explosions and stops particle systems 3 to 8, leaving system 2
        // running.
        transportVIExp.activateExplosions();

        particleController.activateParticleSystem(3, false);
        particleController.activateParticleSystem(4, false);
        particleController.activateParticleSystem(5, false);
        particleController.activateParticleSystem(6, false);
        particleController.activateParticleSystem(7, false);
        particleController.activateParticleSystem(8, false);

    }

    public void transportVIFullDead()
    {

        transportVIExp.finishExplossions();

    }

    public void cruiseShoot()
    {

        enemyShooter.shoot(false, null);

        // The cannon audio is looked up on the shooter's parent on each shot. If the parent has
        // none, the shot still fires but makes no sound.
        CruiserShootCannonAudio tempEnemyAudios = enemyShooter.transform.parent.GetComponent<CruiserShootCannonAudio>();

        if (tempEnemyAudios != null)
        {

            tempEnemyAudios.playCannonShootAudio();

        }
    }

    public void shootBigMissileFromShip1(int index_target)
    {


        // Fires at the chosen target, then advances the launcher. For example, offset 3 becomes
        // (3+1)%4 = 0, so the fifth call reuses the first launcher.
        levelRocketLauncher.shootingWithObject(rocketLaunchers[ship1_launcher], RocketController.MissileKind.BIG_MISSILE, targets[index_target]);
        ship1_launcher = (ship1_launcher + 1) % 4;


    }

    public void blackHunterActivateShoot(int bhindex)
    {
        // Indices at or past the end of bhshoot are ignored.
        if (bhindex < bhshoot.Length)
        {
            bhshoot[bhindex].startShoot();
        }
    }

    public void blackHunterStopShoot(int bhindex)
    {
        if (bhindex < bhshoot.Length)
        {
            bhshoot[bhindex].stopShoot();
        }
    }

    public void uptadeMusicLevel1()
    {

        music1AudioSource.volume = 1.0f;

    }

    public void enemyCruiserExplossion()
    {

        // enemyCruiserFullDead later calls finishExplossions on the same object to end these
        // explosions.
        enemyCruiserShipExplossion.activateExplosions();


    }

    public void enemyCruiserFullDead()
    {

        enemyCruiserShipExplossion.finishExplossions();
    }

    public void missileLauncherExplossion()
    {

        // Spawns the second pooled item of F3DPool at the launcher's position, parented to the
        // launcher. It then starts systems 0 and 1 and stops 2.
        F3DPool.instance.Spawn(F3DPool.instance.poolItems[1], missileLauncher.position, Quaternion.identity, missileLauncher);

        particleController.activateParticleSystem(0, true);
        particleController.activateParticleSystem(1, true);
        particleController.activateParticleSystem(2, false);

    }

    public void missileLauncherFullDead()
    {

        // Stops systems 0 to 2. System 2 was already stopped by missileLauncherExplossion unless
        // something else restarted it.
        particleController.activateParticleSystem(0, false);
        particleController.activateParticleSystem(1, false);
        particleController.activateParticleSystem(2, false);


    }

}
