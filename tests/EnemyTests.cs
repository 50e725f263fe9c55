/*
 * Checks the enemy scripts on a two-player scene: chasing the nearer player, contact damage, a
 * staged death, and a spawn wave that fills its slots when a player walks in and toggles a gate
 * once cleared. The constructor puts Player1 at x = -3 and Player2 at x = 3. Each test adds
 * enemies, gates or waves through Level, advances frames with Engine.Step and reads positions,
 * health and printed lines.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : Scene
{
    readonly Player p1;
    readonly Player p2;

    // Built after Scene has emptied the scene.
    public EnemyTests()
    {
        p1 = Level.MakePlayer("Player1", true, new Vector3(-3, 0, 0));
        p2 = Level.MakePlayer("Player2", false, new Vector3(3, 0, 0));
    }

    [Fact]
    public void EnemyChasesTheNearerPlayerAndHurtsOnContact()
    {
        p1.healthDropSpeed = p2.healthDropSpeed = 1000;
        Enemy1 tie = Level.MakeEnemy("Tie", new Vector3(0, 0, 8), true);
        Enemy1 near = Level.MakeEnemy("Near", new Vector3(2, 0, -8), true);
        Level.MakeEnemy("Biter", new Vector3(-3, 0, 0.5f), false).damage = 0.5f;

        // Contact begins in the first step; the ten after it hurt.
        Engine.Step(11);

        // Tie is equally far from both players and heads to negative x, so a tie goes to Player1;
        // Near is closer to Player2 at x = 3 and moves past x = 2.
        Assert.True(tie.transform.position.x < 0);
        Assert.True(near.transform.position.x > 2);
        // Only the Biter sits against a player: ten hurting steps at 0.5 each take Player1 from
        // 100 to 95, and Player2 stays untouched.
        Assert.Equal(95, p1.health, 3);
        Assert.Equal(100, p2.health);
    }

    [Fact]
    public void EnemyDiesAtZeroAndGoesInStages()
    {
        Enemy1 enemy = Level.MakeEnemy("Enemy", new Vector3(0, 0, -8), true);
        Engine.Step(1);

        enemy.DamageHeal(-100);
        // Death strips the agent and the collider within the DamageHeal call itself, before any
        // frame runs.
        Assert.False(enemy.GetComponent<NavMeshAgent>());
        Assert.False(enemy.GetComponent<BoxCollider>());
        Assert.Contains("Enemy effect: start", Output);

        // The stages are read by frame count: EnemySprite is still found 20 frames after death and
        // gone by 30, and the enemy itself outlives 220 frames but not 240.
        Engine.Step(20);
        Assert.NotNull(GameObject.Find("EnemySprite"));
        Engine.Step(10);
        Assert.Null(GameObject.Find("EnemySprite"));
        Engine.Step(190);
        Assert.True(enemy);
        Engine.Step(20);
        Assert.False(enemy);
    }

    [Fact]
    public void WaveSpawnsSlotBySlotAndTogglesOnceWhenCleared()
    {
        gateController gate = Level.MakeGate("Gate", new Vector3(0, 0, 9));
        enemySpawnTrigger wave = Level.MakeWave(new Vector3(0, 0, 5), new[] { 1, 2, 0, 3, 1 }, gate.gameObject);

        Engine.Step(5);
        Assert.Empty(wave.enemiesToKill);

        p1.transform.position = new Vector3(0, 0, 5);
        Engine.Step(1);
        // Of the five slot codes only the 1s and the 2 yield an enemy, in slot order; the
        // stationary one has no agent.
        Assert.Equal(new[] { "MobileEnemy(Clone)", "StationaryEnemy(Clone)", "MobileEnemy(Clone)" }, wave.enemiesToKill.ConvertAll(e => e.name));
        Near(new Vector3(-2, 0, 3), wave.enemiesToKill[1].transform.position);
        Assert.False(wave.enemiesToKill[1].GetComponent<Enemy1>().agent);

        // Leaving and coming back spawns nothing more, so a wave fills only once.
        p1.transform.position = Vector3.zero;
        Engine.Step(1);
        p1.transform.position = new Vector3(0, 0, 5);
        Engine.Step(1);
        Assert.Equal(3, wave.enemiesToKill.Count);

        wave.enemiesToKill.ForEach(e => e.GetComponent<Enemy1>().DamageHeal(-100));
        // The dying enemies stay listed past 200 frames, so the gate is still shut; by 300 the
        // list is empty and the gate open, and another 100 frames leave it at 90.
        Engine.Step(200);
        Assert.Equal(0, Angle(gate));
        Engine.Step(100);
        Assert.Empty(wave.enemiesToKill);
        Assert.Equal(90, Angle(gate), 2);
        Engine.Step(100);
        Assert.Equal(90, Angle(gate), 2);
    }
}
