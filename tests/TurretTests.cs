/*
 * Checks turrentController with the turret at the origin and both players 10 away on x: picking a
 * target among players in range, turning and firing, firing on a timer in constant-fire mode, and
 * dying from damage. Shots are counted by the "Shooty!" lines it prints.
 */
using UnityEngine;
using Xunit;

public class TurretTests : Scene
{
    readonly turrentController turret;
    readonly Player p1;
    readonly Player p2;

    // Built after Scene has emptied the scene.
    public TurretTests()
    {
        turret = Level.MakeTurret(Vector3.zero);
        p1 = Level.MakePlayer("Player1", true, new Vector3(-10, 0, 0));
        p2 = Level.MakePlayer("Player2", false, new Vector3(10, 0, 0));
    }

    [Fact]
    public void NewestPlayerInRangeIsTheTargetAndTheEarliestLeftTakesOver()
    {
        turret.tracking = false;
        turret.atkAnimTime = 1000;
        p1.transform.position = new Vector3(0, 0, 3);
        Engine.Step(1);
        Assert.Equal(p1.gameObject, turret.currentTarget);

        p2.transform.position = new Vector3(0, 0, -3);
        Engine.Step(1);
        GameObject third = Level.Make("Third", new Vector3(3, 0, 0), null, "Player");
        // A bare object tagged Player with a collider and a rigidbody is enough to be taken as a
        // target.
        third.AddComponent<BoxCollider>();
        third.AddComponent<Rigidbody>();
        Engine.Step(1);
        Assert.Equal(third, turret.currentTarget);

        third.transform.position = new Vector3(10, 0, 10);
        Engine.Step(1);
        // With the newest gone, Player1, the earliest still in range, takes over ahead of Player2.
        Assert.Equal(p1.gameObject, turret.currentTarget);

        p2.transform.position = new Vector3(10, 0, 0);
        p1.transform.position = new Vector3(-10, 0, 0);
        Engine.Step(1);
        // At 10 away neither player is in range, so the target clears.
        Assert.Null(turret.currentTarget);
    }

    [Fact]
    public void TurretTurnsToItsTargetChargesFiresAndCoolsDown()
    {
        turret.trackingSpeed = 90;
        p1.transform.position = new Vector3(4, 0, 0);

        Engine.Step(12);
        Assert.Equal(1, Printed("Shooty!"));
        Engine.Step(13);
        // At 90 degrees a second and 0.02 s a frame, 25 frames turn it 45 degrees toward Player1
        // on +x, which lies at 90.
        Assert.InRange(turret.transform.rotation.eulerAngles.y, 40, 50);
        Engine.Step(25);
        Assert.Equal(1, Printed("Shooty!"));
        Assert.Equal(90, turret.transform.rotation.eulerAngles.y, 2);

        Engine.Step(10);
        // The second shot comes between frames 50 and 60, after the cooldown from the first.
        Assert.Equal(2, Printed("Shooty!"));
    }

    [Fact]
    public void ConstantFireShootsWithNoTargetAfterItsInitialDelay()
    {
        turret.constantFire = true;
        turret.initialFireDelay = 1;

        Engine.Step(15);
        Assert.Equal(0, Printed("Shooty!"));
        Engine.Step(15);
        // No player is in range, yet the first shot comes between frames 15 and 30.
        Assert.Equal(1, Printed("Shooty!"));
    }

    [Fact]
    public void DamageDownToZeroDestroysTheTurret()
    {
        turret.Damage(2);
        Engine.Step(1);
        Assert.True(turret);

        turret.Damage(1);
        Engine.Step(1);
        // Two points leave it standing and a third destroys it, so it holds more than two and no
        // more than three.
        Assert.False(turret);
    }
}
