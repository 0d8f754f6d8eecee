/*
 * Checks the level-specific event scripts for levels 1 to 3: firing, alarms, particles, explosions
 * and ship ranges. Playing shows a ParticleManager's systems as one bit per system, and Armed
 * builds a bomber-type controller with a spawn point and audio source. Each test wires only the
 * fields the triggered events use, then counts lasers, lights and played clips.
 */
using System.Linq;
using UnityEngine;

public class EventTests : World
{
    static string Playing(ParticleManager fx) => Bits(fx.particleEffects.Select(p => p.isPlaying));

    static T Armed<T>() where T : BomberController, new()
    {
        T bomber = Make<T>();
        bomber.bomberSpawn = Gun();
        bomber.bomberAudioSource = bomber.gameObject.AddComponent<AudioSource>();
        return bomber;
    }

    [Fact]
    public void Level1Events()
    {
        Make<GameManager>();
        Rockets();
        SpecificL1 l1 = Make<SpecificL1>();
        ParticleManager fx = l1.particleController = Particles(9);
        l1.transportVIExp = Make<ShipLostExplosions>();
        l1.transportVIExp.posExplosions = new[] { l1.transform };
        AudioSource cruiser = Make<AudioSource>();
        cruiser.clip = new AudioClip("cannon");
        cruiser.gameObject.AddComponent<CruiserShootCannonAudio>();
        l1.enemyShooter = Gun();
        l1.enemyShooter.transform.parent = cruiser.transform;
        l1.bhshoot = new[] { Make<BlackHunterShoot>() };
        l1.bhshoot[0].cannons = new[] { Gun() };
        Host.Step();
        l1.activateInitialFX();
        // Only particle system 2 is playing after these two events.
        l1.transportVIExplosion();
        Assert.Equal("001000000", Playing(fx));
        Host.Run(4);
        Assert.True(Count<Light>() > 1);
        // The cruiser shot and 0.6 s of black hunter fire yield three lasers in all, and the
        // cruiser plays its cannon clip once.
        l1.cruiseShoot();
        l1.blackHunterActivateShoot(0);
        Host.Run(0.6f);
        l1.blackHunterStopShoot(0);
        Host.Run(1);
        Assert.Equal(3, Count<LaserBeam>());
        Assert.Equal(new[] { cruiser.clip }, cruiser.played);
    }

    [Fact]
    public void Level2Events()
    {
        SpecificL2 l2 = Make<SpecificL2>();
        l2.levelRocketLauncher = Rockets();
        ParticleManager fx = l2.particleController = Particles(10);
        l2.hangarAlarm = Make<AudioSource>();
        l2.rocketLaunchers = Enumerable.Range(0, 8).Select(i => new GameObject()).ToArray();
        l2.rocketLaunchers[4].transform.position = new Vector3(0, 0, -50);
        l2.targets = new[] { new GameObject { transform = { position = new Vector3(0, 0, 50) } } };
        l2.missileLauncher2 = new GameObject { transform = { position = Vector3.up } }.transform;
        Host.Step();
        l2.playHangarAlarm();
        Assert.True(l2.hangarAlarm.isPlaying);
        // A second call toggles the hangar alarm off.
        l2.playHangarAlarm();
        Assert.False(l2.hangarAlarm.isPlaying);
        l2.shootBigMissileFromShip2(0);
        Host.Run(0.6f);
        // No explosion light exists yet 0.6 s after the missile launch.
        Assert.Equal(0, Count<Light>());
        Host.Run(0.6f);
        l2.activateEngineT6();
        l2.explossionMissileLauncher2();
        // Systems 2 to 9 play, while 0 and 1 stay off.
        Assert.Equal("0011111111", Playing(fx));
        Light[] booms = Object.FindObjectsOfType<Light>();
        // One explosion light sits at the target and one at missile launcher 2.
        Assert.Equal(new[] { new Vector3(0, 0, 50), Vector3.up }, booms.Select(b => b.transform.position));
    }

    [Fact]
    public void Level3Events()
    {
        Rockets();
        SpecificL3 l3 = Make<SpecificL3>();
        l3.mediumDestroyer = new[] { Armed<MediumDestroyerController>() };
        l3.allyBomber = new[] { Armed<BomberController>() };
        TurretController turret = Make<TurretController>();
        turret.turretSpawnPoint = Gun();
        turret.gameObject.AddComponent<AudioSource>();
        l3.tControllers = new[] { turret };
        l3.bhs = new[] { Make<BlackHunterShoot>() };
        l3.bhs[0].cannons = new[] { Gun() };
        l3.shipExplossions = new[] { Make<DestroyShipAnimation>() };
        GameObject ship = l3.shipExplossions[0].shipObject = new GameObject();
        l3.turretDestroyers = new[] { Make<DestroyTurretAnimation>() };
        Host.Step();
        l3.mdFrontFire(0);
        l3.bomberFire(0);
        l3.turretShootON(0);
        l3.activateBlackHunterShoot(0);
        // Stopped and started again before their next shots: still one fire loop each.
        l3.mdFrontFireStop(0);
        l3.turretShootOFF(0);
        l3.deactivateBlackHunterShoot(0);
        l3.mdFrontFire(0);
        l3.turretShootON(0);
        l3.activateBlackHunterShoot(0);
        Host.Run(0.8f);
        // With one fire loop each, 0.8 s produces 13 lasers and four shot sounds from the medium
        // destroyer.
        Assert.Equal(13, Count<LaserBeam>());
        Assert.Equal(4, l3.mediumDestroyer[0].bomberAudioSource.played.Count);
        l3.allyShipExplossion(0);
        l3.destroyTurret(0);
        // The ship's object is destroyed and the turret deactivated on the next step, with two
        // explosion lights.
        Host.Step();
        Assert.False(ship);
        Assert.False(l3.turretDestroyers[0].gameObject.activeSelf);
        Assert.Equal(2, Count<Light>());
    }

    [Fact]
    public void Level3SideIsZeroRightOneLeftElseNothing()
    {
        BigDestroyerController destroyer = Make<BigDestroyerController>();
        // Gives a lateral controller one gun and one audio source, and returns that source to
        // count its shots.
        AudioSource Side(BDLateralShoot side)
        {
            side.sidesShooters = new[] { Gun() };
            return (side.aSourceShoot = new[] { side.gameObject.AddComponent<AudioSource>() })[0];
        }
        AudioSource right = Side(destroyer.rightShootController = Make<BDLateralShoot>());
        AudioSource left = Side(destroyer.leftShootController = Make<BDLateralShoot>());
        SpecificL3 l3 = Make<SpecificL3>();
        l3.allyBigDestroyer = l3.enemyBigDestroyer = destroyer;
        Host.Step();
        // Side 2 and side -1 are neither right nor left, so nothing fires for a second.
        l3.activateAllyDestroyerSide(2);
        l3.bigDestroyerSideActivation(-1);
        Host.Run(1);
        Assert.Equal(0, Count<LaserBeam>());
        // Side 0 fires right at three shots per second.
        l3.activateAllyDestroyerSide(0);
        Host.Run(1);
        Assert.Equal((3, 0), (right.played.Count, left.played.Count));
        l3.deactivateAllyDestroyerSide(0);
        l3.bigDestroyerSideActivation(1);
        Host.Run(1);
        // After the switch the right side adds one more shot while the left fires three.
        Assert.Equal((4, 3), (right.played.Count, left.played.Count));
        l3.bigDestroyerSideDeactivation(1);
        // Deactivating and reactivating left gives three more shots, not a doubled loop.
        l3.bigDestroyerSideActivation(1);
        Host.Run(1);
        Assert.Equal(6, left.played.Count);
    }

    [Fact]
    public void Level3ShipRanges()
    {
        SpecificL3 l3 = Make<SpecificL3>();
        EnemyCreator creator = l3.eCreator = Make<EnemyCreator>();
        creator.allyShipsAttacked = new GameObject[12];
        // Twelve ships with the first eight active.
        creator.allyShipActive = Enumerable.Range(0, 12).Select(i => i < 8).ToArray();
        // Changing side turns 0 to 3 on and 4 to 7 off; ships 8 to 11 keep their flags throughout.
        l3.changeSideAttack();
        Assert.Equal("111100001111", Bits(creator.allyShipActive));
        // attackShip(2) clears ships 0 to 3, and attackShip(1) sets them again.
        l3.attackShip(2);
        Assert.Equal("000000001111", Bits(creator.allyShipActive));
        l3.attackShip(1);
        Assert.Equal("111100001111", Bits(creator.allyShipActive));
    }
}
