/*
 * Builds a complete level from code and keeps handles to the parts whose state gets printed. The
 * constructor places every object through the static builders and then wires them together. The
 * players feed the moving logo circle, and the camera follows that circle. The switch and the
 * pressure plate each point at one gate, and the wave points at the third. Each builder makes an
 * object with Make, adds the colliders, bodies and scripts it needs and fills the script fields,
 * so a builder can also be called on its own. After frames have run, Status reads the kept handles
 * and joins what it finds into one line.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Experimental.VFX;
using UnityEngine.UI;

/// <summary>
/// Lays out one level in code, as a scene would: objects, components and the fields the scripts
/// need. x runs right and z up the screen. The builders serve the tests too.
/// </summary>
public class Level
{
    /// <summary>
    /// Status uses every one of these handles; all but enemy and intro must be non-null when it
    /// runs, since only those two are tested before use.
    /// </summary>
    public Player p1, p2;
    public Enemy1 enemy;
    public enemySpawnTrigger wave;
    public gateController[] gates;
    public turrentController turret;
    public GameObject crate;
    public CameraFollow cameraFollow;
    public LogoCircle circle;
    public FirstScene intro;

    public Level()
    {
        cameraFollow = Make("Camera", new Vector3(0, 10, -6)).AddComponent<CameraFollow>();
        // The camera is each player's look target, so the sprite's target is the camera rather
        // than the player's own transform.
        p1 = MakePlayer("Player1", true, new Vector3(-4, 0, 0), cameraFollow.transform);
        p2 = MakePlayer("Player2", false, new Vector3(4, 0, 0), cameraFollow.transform);
        circle = MakeCircle("LogoCircle", Vector3.zero, false);
        circle.p1 = p1.gameObject;
        circle.p2 = p2.gameObject;
        // Status reads this renderer's alpha, and MakeCircle adds no renderer of its own.
        circle.gameObject.AddComponent<SpriteRenderer>();
        // The camera follows the moving circle, not either player.
        cameraFollow.target = circle.transform;
        // The home circle is stationary, so MakeCircle gives it a trigger sphere of radius 1; no
        // handle to it is kept.
        MakeCircle("Home", Vector3.zero, true).CameraFollows = true;
        intro = MakeIntro(p1.gameObject, p2.gameObject);

        enemy = MakeEnemy("Enemy", new Vector3(0, 0, -7), true);
        // Order matters below: gates[0] goes to the switch, gates[1] to the pressure plate and
        // gates[2] to the wave, and Status prints the hinge angles in this order.
        gates = new[] { MakeGate("Gate1", new Vector3(-6, 0, 3)), MakeGate("Gate2", new Vector3(6, 0, 3)), MakeGate("Gate3", new Vector3(-9, 0, -5)) };
        MakeSwitch(new Vector3(-6, 0, 0), gates[0].gameObject);
        MakePlate(new Vector3(6, 0, 0), gates[1].gameObject);
        crate = MakeCrate(new Vector3(8, 0, -3));
        // The chute is a plain box collider placed at the crate's starting point, and no handle to
        // it is kept.
        Make("CrateChute", new Vector3(8, 0, -3)).AddComponent<BoxCollider>();
        // A velocity of -1 on x moves the crate from x 8 toward x 0 at one unit per second; Status
        // prints its x.
        crate.GetComponent<Rigidbody>().velocity = new Vector3(-1, 0, 0);
        turret = MakeTurret(new Vector3(0, 0, 9));
        // A 180 degree turn about y points the turret's forward to -z, toward the players, who
        // start at z 0 while the turret stands at z 9.
        turret.transform.rotation = Quaternion.Euler(0, 180, 0);
        // The five slots become enemiesToSpawn, one entry per spawner that MakeWave places;
        // gates[2] is the object the wave triggers.
        wave = MakeWave(new Vector3(-6, 0, -5), new[] { 1, 2, 0, 0, 0 }, gates[2].gameObject);
        MakeExits(new Vector3(-6, 0, 6), new Vector3(6, 0, 6), "Area2");
    }

    /// <summary>
    /// Every builder goes through here. Position is in world space, so a child made with its
    /// parent's position sits on the parent's origin.
    /// </summary>
    public static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.position = position;
        return g;
    }

    public static Player MakePlayer(string name, bool player1, Vector3 position, Transform lookTarget = null)
    {
        // Tagged Player; the Rigidbody and BoxCollider let it take part in contacts.
        GameObject g = Make(name, position, null, "Player");
        g.AddComponent<Rigidbody>();
        g.AddComponent<BoxCollider>();
        Player player = g.AddComponent<Player>();
        player.player1 = player1;
        player.moveSpeed = 2;
        player.healthDropSpeed = 0.5f;
        player.fallApart = true;
        // The sprite is a child that holds both the Animator and SpriteFunctions. Status finds the
        // Animator through P1Sprite, so the two must stay on the same object.
        GameObject sprite = Make(name + "Sprite", position, g.transform);
        sprite.AddComponent<Animator>();
        player.P1Sprite = sprite.AddComponent<SpriteFunctions>();
        player.P1Sprite.target = lookTarget ?? g.transform;
        // Two images, the bar and then its back, both children at the player's position.
        player.healthBar = new[] { Make("HealthBar", position, g.transform).AddComponent<Image>(), Make("HealthBarBack", position, g.transform).AddComponent<Image>() };
        // Seven icons, HealIcon0 to HealIcon6, all children of the player.
        player.healIcons = Enumerable.Range(0, 7).Select(i => Make("HealIcon" + i, position, g.transform)).ToArray();
        player.visualEffect = g.AddComponent<VisualEffect>();
        return player;
    }

    public static LogoCircle MakeCircle(string name, Vector3 position, bool stationary)
    {
        GameObject g = Make(name, position);
        LogoCircle circle = g.AddComponent<LogoCircle>();
        circle.IsStationary = stationary;
        // Only a stationary circle gets a collider, a trigger sphere of radius 1; a moving one has
        // none.
        if (stationary)
        {
            SphereCollider area = g.AddComponent<SphereCollider>();
            area.radius = 1;
            area.isTrigger = true;
        }
        return circle;
    }

    public static FirstScene MakeIntro(GameObject p1, GameObject p2)
    {
        FirstScene intro = Make("Intro", Vector3.zero).AddComponent<FirstScene>();
        intro.speed = 2000;
        intro.p1 = p1;
        intro.p2 = p2;
        // The panels sit 300 units on either side of the origin, in the same world space as the
        // level.
        intro.LUI = Make("LeftPanel", new Vector3(-300, 0, 0)).AddComponent<RectTransform>();
        intro.RUI = Make("RightPanel", new Vector3(300, 0, 0)).AddComponent<RectTransform>();
        return intro;
    }

    public static Enemy1 MakeEnemy(string name, Vector3 position, bool mobile)
    {
        GameObject g = Make(name, position, null, "Enemy");
        Enemy1 enemy = g.AddComponent<Enemy1>();
        // A stationary enemy gets no NavMeshAgent, so its agent field stays null.
        if (mobile)
        {
            enemy.agent = g.AddComponent<NavMeshAgent>();
            enemy.agent.speed = 1;
        }
        g.AddComponent<BoxCollider>();
        g.AddComponent<Rigidbody>();
        // The sprite child is created but not stored.
        Make("EnemySprite", position, g.transform);
        enemy.visualEffect = g.AddComponent<VisualEffect>();
        enemy.damage = 0.1f;
        enemy.maxParticleTime = 4;
        return enemy;
    }

    public static gateController MakeGate(string name, Vector3 position)
    {
        gateController gate = Make(name, position).AddComponent<gateController>();
        // Status reads this hinge's y angle, not the gate's own rotation.
        gate.hinge = Make(name + "Hinge", position, gate.transform);
        gate.timeToOpen = 1;
        // Both lists start empty; nothing here adds switches to them.
        gate.switchesRequired = new List<GameObject>();
        gate.switchActivation = new List<bool>();
        return gate;
    }

    public static switchController MakeSwitch(Vector3 position, params GameObject[] targets)
    {
        GameObject g = Make("Switch", position, null, "Switch");
        g.AddComponent<BoxCollider>();
        switchController lever = g.AddComponent<switchController>();
        // The params array is copied into the list, so the switch gets exactly the given targets,
        // possibly none.
        lever.objectsToTrigger = targets.ToList();
        lever.debugText = Make("SwitchText", position, g.transform).AddComponent<TextMesh>();
        return lever;
    }

    public static pressurePlateController MakePlate(Vector3 position, params GameObject[] targets)
    {
        pressurePlateController plate = Make("PressurePlate", position).AddComponent<pressurePlateController>();
        plate.objectsToTrigger = targets.ToList();
        // Only the trigger box gets a collider, and its overlap list starts empty; the plate child
        // has no collider.
        plate.triggerbox = Make("Triggerbox", position, plate.transform);
        plate.triggerbox.AddComponent<BoxCollider>().isTrigger = true;
        plate.triggerbox.AddComponent<pressureTriggerbox>().objectsOverlapping = new List<GameObject>();
        plate.plate = Make("Plate", position, plate.transform);
        plate.downPosition = new Vector3(0, -0.1f, 0);
        return plate;
    }

    public static GameObject MakeCrate(Vector3 position)
    {
        GameObject g = Make("Crate", position, null, "Crate");
        g.AddComponent<BoxCollider>();
        g.AddComponent<Rigidbody>();
        g.AddComponent<crateController>();
        return g;
    }

    // The leveln exit is solid and loads Area4; the scene exit is a trigger that loads sceneName.
    public static void MakeExits(Vector3 levelExit, Vector3 sceneExit, string sceneName)
    {
        // The LevelExit box is not a trigger, unlike the scene exit below.
        Make("LevelExit", levelExit).AddComponent<leveln>().gameObject.AddComponent<BoxCollider>();
        GameObject exit = Make("SceneExit", sceneExit);
        exit.AddComponent<BoxCollider>().isTrigger = true;
        exit.AddComponent<sceneTransitionScript>().sceneName = sceneName;
    }

    public static GameObject MakeProjectile()
    {
        GameObject g = Make("Projectile", Vector3.zero);
        // Built inactive, so the Engine sends it no messages and tests none of its colliders until
        // it is activated; it serves as the turret's projectile.
        g.SetActive(false);
        g.AddComponent<Rigidbody>();
        SphereCollider body = g.AddComponent<SphereCollider>();
        body.radius = 0.2f;
        body.isTrigger = true;
        projectileProperties shot = g.AddComponent<projectileProperties>();
        shot.speed = 8;
        shot.damage = -10;
        return g;
    }

    // The range sphere has radius 0.5 at scale 10: 5 units. The spawn point is 1 ahead.
    public static turrentController MakeTurret(Vector3 position)
    {
        turrentController turret = Make("Turret", position).AddComponent<turrentController>();
        turret.rangeObj = Make("Range", position, turret.transform);
        turret.rangeObj.transform.localScale = Vector3.one * 10;
        turret.rangeObj.AddComponent<SphereCollider>().isTrigger = true;
        turret.rangeObj.AddComponent<turretRangeController>().playersInRange = new List<GameObject>();
        turret.edgePoint = Make("Edge", position, turret.transform);
        turret.centerPoint = Make("Center", position, turret.transform);
        // The muzzle is placed one unit ahead along world z at build time, before the constructor
        // turns the turret.
        turret.projectileSpawn = Make("Muzzle", position + Vector3.forward, turret.transform);
        turret.projectile = MakeProjectile();
        turret.tracking = true;
        turret.trackingSpeed = 360;
        turret.atkAnimTime = 1;
        turret.fireDelay = 3;
        turret.health = 3;
        return turret;
    }

    // Spawner i stands 2 units below the trigger, spread along x.
    public static enemySpawnTrigger MakeWave(Vector3 position, int[] slots, params GameObject[] targets)
    {
        GameObject g = Make("WaveTrigger", position);
        g.AddComponent<BoxCollider>().isTrigger = true;
        enemySpawnTrigger wave = g.AddComponent<enemySpawnTrigger>();
        wave.enemiesToSpawn = slots;
        // Always five spawners, whatever the length of slots; this writes into the enemySpawner
        // array the script already holds, which must have room for five. Offsets of 2i-4 give x
        // -4, -2, 0, 2 and 4 from the trigger, at z -2; for the level's wave at (-6, 0, -5), that
        // is x -10 to -2 at z -7.
        for (int i = 0; i < 5; i++)
        {
            wave.enemySpawner[i] = Make("Spawner" + i, position + new Vector3(2 * i - 4, 0, -2), g.transform);
        }
        // Two templates, one enemy with an agent and one without, both placed at the trigger and
        // deactivated at once so they neither update nor collide.
        wave.mobileEnemy = MakeEnemy("MobileEnemy", position, true).gameObject;
        wave.stationaryEnemy = MakeEnemy("StationaryEnemy", position, false).gameObject;
        wave.mobileEnemy.SetActive(false);
        wave.stationaryEnemy.SetActive(false);
        wave.enemiesToKill = new List<GameObject>();
        wave.objectsToTrigger = targets.ToList();
        return wave;
    }

    /// <summary>
    /// Holds "Close" first, then Walk, Atk and Dod each with Down, Left, Right and Up: 13 names, in
    /// the order Status prints them.
    /// </summary>
    static readonly string[] AnimatorBools = new[] { "Walk", "Atk", "Dod" }.SelectMany(b => new[] { b + "Down", b + "Left", b + "Right", b + "Up" }).Prepend("Close").ToArray();

    public string Status()
    {
        // Invariant culture keeps a dot as the decimal separator, whatever the machine's culture.
        var s = CultureInfo.InvariantCulture;
        // For example, Player1 at x -4, z 0 with health 2.46, apart, walking left gives "Player1
        // (-4.00, 0.00) hp 2.5 apart [WalkLeft]". Only true bools appear, and a whole health
        // prints without decimals.
        string Describe(Player p) => string.Format(s, "{0} ({1:F2}, {2:F2}) hp {3:0.#}{4} [{5}]", p.name, p.transform.position.x, p.transform.position.z, p.health, p.fallApart ? " apart" : "",
            string.Join(" ", AnimatorBools.Where(p.P1Sprite.GetComponent<Animator>().GetBool)));
        // The level's own enemy comes first, followed by the wave's enemies. Unity's truth test
        // drops null and destroyed entries, and every entry left must carry an Enemy1.
        var enemies = wave.enemiesToKill.Prepend(enemy ? enemy.gameObject : null).Where(e => e).Select(e => e.name + " " + e.GetComponent<Enemy1>().health);
        // Each gate's hinge y angle, rounded to whole degrees.
        var angles = gates.Select(g => g.hinge.transform.rotation.eulerAngles.y.ToString("0", s));
        // Fields are joined with " | "; "-" stands for no turret target and for no scene loaded
        // yet.
        return string.Join(" | ", Describe(p1), Describe(p2), "enemies " + string.Join(", ", enemies), "gates " + string.Join(" ", angles),
            "turret " + (turret.currentTarget ? turret.currentTarget.name : "-"), string.Format(s, "camera ({0:F2}, {1:F2})", cameraFollow.transform.position.x, cameraFollow.transform.position.z),
            string.Format(s, "circle alpha {0:F2}", circle.GetComponent<SpriteRenderer>().color.a), string.Format(s, "crate x {0:F2}", crate.transform.position.x),
            "intro " + (intro ? "on" : "gone"), "scene " + (Engine.LoadedScene ?? "-"));
    }
}
