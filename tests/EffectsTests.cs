/*
 * Checks missiles, explosion spawning, music, lights, skybox, cameras, index bounds and the
 * explosion sound limit by building scenes and stepping simulated time. Music builds a
 * MusicManager with three mixer snapshots, two clips and two sources, and is reused by other test
 * classes. Played returns the clip names a component's AudioSource has played, and Explosions
 * counts live MissileExplosionAudio objects spawned from the prefab made by Explosion.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;

public class EffectsTests : World
{
    internal static MusicManager Music(GameObject on)
    {
        MusicManager mm = on.AddComponent<MusicManager>();
        mm.musicSnapshoot1 = new AudioMixerSnapshot("Song1");
        mm.musicSnapshoot2 = new AudioMixerSnapshot("Song2");
        mm.silence = new AudioMixerSnapshot("Silence");
        mm.levelMusic = new[] { new AudioClip("a"), new AudioClip("b") };
        mm.musicSource1 = Make<AudioSource>();
        mm.musicSource2 = Make<AudioSource>();
        return mm;
    }

    static T WithSound<T>() where T : Component, new() => Make<AudioSource>().gameObject.AddComponent<T>();

    static string[] Played(Component c) => c.GetComponent<AudioSource>().played.Select(a => a.name).ToArray();

    static int Explosions => Count<MissileExplosionAudio>();

    /// <summary>
    /// Every spawned copy of this prefab plays the "blast" clip and adds one to Explosions.
    /// </summary>
    static GameObject Explosion()
    {
        GameObject boom = Host.Prefab("Boom");
        boom.AddComponent<AudioSource>();
        boom.AddComponent<MissileExplosionAudio>().missileExplosionsAudio = new[] { new AudioClip("blast") };
        return boom;
    }

    [Fact]
    public void MissileHitsItsTargetWithSoundWhileAlarmRings()
    {
        GenericLevelController lc = Make<GenericLevelController>();
        AudioSource alarm = Make<AudioSource>();
        alarm.gameObject.AddComponent<MissileAlarmPlayer>();
        RocketController rockets = Make<RocketController>();
        rockets.missilePrefabs = new[] { Host.Prefab("Missile") };
        rockets.missilePrefabs[0].AddComponent<ParticleSystem>();
        rockets.explossionPrefabs = new[] { Explosion() };
        GameObject target = new GameObject();
        // The target is 50 units away on z, reached from the origin where the shooter object sits.
        target.transform.position = new Vector3(0, 0, 50);
        Host.Step();
        lc.playMissileAlarm();
        // The missile alarm loops until it is stopped.
        Assert.True(alarm.isPlaying && alarm.loop);
        rockets.shootingWithObject(new GameObject(), RocketController.MissileKind.BIG_MISSILE, target);
        Host.Run(0.4f);
        // At 0.4 s the missile is near z = 40, so it travels about 100 units per second.
        Assert.Equal(40, Object.FindObjectOfType<ParticleSystem>().transform.position.z, 1);
        Host.Run(0.2f);
        // By 0.6 s the missile's particle object is gone and the explosion stands at the target's
        // z = 50 playing "blast".
        Assert.Null(Object.FindObjectOfType<ParticleSystem>());
        MissileExplosionAudio blast = Object.FindObjectOfType<MissileExplosionAudio>();
        Assert.Equal(50, blast.transform.position.z);
        Assert.Equal(new[] { "blast" }, Played(blast));
        lc.stopMissileAlarm();
        Assert.False(alarm.isPlaying);
    }

    [Fact]
    public void LostShipsAndDestroyAnimationsSpawnExplosions()
    {
        GameManager gm = Make<GameManager>();
        Text(new GameObject());
        F3DPool pool = Make<F3DPool>();
        RocketController rockets = Make<RocketController>();
        rockets.explossionPrefabs = new[] { Explosion() };
        // Pool slot 4 holds the explosion prefab; a pool of length 5 makes that index valid.
        pool.poolItems = new GameObject[5];
        pool.poolItems[4] = rockets.explossionPrefabs[0];
        ShipLostExplosions lost = Make<ShipLostExplosions>();
        lost.posExplosions = new[] { new GameObject().transform };
        lost.posExplosions[0].position = new Vector3(0, 7, 0);
        Host.Step();
        lost.activateExplosions();
        // The explosion appears at the configured position, y = 7.
        Assert.Equal(7, Object.FindObjectOfType<MissileExplosionAudio>().transform.position.y);
        lost.finishExplossions();
        lost.activateExplosions();
        lost.finishExplossions();
        // Two activate/finish rounds and 7 s of running leave three explosions in total.
        Host.Run(7);
        Assert.Equal(3, Explosions);
        // Game over spawns one more explosion on the next step.
        gm.setStatus(GameManager.LEVEL_STATUS.GAME_OVER);
        Host.Step();
        Assert.Equal(4, Explosions);
        DestroyShipAnimation ship = Make<DestroyShipAnimation>();
        ship.shipObject = new GameObject();
        DestroyTurretAnimation turret = Make<DestroyTurretAnimation>();
        // Destroying the ship removes its object and disabling the turret deactivates it; each
        // adds one explosion, giving 6.
        ship.destroyObject();
        turret.disableObjectAnimation();
        Host.Step();
        Assert.True(ship.shipObject == null);
        Assert.False(turret.gameObject.activeSelf);
        Assert.Equal(6, Explosions);
    }

    [Fact]
    public void MusicLightsParticlesSkyboxAndCamerasFollowTheLevel()
    {
        GenericLevelController lc = Make<GenericLevelController>();
        MusicManager mm = Music(lc.gameObject);
        lc.skyboxesMaterials = new[] { new Material("day"), new Material("nebula") };
        lc.tManager = Make<TurretManager>();
        // With initialScene set, the special-events camera is enabled and the main camera disabled
        // until startGameCamera switches them.
        lc.tManager.initialScene = true;
        Camera main = lc.tManager.mainCamera = Make<Camera>(), special = lc.tManager.specialEventsCamera = Make<Camera>();
        Light red = Make<Light>();
        red.gameObject.AddComponent<RedLight>();
        ParticleSystem smoke = Make<ParticleSystem>();
        smoke.Play();
        // The fix component stops the already playing system, which plays again after the first
        // step.
        smoke.gameObject.AddComponent<CFX_ShurikenThreadFix>();
        Assert.False(smoke.isPlaying);
        Host.Step();
        Assert.True(smoke.isPlaying);
        Assert.True(special.enabled && !main.enabled);
        lc.startGameCamera();
        Assert.True(main.enabled && !special.enabled);
        lc.setSkyBox(1);
        lc.setSkyBox(2);
        Assert.Equal("nebula", RenderSettings.skybox.name);
        // Each call switches source and snapshot: first Song1, then Song2 with the second clip on
        // the second source.
        mm.changeMusicSource();
        Assert.Equal("Song1", AudioMixerSnapshot.current.name);
        mm.changeMusicSource();
        Assert.Equal("Song2", AudioMixerSnapshot.current.name);
        Assert.Equal(new[] { "b" }, Played(mm.musicSource2));
        lc.musicOut();
        Assert.Equal("Silence", AudioMixerSnapshot.current.name);
        // The red light's intensity is above 7 at 1 s and below 3 at 1.8 s.
        Host.Run(1);
        Assert.True(red.intensity > 7);
        Host.Run(0.8f);
        Assert.True(red.intensity < 3);
    }

    [Fact]
    public void OutOfRangeIndexesChangeNothing()
    {
        GenericLevelController lc = Make<GenericLevelController>();
        lc.lCommunications = WithSound<communicationAudioController>();
        lc.lCommunications.communicationClips = new[] { new AudioClip("incoming") };
        lc.additionalAudioController = WithSound<AditionalAudioController>();
        lc.additionalAudioController.additionalAudio = new[] { new AudioClip("alarm") };
        ParticleManager particles = Make<ParticleManager>();
        particles.particleEffects = new[] { Make<ParticleSystem>(), Make<ParticleSystem>() };
        MusicManager mm = Music(lc.gameObject);
        Host.Step();
        // Index 0 plays a clip and index 1 is past the one-clip arrays, so each list gets exactly
        // one entry.
        foreach (int i in new[] { 0, 1 })
        {
            lc.playAudioClip(i);
            lc.playAdditionalAudio(i);
        }
        particles.activateParticleSystem(0, true);
        // Indexes 2 and -1 are outside the two-element array and leave both systems as they were.
        particles.activateParticleSystem(2, true);
        particles.activateParticleSystem(-1, false);
        // Index 1 selects the second clip; index 2 is out of range for both sources, so neither
        // clip changes from "b".
        mm.setMusicAudio1(1);
        mm.setMusicAudio1(2);
        mm.setMusicAudio2(2);
        Assert.Equal(new[] { "incoming" }, Played(lc.lCommunications));
        Assert.Equal(new[] { "alarm" }, Played(lc.additionalAudioController));
        Assert.Equal(new[] { true, false }, particles.particleEffects.Select(p => p.isPlaying));
        Assert.Equal("b", mm.musicSource1.clip.name);
        Assert.Equal("b", mm.musicSource2.clip.name);
    }

    /// <summary>
    /// Counts the played "small" and "huge" clips separately.
    /// </summary>
    static (int, int) SmallAndHuge(Component fx) => (Played(fx).Count(n => n == "small"), Played(fx).Count(n => n == "huge"));

    [Fact]
    public void ExplosionSoundsAreCappedPerHalfSecond()
    {
        FXExplosionPlayer fx = WithSound<FXExplosionPlayer>();
        fx.smallExplosions = new[] { new AudioClip("small") };
        fx.hugeExplosions = new[] { new AudioClip("huge") };
        Host.Step();
        for (int i = 0; i < 12; i++)
            fx.playSmallExplosion();
        for (int i = 0; i < 4; i++)
            fx.playHugeExplosions();
        // In one instant 12 small requests give 10 sounds and 4 huge requests give 3.
        Assert.Equal((10, 3), SmallAndHuge(fx));
        // After half a second each kind may play again, raising the counts to 11 and 4.
        Host.Run(0.5f);
        fx.playSmallExplosion();
        fx.playHugeExplosions();
        Assert.Equal((11, 4), SmallAndHuge(fx));
    }
}
