/*
 * Checks turret, laser, enemy ship, hunter, ally turret and AT turret combat by building small
 * scenes and advancing simulated time with Host.Step and Host.Run. The helpers compose: Child
 * creates a component and parents it, Gun gives it a spawn point whose laser prefab carries
 * LaserBeam, a Rigidbody and a small collider, and Turret builds cannons that each own such a gun.
 * Enemy wraps a Foe, which is a tagged Rigidbody with a collider, inside a squad. Tests then read
 * the live LaserBeam count, the cannons' Animator flags, played audio clips and GameManager
 * counters.
 */
using System.Linq;
using UnityEngine;

public class CombatTests : World
{
    /// <summary>
    /// Creates the component with Make and reparents it; the offset is local, so with a null parent
    /// it is the world position.
    /// </summary>
    static T Child<T>(Transform parent, Vector3 at = default) where T : Component, new()
    {
        T c = Make<T>();
        c.transform.parent = parent;
        c.transform.localPosition = at;
        return c;
    }

    /// <summary>
    /// Registers a named prefab with a ParticleSystem, so spawned copies show up as "name(Clone)"
    /// among the scene's particle systems.
    /// </summary>
    static GameObject Fx(string name)
    {
        GameObject fx = Host.Prefab(name);
        fx.AddComponent<ParticleSystem>();
        return fx;
    }

    /// <summary>
    /// The laser prefab is tagged "LaserBeam" and gets a Rigidbody and a 0.1 radius sphere
    /// collider, so fired beams can physically hit colliders; each impact spawns a "Boom" effect.
    /// </summary>
    static SpawnPointController Gun(Transform parent, Vector3 at = default)
    {
        SpawnPointController s = Child<SpawnPointController>(parent, at);
        s.laserBeam = Host.Prefab("Laser");
        s.laserBeam.tag = "LaserBeam";
        s.laserBeam.AddComponent<LaserBeam>().laserExplosion = Fx("Boom");
        s.laserBeam.AddComponent<Rigidbody>();
        s.laserBeam.AddComponent<SphereCollider>().radius = 0.1f;
        return s;
    }

    /// <summary>
    /// The trigger sphere's radius is what the selector treats as its range.
    /// </summary>
    static ATEnemySelector Selector(Transform parent, float radius)
    {
        ATEnemySelector s = Child<ATEnemySelector>(parent);
        SphereCollider range = s.gameObject.AddComponent<SphereCollider>();
        range.isTrigger = true;
        range.radius = radius;
        return s;
    }

    /// <summary>
    /// Prefab templates are not counted: tests expect zero while a Gun's prefab exists.
    /// </summary>
    static int Lasers => Count<LaserBeam>();

    /// <summary>
    /// The ship is a Foe tagged "Enemy" and parented under its own SingleEnemyController squad, so
    /// destroying it can be checked against both the ship and its squad reference.
    /// </summary>
    static EnemyShipManager Enemy(int lives, Vector3 at)
    {
        SingleEnemyController squad = Make<SingleEnemyController>();
        EnemyShipManager ship = Foe(at).gameObject.AddComponent<EnemyShipManager>();
        ship.transform.parent = squad.transform;
        ship.gameObject.AddComponent<EnemyHunterController>();
        ship.lives = lives;
        ship.squadController = squad;
        ship.bigExplossion = Fx("BigBoom");
        return ship;
    }

    static Rigidbody Foe(Vector3 at)
    {
        Rigidbody foe = Make<Rigidbody>();
        foe.tag = "Enemy";
        foe.gameObject.AddComponent<SphereCollider>();
        foe.transform.position = at;
        return foe;
    }

    /// <summary>
    /// One Camera serves as both main and special-events camera, and each cannon gets the Animator
    /// whose "Shooting" flag the tests read, an AudioSource for its shots and a Gun.
    /// </summary>
    static CannonController[] Turret(int cannons)
    {
        TurretManager tm = Make<TurretManager>();
        tm.mainCamera = tm.specialEventsCamera = tm.gameObject.AddComponent<Camera>();
        CannonController[] c = new CannonController[cannons];
        for (int i = 0; i < cannons; i++)
        {
            c[i] = Child<CannonController>(tm.transform);
            c[i].gameObject.AddComponent<Animator>();
            c[i].gameObject.AddComponent<AudioSource>();
            Gun(c[i].transform);
        }
        // Turning the spotlight 180 degrees about y points it along -z, toward the foes the turret
        // tests place at z = -20.
        Child<SpotLightController>(tm.transform).transform.localRotation = Quaternion.Euler(0, 180, 0);
        return c;
    }

    /// <summary>
    /// Gives one character per cannon in array order, so "10" means only the first cannon is in its
    /// shooting state.
    /// </summary>
    static string Shooting(CannonController[] c) => Bits(c.Select(x => x.GetComponent<Animator>().GetBool("Shooting")));

    [Fact]
    public void TurretFiresInTurnAndLockOnKillsWithTimeBonus()
    {
        GameManager gm = Make<GameManager>();
        // 58 plus the kill's time bonus of 2 gives the 60 checked at the end.
        gm.timeLeft = 58;
        CannonController[] c = Turret(2);
        EnemyShipManager enemy = Enemy(1, new Vector3(0, 0, -20));
        Host.Step();
        Host.Step();
        // After two steps only the first cannon is shooting and exactly one laser is in flight.
        Assert.Equal("10", Shooting(c));
        Assert.Equal(1, Lasers);
        Host.Step();
        // Finishing the first cannon's shot hands the turn to the second.
        c[0].finishShoot();
        Assert.Equal("01", Shooting(c));
        // The one-life enemy still exists after 0.7 s and is gone by 1.0 s, the time the first
        // laser needs to cover the 20 units.
        Host.Run(0.7f);
        Assert.True(enemy != null);
        Host.Run(0.3f);
        Assert.True(enemy == null);
        Assert.Equal(60, gm.timeLeft);
        Assert.Equal(1, gm.getHuntersDown());
    }

    [Fact]
    public void TurretRetriesWhileFiringIsOffThenRotatesCannons()
    {
        GenericLevelController lc = Make<GenericLevelController>();
        CannonController[] c = Turret(3);
        Foe(new Vector3(0, 0, -20));
        Host.Step();
        // With activation 0 the turret keeps retrying but fires nothing for half a second.
        lc.playerTurretActivation(0);
        Host.Run(0.5f);
        Assert.Equal("000", Shooting(c));
        lc.playerTurretActivation(1);
        // One step after activation 1 the first cannon starts shooting.
        Host.Step();
        Assert.Equal("100", Shooting(c));
        // Each cannon finishes in turn, so after the third the turn wraps back to the first, which
        // is why its audio source plays twice.
        foreach (CannonController cannon in c)
        {
            Host.Step();
            cannon.finishShoot();
        }
        Assert.Equal("100", Shooting(c));
        Assert.Equal(2, c[0].laserAudioSource.played.Count);
    }

    [Fact]
    public void LasersHitShipsAndHullsExplodeWithSoundOrExpire()
    {
        GameManager gm = Make<GameManager>();
        F3DPool pool = Make<F3DPool>();
        pool.laserExplosionAudio = Host.Prefab("LaserExpAudio");
        pool.laserExplosionAudio.AddComponent<AudioSource>();
        pool.laserExplosionAudio.AddComponent<FXLaserExpAudio>().audioLaserExplosion = new[] { new AudioClip("exp") };
        // The enemy sits 30 units ahead on +z and the sound-playing hull 30 units behind on -z, so
        // rotating the gun chooses which one the laser meets.
        EnemyShipManager enemy = Enemy(1, new Vector3(0, 0, 30));
        FXExplosionPlayer hull = Make<AudioSource>().gameObject.AddComponent<FXExplosionPlayer>();
        hull.gameObject.AddComponent<SphereCollider>();
        hull.transform.position = new Vector3(0, 0, -30);
        hull.smallExplosions = new[] { new AudioClip("small") };
        SpawnPointController gun = Gun(null);
        Host.Step();
        // Unrotated, the gun fires along +z and kills the one-life ship within 0.1 s.
        gun.shoot(true, null);
        Host.Run(0.1f);
        // Both the ship and its squad read as destroyed, and the attacker count drops to 0.
        Assert.True(enemy == null && enemy.squadController == null);
        Assert.Equal(0, gm.amountOfAttacker);
        // Only two effects exist: the ship's "BigBoom" and the laser's "Boom" impact.
        Assert.Equal(new[] { "BigBoom(Clone)", "Boom(Clone)" }, Object.FindObjectsOfType<ParticleSystem>().Select(p => p.name));
        FXLaserExpAudio sound = Object.FindObjectOfType<FXLaserExpAudio>();
        Assert.Equal("exp", sound.GetComponent<AudioSource>().played.Single().name);
        // Turned 180 degrees the laser hits the hull, which plays its small explosion clip, and
        // the beam is removed.
        gun.transform.rotation = Quaternion.Euler(0, 180, 0);
        gun.shoot(true, null);
        Host.Run(0.1f);
        Assert.Equal("small", hull.GetComponent<AudioSource>().played.Single().name);
        Assert.Equal(0, Lasers);
        // About 1.5 s after the first impact the laser-explosion audio object is switched off
        // rather than destroyed.
        Host.Run(1.4f);
        Assert.False(sound.gameObject.activeSelf);
        // Pitched -90 degrees about x the gun fires straight up and hits nothing, so the beam
        // expires on its own between 4.9 s and 5.1 s.
        gun.transform.rotation = Quaternion.Euler(-90, 0, 0);
        gun.shoot(true, null);
        Host.Run(4.9f);
        Assert.Equal(1, Lasers);
        Host.Run(0.2f);
        Assert.Equal(0, Lasers);
    }

    [Fact]
    public void LaserKillsAtZeroLivesAndCountsButCrashKillsAtOnce()
    {
        GameManager gm = Make<GameManager>();
        // Two ships with 2 and 5 lives, 20 units apart, so the first laser kill and the later
        // crash can be told apart.
        EnemyShipManager shot = Enemy(2, new Vector3(0, 0, 10)), crashed = Enemy(5, new Vector3(0, 0, 30));
        Host.Step();
        // The first hit only takes a life; the second, at zero lives, destroys the ship.
        shot.hit(true, false);
        Host.Step();
        Assert.True(shot != null);
        shot.hit(true, false);
        Host.Step();
        Assert.True(shot == null);
        Assert.Equal(30.5f, gm.timeLeft);
        // A "Rock" collider placed on the 5-life ship destroys it in one step regardless of lives.
        Foe(crashed.transform.position).tag = "Rock";
        Host.Step();
        Assert.True(crashed == null);
        // Only the laser kill counts as a hunter down, while both deaths lower the attacker count
        // to 0.
        Assert.Equal(1, gm.getHuntersDown());
        Assert.Equal(0, gm.amountOfAttacker);
    }

    [Fact]
    public void EnemyHunterFiresItsCannonsInTurnAtAnAlly()
    {
        EnemyHunterController hunter = Make<EnemyHunterController>();
        hunter.gameObject.AddComponent<EnemyShipManager>();
        Child<EnemySpotLight>(hunter.transform);
        // Two cannons 6 units apart on x, so each beam's x position shows which cannon fired it.
        foreach (float x in new[] { -3f, 3f })
            Gun(Child<EnemyCannonController>(hunter.transform, new Vector3(x, 0, 0)).transform);
        Foe(new Vector3(0, 0, 30)).tag = "Ally";
        Host.Run(1);
        // The first three beams alternate left, right, left.
        Assert.Equal(new[] { -3f, 3f, -3f }, Object.FindObjectsOfType<LaserBeam>().Take(3).Select(l => l.transform.position.x));
    }

    [Fact]
    public void AllyTurretTurnsToItsEnemyAndFiresWhileLooking()
    {
        AllyTurretController turret = Make<AllyTurretController>();
        turret.enemy = new GameObject();
        // 5.7735 over 10 is tan 30 degrees, so the enemy sits 30 degrees above the horizontal,
        // matching the cannon's vertical rotation checked at the end.
        turret.enemy.transform.position = new Vector3(10, 5.7735f, 0);
        AllyTurretBase turretBase = Child<AllyTurretBase>(turret.transform);
        AllyTurretCannon cannon = Child<AllyTurretCannon>(turretBase.transform);
        Gun(cannon.transform);
        Child<AllyTurretSpotLight>(turret.transform);
        cannon.setLookingAtEnemy(true);
        Host.Run(0.5f);
        // Three lasers in half a second while looking at the enemy; none are added once looking
        // stops.
        Assert.Equal(3, Lasers);
        cannon.setLookingAtEnemy(false);
        Host.Run(2.5f);
        Assert.Equal(3, Lasers);
        Assert.Equal(270, turretBase.getBaseRotation(), 0.5);
        Assert.Equal(30, cannon.getVRotationCannon(), 0.5);
    }

    [Fact]
    public void ATTurretFollowsSelectedEnemyAndFiresBurstsInSight()
    {
        ATController at = Make<ATController>();
        // A 50 unit range includes the foe at (10, 0, 10), about 14.1 units away.
        at.enemySelector = Selector(at.transform, 50);
        ATSpotLight spot = Child<ATSpotLight>(at.transform);
        spot.tController = at;
        at.spotLightTarget = spot.gameObject.AddComponent<SpotLightTarget>();
        ATGun gun = Child<ATGun>(at.transform);
        gun.tController = at;
        gun.spawnPoint = Gun(gun.transform);
        gun.spawnPoint.transform.localRotation = Quaternion.Euler(0, 180, 0);
        Rigidbody foe = Foe(new Vector3(10, 0, 10));
        // No lasers during the first 0.9 s; two appear by 1.5 s as the first burst.
        Host.Run(0.9f);
        Assert.Equal(0, Lasers);
        Host.Run(0.6f);
        Assert.Equal(2, Lasers);
        // At 100 units up the foe leaves the selector's range, and after 1.5 s the laser count
        // stays fixed.
        foe.transform.position = new Vector3(0, 100, 0);
        Host.Run(1.5f);
        int fired = Lasers;
        Host.Run(1);
        Assert.Equal(fired, Lasers);
        // The spotlight still points toward (10, 0, 10), giving a yaw of atan2(10, 10) = 45
        // degrees.
        Assert.Equal(45, spot.transform.rotation.eulerAngles.y, 0.01);
        // Setting an orientation directly takes effect at once, without a frame step.
        at.spotLightTarget.setActualOrientation(30, 60);
        Assert.Equal(30, spot.transform.rotation.eulerAngles.x, 0.01);
        Assert.Equal(60, spot.transform.rotation.eulerAngles.y, 0.01);
    }

    [Fact]
    public void ATEnemySelectorFallsBackToTheLastEnemyInRange()
    {
        // A 10 unit range around the origin; the first foe starts inside at z = 5, the second 100
        // units away.
        ATEnemySelector selector = Selector(null, 10);
        Vector3 away = new Vector3(0, 100, 0);
        Rigidbody first = Foe(new Vector3(0, 0, 5)), second = Foe(away);
        Host.Step();
        second.transform.position = new Vector3(0, 0, -5);
        Host.Step();
        // With both in range the selector keeps the one that entered first.
        Assert.Same(first.gameObject, selector.getEnemySelected());
        first.transform.position = away;
        Host.Step();
        // Once the first leaves, the remaining in-range enemy is selected; with none left the
        // selection is null.
        Assert.Same(second.gameObject, selector.getEnemySelected());
        second.transform.position = away;
        Host.Step();
        Assert.Null(selector.getEnemySelected());
    }
}
