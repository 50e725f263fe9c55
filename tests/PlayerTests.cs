/*
 * Drives Player through held keys: each player's own walking keys and sprite flags, the area-three
 * remap, attacks on enemies and switches, dodging, a lock set from outside, health drift, homes
 * and the animator flags. Player1 starts at the origin and Player2 at x = 10. Hold adds one
 * released frame after each press. A frame is 0.02 s, and walking moves 0.04 along each pressed
 * axis per frame, as the first test shows.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
    readonly Player p1;
    readonly Player p2;

    // Built after Scene has emptied the scene.
    public PlayerTests()
    {
        p1 = Level.MakePlayer("Player1", true, Vector3.zero);
        p2 = Level.MakePlayer("Player2", false, new Vector3(10, 0, 0));
    }

    [Fact]
    public void EachPlayerWalksWithItsOwnKeysAndStopsWhenLetGo()
    {
        Hold("d,up", 50);
        Engine.Step(10);

        // 50 held frames give 2 units; the release frame and the ten idle steps add nothing.
        Near(new Vector3(2, 0, 0), p1.transform.position);
        Near(new Vector3(10, 0, 2), p2.transform.position);
        // The walk flags stay set after the keys are let go, so they record the last direction
        // rather than current motion.
        Assert.True(p1.P1Sprite.walkRight && p2.P1Sprite.walkUp);

        Hold("a,w", 25);
        // Diagonal input is not normalized: 25 frames of a and w move 1 back in x and 1 forward in
        // z.
        Near(new Vector3(1, 0, 1), p1.transform.position);
        Assert.True(p1.P1Sprite.walkUp && !p1.P1Sprite.walkLeft);
    }

    [Fact]
    public void AreaThreeOverrideTurnsEachKeyAQuarterTurn()
    {
        p1.area3ControlOverride = p2.area3ControlOverride = true;
        Hold("a,right", 50);

        // With the override, a moves Player1 toward +z instead of -x, and right moves Player2
        // toward -z instead of +x.
        Near(new Vector3(0, 0, 2), p1.transform.position);
        Near(new Vector3(10, 0, -2), p2.transform.position);

        // Right sets the s flag, so Player2 faces down as Player1 does on d.
        Enemy1 enemy = Level.MakeEnemy("Enemy", new Vector3(10.5f, 0, -2), false);
        Hold("right", 1);
        Hold("[6]", 1);
        // One frame of [6] takes 120 from the enemy's 100.
        Assert.Equal(-20, enemy.health);
    }

    [Fact]
    public void AttackHurtsAnEnemyOnTheFacedSideAndHitsASwitchAnyWay()
    {
        Enemy1 enemy = Level.MakeEnemy("Enemy", new Vector3(0.5f, 0, 0), false);
        gateController gate = Level.MakeGate("Gate", new Vector3(0, 0, 5));
        Level.MakeSwitch(new Vector3(10, 0, 0.5f), gate.gameObject);

        Hold("w", 1);
        Hold("t", 1);
        // Facing up after w, the attack leaves the enemy at x = 0.5 untouched; after s it lands.
        Assert.Equal(100, enemy.health);

        Hold("s", 1);
        Hold("t", 2);
        // Two held frames of t take 240, twice what one [6] frame took in the override test.
        Assert.Equal(-140, enemy.health);

        Hold("left", 1);
        Hold("[6]", 1);
        // The switch lies in +z of Player2, yet the attack made facing left still reaches it.
        Assert.Contains("Switch Got Hit", Output);
    }

    [Fact]
    public void AttackBeforeAnyContactHitsNothingAndTheFrameGoesOn()
    {
        Hold("t", 30);

        Assert.DoesNotContain("Exception", Output);
        // 31 frames are 0.62 s, one health tick, so 99 shows the frames kept running after the
        // attack.
        Assert.Equal(99, p1.health);
    }

    [Fact]
    public void AttackNeedsThePlayersApart()
    {
        Enemy1 enemy = Level.MakeEnemy("Enemy", new Vector3(0.5f, 0, 0), false);
        p1.fallApart = false;

        Hold("s", 1);
        Hold("t", 1);

        // With fallApart off, the attack made facing down, which hit in the test above, does
        // nothing.
        Assert.Equal(100, enemy.health);
    }

    [Fact]
    public void DodgeDoublesSpeedLocksKeysTakesNoDamageAndEndsStopped()
    {
        p1.healthDropSpeed = 1000;
        Input.SetKey("d", true);
        Engine.Step(10);
        Input.SetKey("y", true);
        Engine.Step(1);
        float start = p1.transform.position.x;

        Input.SetKey("w", true);
        Input.SetKey("d", false);
        Engine.Step(10);
        p1.DamageHeal(-50);

        // 0.8 over ten frames is 0.08 a frame, twice the walk; the keys stay as they were when the
        // dodge began, so w adds no z and releasing d doesn't stop it.
        Assert.Equal(start + 0.8f, p1.transform.position.x, 3);
        Assert.Equal(0, p1.transform.position.z, 3);
        Assert.Equal(100, p1.health);

        Input.SetKey("w", false);
        Engine.Step(40);
        float end = p1.transform.position.x;
        Engine.Step(10);
        // Once the dodge has run out the player stands still, since d was let go during it and
        // never pressed again.
        Assert.Equal(end, p1.transform.position.x);
        Assert.False(p1.P1Sprite.dodge);
    }

    [Fact]
    public void ALockSetFromElsewhereStopsTheWalkAndMissesNoRelease()
    {
        Input.SetKey("d", true);
        Engine.Step(10);
        p1.playerCantControl = true;
        Engine.Step(10);
        Input.SetKey("d", false);
        Engine.Step(1);
        p1.playerCantControl = false;
        Engine.Step(10);

        // Only the first ten frames move, 10 × 0.04 = 0.4; the release made during the lock still
        // takes effect, so walking doesn't resume.
        Near(new Vector3(0.4f, 0, 0), p1.transform.position);
    }

    [Fact]
    public void HealthRisesTogetherUpTo100AndFallsApart()
    {
        p1.fallApart = false;
        p1.health = 98;
        Engine.Step(100);

        Assert.Equal(100, p1.health);
        Assert.True(!p1.healIcons[3].activeSelf && p1.healIcons[4].activeSelf);

        // A tick each 0.5 s and a little more: four in these 2 s.
        p1.fallApart = true;
        Engine.Step(100);

        Assert.Equal(96, p1.health);
        // The bar fills health / 100, so 96 gives 0.96.
        Assert.Equal(0.96f, p1.healthBar[0].fillAmount, 3);
        Assert.True(p1.healIcons[3].activeSelf && !p1.healIcons[6].activeSelf);
    }

    [Theory]
    [InlineData(true, 90)]
    [InlineData(false, 93)]
    public void ANoHealHomeHoldsHealth(bool doesntHeal, float expected)
    {
        Level.MakeCircle("Home", Vector3.zero, true).doesntHeal = doesntHeal;
        p1.health = 90;

        Engine.Step(100);

        // Inside a home health doesn't fall; with doesntHeal it also doesn't rise, while an
        // ordinary home adds 3 over these 100 frames.
        Assert.Equal(expected, p1.health);
    }

    [Fact]
    public void SpriteFunctionsSetsTheAnimatorAttackOverDodgeOverWalk()
    {
        Animator animator = p1.P1Sprite.GetComponent<Animator>();
        Engine.Step(1);
        p1.P1Sprite.walkLeft = p1.P1Sprite.walkUp = true;
        Engine.Step(1);

        // Of two walk flags set at once only WalkLeft reaches the animator, and Close stays off
        // while the players are apart.
        Assert.True(animator.GetBool("WalkLeft") && !animator.GetBool("WalkUp") && !animator.GetBool("Close"));

        p1.P1Sprite.dodge = p1.P1Sprite.atk = true;
        Engine.Step(1);
        Assert.True(animator.GetBool("AtkLeft") && !animator.GetBool("DodLeft"));

        p1.P1Sprite.atk = false;
        p1.fallApart = false;
        Engine.Step(1);
        // With atk cleared the dodge shows, and fallApart off turns Close on.
        Assert.True(animator.GetBool("DodLeft") && animator.GetBool("Close"));
    }
}
