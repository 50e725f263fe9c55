/*
 * Runs the world scripts one at a time on small scenes built with Level: camera following, the
 * intro panels, LogoCircle's movement and homes, a crate pushed off a wall, gates with their
 * switches, exits, pressure plates, projectiles and levers. A gate is judged by its hinge's y
 * angle. Swing reads that angle after 55 frames, which cover a whole swing, so tests chain Swing
 * calls to check open and shut in turn.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
    // Toggles the gate as a switch would and gives the hinge's angle once the swing is over.
    static float Swing(gateController gate, GameObject switcher)
    {
        gate.Toggle(switcher);
        Engine.Step(55);
        return Angle(gate);
    }

    [Fact]
    public void CameraClosesATenthOfTheGapEachStep()
    {
        GameObject target = Level.Make("Target", Vector3.zero);
        CameraFollow follow = Level.Make("Camera", new Vector3(0, 10, -6)).AddComponent<CameraFollow>();
        follow.target = target.transform;
        Engine.Step(1);

        target.transform.position = new Vector3(10, 0, 0);
        Engine.Step(2);

        // The first step closes 1 of the 10 gap and the second 0.9 of the remaining 9, giving x =
        // 1.9, with y and z left at 10 and -6.
        Near(new Vector3(1.9f, 10, -6), follow.transform.position);
    }

    [Fact]
    public void IntroSlidesThePanelsOffOnceThePlayersMeetAndEnds()
    {
        GameObject p1 = Level.Make("Player1", Vector3.zero), p2 = Level.Make("Player2", new Vector3(5, 0, 0));
        FirstScene intro = Level.MakeIntro(p1, p2);
        Engine.Step(10);
        Near(new Vector3(-300, 0, 0), intro.LUI.position);

        p2.transform.position = new Vector3(4, 0, 0);
        Engine.Step(1);
        // Bringing the players within 4 of each other starts both panels sliding at 40 a frame.
        Near(new Vector3(-340, 0, 0), intro.LUI.position);
        Near(new Vector3(340, 0, 0), intro.RUI.position);

        p2.transform.position = new Vector3(5, 0, 0);
        // Parting again doesn't stop the slide: the intro outlives 196 frames after the meeting,
        // is gone by 206, and LUI has stopped at -1300.
        Engine.Step(195);
        Assert.True(intro);
        Engine.Step(10);
        Assert.False(intro);
        Near(new Vector3(-1300, 0, 0), intro.LUI.position);
    }

    [Fact]
    public void MovingCircleSitsMidwayScaledAndFadedByDistance()
    {
        GameObject p1 = Level.Make("Player1", new Vector3(-1, 0, 0)), p2 = Level.Make("Player2", new Vector3(1, 0, 2));
        LogoCircle circle = Level.MakeCircle("Circle", Vector3.zero, false);
        SpriteRenderer sprite = circle.gameObject.AddComponent<SpriteRenderer>();
        circle.p1 = p1;
        circle.p2 = p2;
        p2.transform.position = new Vector3(1, 0, 0);
        Engine.Step(1);

        Near(Vector3.zero, circle.transform.position);
        Near(Vector3.one * 0.7f, circle.transform.localScale);
        // At a distance of 2 the circle's scale is 0.7 and its alpha 2.69 / 4; at 8 apart, below,
        // the alpha has reached 0.
        Assert.Equal(2.69f / 4, sprite.color.a, 3);

        p2.transform.position = new Vector3(9, 0, 0);
        Engine.Step(1);
        Near(new Vector3(4, 0, 0), circle.transform.position);
        Assert.Equal(0, sprite.color.a);
    }

    [Fact]
    public void HomeSetsThePlayerFlagsOnEntryAndUndoesThemOnExit()
    {
        Player player = Level.MakePlayer("Player1", true, new Vector3(-5, 0, 0));
        LogoCircle home = Level.MakeCircle("Home", Vector3.zero, true);
        home.CameraFollows = home.doesntHeal = true;
        Level.MakeCircle("Ordinary", new Vector3(5, 0, 0), true);

        player.transform.position = Vector3.zero;
        Engine.Step(1);
        Assert.True(player.isAtStaticHome && player.CameraHomeMove && player.notHealing && !player.fallApart);

        player.transform.position = new Vector3(-5, 0, 0);
        Engine.Step(1);
        // Leaving the doesntHeal home clears the other flags but leaves notHealing set.
        Assert.True(!player.isAtStaticHome && !player.CameraHomeMove && player.notHealing && player.fallApart);

        player.transform.position = new Vector3(5, 0, 0);
        Engine.Step(1);
        Assert.True(player.isAtStaticHome && !player.CameraHomeMove && !player.fallApart);
        player.transform.position = new Vector3(-5, 0, 0);
        Engine.Step(1);
        // notHealing clears on leaving the ordinary circle, whose doesntHeal is off.
        Assert.False(player.notHealing);
    }

    [Fact]
    public void PushedCrateStopsWhenItsContactEnds()
    {
        GameObject crate = Level.MakeCrate(Vector3.zero);
        Level.Make("Wall", Vector3.zero).AddComponent<BoxCollider>();
        crate.GetComponent<Rigidbody>().velocity = new Vector3(1, 0, 0);

        Engine.Step(25);
        Assert.Equal(new Vector3(1, 0, 0), crate.GetComponent<Rigidbody>().velocity);
        Engine.Step(50);

        Assert.Equal(Vector3.zero, crate.GetComponent<Rigidbody>().velocity);
        // At 0.02 a frame, x near 1 means the crate stopped about 50 frames in, once its contact
        // with the wall ended.
        Assert.Equal(1, crate.transform.position.x, 1);
    }

    [Fact]
    public void GateSwingsOverTimeToOpenAndBack()
    {
        gateController gate = Level.MakeGate("Gate", Vector3.zero);
        Engine.Step(1);

        // A quarter of timeToOpen in, the eased swing is still well short of a quarter turn.
        gate.Toggle(null);
        Engine.Step(12);
        Assert.InRange(Angle(gate), 10, 15);

        // Toggled there, it turns back from where it stands.
        gate.Toggle(null);
        Engine.Step(1);
        Assert.InRange(Angle(gate), 10, 15);
        Engine.Step(12);
        Assert.Equal(0, Angle(gate), 2);

        // From shut, each 55-frame Swing completes a full turn to 90 and then back to 0.
        Assert.Equal(90, Swing(gate, null), 2);
        Assert.Equal(0, Swing(gate, null), 2);
    }

    [Fact]
    public void ReversedGateSwingsTheOtherWayAndStartOpenStartsOpen()
    {
        gateController reversed = Level.MakeGate("Reversed", Vector3.zero), open = Level.MakeGate("Open", Vector3.one);
        reversed.reverseOpening = true;
        open.startOpen = true;
        Engine.Step(1);
        Assert.Equal(90, Angle(open), 2);

        // A reversed gate opens the other way, to -90, read as 270.
        Assert.Equal(270, Swing(reversed, null), 2);
    }

    [Fact]
    public void MultiInputGateMovesOnlyWhenEverySwitchIsOnAndAgainWhenOneGoesOff()
    {
        gateController gate = Level.MakeGate("Gate", Vector3.zero);
        GameObject a = Level.Make("A", Vector3.one), b = Level.Make("B", Vector3.one);
        gate.requireMultipleInputs = true;
        gate.switchesRequired.AddRange(new[] { a, b });
        gate.switchActivation.AddRange(new[] { false, false });
        Engine.Step(1);

        // Only A on leaves the gate shut, both on open it, and A going off again shuts it.
        Assert.Equal(0, Swing(gate, a), 2);
        Assert.Equal(90, Swing(gate, b), 2);
        Assert.Equal(0, Swing(gate, a), 2);
    }

    [Fact]
    public void ExitsLoadTheirSceneForAPlayerOnly()
    {
        Level.MakeExits(Vector3.zero, new Vector3(10, 0, 0), "Area2");
        GameObject crate = Level.MakeCrate(Vector3.zero);
        Engine.Step(1);
        crate.transform.position = new Vector3(10, 0, 0);
        Engine.Step(1);
        // The crate crossing the far exit loads nothing.
        Assert.Null(Engine.LoadedScene);

        Player player = Level.MakePlayer("Player1", true, new Vector3(10, 0, 0));
        Engine.Step(1);
        Assert.Equal("Area2", Engine.LoadedScene);

        player.transform.position = Vector3.zero;
        Engine.Step(1);
        // The exit at the origin loads Area4, while Area2 belongs to the one at x = 10.
        Assert.Equal("Area4", Engine.LoadedScene);
    }

    [Fact]
    public void PlateTogglesOnFirstOnAndLastOffOfPlayersAndCrates()
    {
        gateController gate = Level.MakeGate("Gate", new Vector3(0, 0, 9));
        pressurePlateController plate = Level.MakePlate(Vector3.zero, gate.gameObject);
        Level.MakeEnemy("Enemy", Vector3.zero, false);
        GameObject crate = Level.MakeCrate(new Vector3(5, 0, 0));
        Player player = Level.MakePlayer("Player1", true, new Vector3(-5, 0, 0));
        Engine.Step(60);
        // The enemy on the plate from the start doesn't press it, so the gate stays shut.
        Assert.Equal(0, Angle(gate), 2);

        crate.transform.position = Vector3.zero;
        Engine.Step(60);
        Assert.Equal(90, Angle(gate), 2);
        Assert.Equal(plate.downPosition, plate.plate.transform.localPosition);

        player.transform.position = Vector3.zero;
        Engine.Step(60);
        crate.transform.position = new Vector3(5, 0, 0);
        Engine.Step(60);
        // The player arrived before the crate left, so the plate stayed pressed and the gate
        // didn't toggle.
        Assert.Equal(90, Angle(gate), 2);

        player.transform.position = new Vector3(-5, 0, 0);
        Engine.Step(60);
        Assert.Equal(0, Angle(gate), 2);
        Assert.Equal(plate.upPosition, plate.plate.transform.localPosition);
    }

    [Fact]
    public void ProjectileFliesForwardHurtsAPlayerAndExpires()
    {
        GameObject prefab = Level.MakeProjectile();
        prefab.GetComponent<projectileProperties>().speed = -8;
        Player player = Level.MakePlayer("Player1", true, new Vector3(3, 0, 0));
        player.healthDropSpeed = 1000;
        GameObject hit = Object.Instantiate(prefab, Vector3.zero, Quaternion.Euler(0, 90, 0));
        GameObject miss = Object.Instantiate(prefab, Vector3.zero, Quaternion.Euler(0, 270, 0));

        Engine.Step(5);
        // Five frames at 8 a second carry it 0.8 along +x toward the player.
        Near(new Vector3(0.8f, 0, 0), hit.transform.position);
        Engine.Step(20);
        Assert.False(hit);
        // It reaches the player at x = 3 within 25 frames, is destroyed, and costs 10 health.
        Assert.Equal(90, player.health);

        Engine.Step(20);
        Assert.True(miss);
        Engine.Step(10);
        // The shot that misses outlives 45 frames but not 55.
        Assert.False(miss);
    }

    [Fact]
    public void SwitchTogglesOnceAndTiltsUntilToggledBack()
    {
        gateController gate = Level.MakeGate("Gate", new Vector3(0, 0, 9));
        switchController lever = Level.MakeSwitch(Vector3.zero, gate.gameObject);
        Engine.Step(1);

        lever.Damage(40);
        lever.Damage(40);
        Engine.Step(55);
        Assert.Equal(90, Angle(gate), 2);
        // Two hits in a row toggle the gate only once, and the lever rests tilted at 336 degrees
        // on z.
        Assert.Equal(336, lever.transform.rotation.eulerAngles.z, 2);

        lever.Toggle();
        lever.Damage(40);
        Engine.Step(55);
        // After Toggle, one more hit swings the gate back.
        Assert.Equal(0, Angle(gate), 2);
    }
}
