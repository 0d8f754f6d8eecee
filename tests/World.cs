/*
 * Base for tests: the constructor resets Host so each test starts fresh, and the static helpers
 * put components on new game objects and build ready-wired fixtures for the gun, rockets and
 * particles.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The stand-in engine is one global world, so tests run one at a time, each from a fresh world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World
{
    protected World() => Host.Reset();

    /// <summary>
    /// The object's name defaults to the component's type name.
    /// </summary>
    protected static T Make<T>(string name = null) where T : Component, new() => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

    protected static int Count<T>() where T : Component => Object.FindObjectsOfType<T>().Length;

    /// <summary>
    /// Example: true, false, true gives "101".
    /// </summary>
    protected static string Bits(IEnumerable<bool> bits) => string.Concat(bits.Select(b => b ? 1 : 0));

    /// <summary>
    /// The TextMesh goes on first, so the TextManager shares that object with it.
    /// </summary>
    protected static TextManager Text(GameObject g) => g.AddComponent<TextMesh>().gameObject.AddComponent<TextManager>();

    protected static SpawnPointController Gun()
    {
        SpawnPointController gun = Make<SpawnPointController>();
        // The laser prefab gets a Rigidbody and a LaserBeam.
        gun.laserBeam = Host.Prefab("Laser").AddComponent<Rigidbody>().gameObject;
        gun.laserBeam.AddComponent<LaserBeam>();
        return gun;
    }

    // Effects are marked with a Light so that they can be counted.
    protected static GameObject Boom() => Host.Prefab("Boom").AddComponent<Light>().gameObject;

    protected static RocketController Rockets()
    {
        F3DPool pool = Make<F3DPool>();
        // The pool holds five marked effects, apart from the explosion prefab below.
        pool.poolItems = new[] { Boom(), Boom(), Boom(), Boom(), Boom() };
        RocketController rockets = pool.gameObject.AddComponent<RocketController>();
        rockets.missilePrefabs = new[] { Host.Prefab("Missile") };
        rockets.explossionPrefabs = new[] { Boom() };
        return rockets;
    }

    protected static ParticleManager Particles(int n)
    {
        ParticleManager p = Make<ParticleManager>();
        // An n of zero gives an empty array.
        p.particleEffects = Enumerable.Range(0, n).Select(i => Make<ParticleSystem>()).ToArray();
        return p;
    }
}
