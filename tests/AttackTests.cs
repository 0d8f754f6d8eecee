/*
 * Tests how enemy squads are sent at ally ships and how hits add time, building each object in
 * code and advancing frames through Host. Squads are found by their SingleEnemyController and
 * compared by position. The level test drives GenericLevelController with a GameManager and a
 * ManualLevelAttacker on its object; the other tests call GameManager and EnemyCreator directly.
 */
using System.Linq;
using UnityEngine;

public class AttackTests : World
{
    /// <summary>
    /// Ship i sits at x = 100 * i + 100, so ship 0 is at (100, 0, 0) and ship 1 at (200, 0, 0),
    /// apart from each other and from Vector3.up, where the manual squad goes.
    /// </summary>
    static Vector3 Ship(int i) => new Vector3(i * 100 + 100, 0, 0);

    static Vector3[] Squads() => Object.FindObjectsOfType<SingleEnemyController>().Select(s => s.transform.position).ToArray();

    static EnemyCreator Creator(params bool[] active)
    {
        EnemyCreator creator = Make<EnemyCreator>();
        creator.enemyAttackers = new[] { Host.Prefab("Squad").AddComponent<SingleEnemyController>().gameObject };
        creator.allyShipsAttacked = active.Select((a, i) => new GameObject { transform = { position = Ship(i) } }).ToArray();
        creator.allyShipActive = active;
        return creator;
    }

    [Fact]
    public void SquadsComeAtActiveShipsUpToCapAndManualWherePlaced()
    {
        GenericLevelController level = Make<GenericLevelController>();
        level.gManager = level.gameObject.AddComponent<GameManager>();
        ManualLevelAttacker manual = level.manualAttacker = level.gameObject.AddComponent<ManualLevelAttacker>();
        manual.enemyCreator = Creator(true, false);
        manual.attackPositions = new[] { Vector3.up };
        manual.attackRotations = new[] { Vector3.zero };
        manual.attackerIndex = new[] { 0 };
        Host.Step();
        level.setAmountOfAttackers(3);
        level.setGMUnderAttack();
        Host.Run(10);
        // Ship 1 is off (Creator(true, false)), so all three squads, the number set by
        // setAmountOfAttackers(3), go to ship 0.
        Assert.Equal(new[] { Ship(0), Ship(0), Ship(0) }, Squads());
        level.setGMIdle();
        foreach (SingleEnemyController squad in Object.FindObjectsOfType<SingleEnemyController>())
            squad.hunterDead();
        level.disableAttackOnShip(0);
        level.enableAttackOnShip(1);
        level.manualAttack(0);
        Host.Step();
        Assert.Equal(new[] { Vector3.up }, Squads());
        level.setGMUnderAttack();
        Host.Run(10);
        // The manual squad counts toward the cap of three, so only two more come, both to ship 1,
        // now the only ship enabled.
        Assert.Equal(new[] { Vector3.up, Ship(1), Ship(1) }, Squads());
    }

    [Fact]
    public void KillAddsFullOrTurretBonusUpToMax()
    {
        GameManager gm = Make<GameManager>();
        gm.hunterHitNotification(true);
        gm.hunterHitNotification(false);
        Assert.Equal(35.5f, gm.timeLeft);
        gm.setTimeLeft(58);
        gm.hunterHitNotification(true);
        // From 58, a hit with true would pass 60, so the result is held at 60.
        Assert.Equal(60f, gm.timeLeft);
    }

    [Fact]
    public void CreatorSkipsInactiveShipRefusesBadManualIndex()
    {
        EnemyCreator creator = Creator(false, true);
        Make<GameManager>();
        for (int i = 0; i < 20; i++)
            creator.createEnemy();
        creator.manualAttack(Vector3.zero, Vector3.zero, 1);
        creator.manualAttack(Vector3.zero, Vector3.zero, -1);
        Host.Step();
        Vector3[] squads = Squads();
        Assert.InRange(squads.Length, 1, 19);
        // No squad stands at Vector3.zero, so neither manual attack, with index 1 or -1 beside the
        // only attacker at 0, made one, and none went to the inactive ship 0.
        Assert.All(squads, at => Assert.Equal(Ship(1), at));
    }
}
