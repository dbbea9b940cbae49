/*
 * Creates every object and component, then links them by assigning fields: the player with its
 * walk and reach children, the HUD, fader and dialogue UI, the managers and quest chain, three
 * minigames set apart at x 100, 200 and 300, the NPCs, and the fight screen at y 50. Build wipes
 * the engine and three static id fields first, so a second call starts from the same state.
 * Nothing runs while building; Awake and Start come with the first Engine.Frame, which sees the
 * finished links. Small helpers set the parent, world position, tag, colliders and dialogues in
 * one call.
 */
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds the game's one scene in code, as a scene file would, on the stand-in of stubs/.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // Engine.Reset drops every object and pending call but leaves static fields alone, so the
        // id fields of these three classes are set back to 0 by hand.
        Engine.Reset();
        GameManager.id = 0;
        DontDestroyNPCs.id = 0;
        MiniGameManagerThree.id = 0;

        Make("camera", null, 0, 0, "MainCamera").AddComponent<Camera>();

        GameObject viking = Make("viking", null, 0, 0, "Player");
        Rigidbody2D vikingBody = viking.AddComponent<Rigidbody2D>();
        // Gravity scale 0 keeps gravity from pulling the viking; its movement component gets speed
        // 5.
        vikingBody.gravityScale = 0;
        viking.AddComponent<CircleCollider2D>().radius = 0.5f;
        viking.AddComponent<SpriteRenderer>();
        Player_Movement movement = viking.AddComponent<Player_Movement>();
        movement.speed = 5;
        // The body child has no Rigidbody2D of its own, so its WalkAnim is handed the viking's
        // through rb.
        GameObject body = Make("body", viking.transform, 0, 0);
        body.AddComponent<SpriteRenderer>();
        WalkAnim walk = body.AddComponent<WalkAnim>();
        walk.rb = vikingBody;
        // Both fields are private, so Serialized sets them; the boxed floats must match the field
        // types.
        Serialized(walk, "maxRotationOffset", 10f);
        Serialized(walk, "frequency", 10f);
        // The reach circle is a trigger of radius 1, twice the viking's solid 0.5 circle; the
        // interaction text canvas sits one unit above it.
        GameObject interact = Make("interact", viking.transform, 0, 0);
        CircleCollider2D reach = interact.AddComponent<CircleCollider2D>();
        reach.radius = 1;
        reach.isTrigger = true;
        Player_Interact playerInteract = interact.AddComponent<Player_Interact>();
        playerInteract.interactionCollider = reach;
        playerInteract.canvas = Make("text_canvas", interact.transform, 0, 1);
        playerInteract.canvas.AddComponent<TextMeshProUGUI>();
        // An empty marker at the origin, later given to the GameManager as its start position.
        GameObject start = Make("start", null, 0, 0);

        Make("timer", Make("Timer_Canvas", null, 0, 0).transform, 0, 0).AddComponent<TextMeshProUGUI>();
        GameObject faderObject = Make("fader", null, 0, 0);
        // Black with alpha 0, so the fader starts invisible; the day text is its child.
        faderObject.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        PanelFader fader = faderObject.AddComponent<PanelFader>();
        fader.speed = 2;
        Make("day_text", faderObject.transform, 0, 0).AddComponent<Text>();
        DialogueManager dialogueManager = Make("DialogueManager", null, 0, 0).AddComponent<DialogueManager>();
        dialogueManager.canvasParent = Make("dialogue_canvas", dialogueManager.transform, 0, 0);
        // The dialogue canvas starts inactive, so its two text children are inactive in hierarchy
        // and Show skips them until it is switched on.
        dialogueManager.canvasParent.SetActive(false);
        dialogueManager.npcName = Make("npc_name", dialogueManager.canvasParent.transform, 0, 0).AddComponent<TextMeshProUGUI>();
        dialogueManager.dialogueText = Make("dialogue_text", dialogueManager.canvasParent.transform, 0, 0).AddComponent<TextMeshProUGUI>();

        // The GameManager's counter is assigned further down, once the prisoners group exists.
        GameManager gameManager = Make("GameManager", null, 0, 0).AddComponent<GameManager>();
        gameManager.maxTime = 60;
        gameManager.fader = fader;
        gameManager.startPosition = start.transform;
        gameManager.player = movement;
        Make("GameModeManager", null, 0, 0).AddComponent<GameModeManager>().player = viking;

        // Quest chain: talk_prisoner starts disabled and is handed to talk_demon's done condition,
        // while talk_prisoner's own condition carries Dan's line and, further down, the dan
        // object.
        GameObject talkDemonObject = Make("talk_demon", null, 0, 0);
        TalkQuest talkDemon = talkDemonObject.AddComponent<TalkQuest>();
        GameObject talkPrisonerObject = Make("talk_prisoner", null, 0, 0);
        TalkQuest talkPrisoner = talkPrisonerObject.AddComponent<TalkQuest>();
        talkPrisoner.enabled = false;
        DoneCondition_SpawnQuest spawnQuest = talkDemonObject.AddComponent<DoneCondition_SpawnQuest>();
        spawnQuest.quest = talkPrisoner;
        talkDemon.doneCondition = spawnQuest;
        DoneCondition_SpawnDan spawnDan = talkPrisonerObject.AddComponent<DoneCondition_SpawnDan>();
        spawnDan.dia = Say("Dan", "So the little one sent you. Find me on the next day.");
        talkPrisoner.doneCondition = spawnDan;
        GameObject fetchKeyObject = Make("fetch_key", null, 0, 0);
        FetchQuest fetchKey = fetchKeyObject.AddComponent<FetchQuest>();
        // The fetch quest uses the plain DoneCondition, and the inventory already holds its item,
        // key.
        fetchKey.itemName = "key";
        fetchKey.doneCondition = fetchKeyObject.AddComponent<DoneCondition>();
        QuestManager questManager = Make("QuestManager", null, 0, 0).AddComponent<QuestManager>();
        questManager.quests = new List<Quest> { talkDemon, talkPrisoner, fetchKey };
        questManager.inventory = new List<string> { "key" };

        // Each minigame is built at its own x, 100, 200 and 300, away from the NPCs around the
        // origin.
        LineGame();
        Masher();
        Dance();

        // Every NPC is parented under npcs, which carries DontDestroyNPCs; the prisoners form a
        // subgroup inside it.
        GameObject npcs = Make("npcs", null, 0, 0);
        npcs.AddComponent<DontDestroyNPCs>();
        // The sign, the demon, Dan and prisoner_c are tagged Interactable_Text, while the door,
        // the dancer and the two game prisoners use Interactable_Game.
        GameObject sign = Npc("sign", npcs.transform, 3, 0, "Interactable_Text");
        sign.AddComponent<Interactable_Dialogue>().dialogues = new[]
        {
            Say("Sign", "Cell block D.", "Lights out at sundown."),
            Say("Sign", "Day two. Nobody has left yet.")
        };
        sign.AddComponent<Interactable_Text>().myTextAreaList = new List<string> { "Cell block D" };
        sign.AddComponent<Interactable_Trigger>();
        // The demon speaks on spawn and sets talk_demon; both it and Dan reference the door game,
        // which starts disabled.
        Interactable_Dialogue_Demon1 demon = Npc("demon", npcs.transform, 0, 3, "Interactable_Text").AddComponent<Interactable_Dialogue_Demon1>();
        GameObject door = Npc("door", npcs.transform, -3, 0, "Interactable_Game");
        Interactable_Game doorGame = door.AddComponent<Interactable_Game>();
        // The door and the dancer differ in gameMode, 1 and 2; the prisoners leave gameMode unset
        // and set difficulty instead.
        doorGame.gameMode = 1;
        doorGame.dialogues = new[] { Say("Door", "Kick it down before the guard comes!") };
        doorGame.enabled = false;
        demon.dialogOnSpawn = true;
        demon.questDialogues = new[]
        {
            Say("Demon", "Welcome to your cell, viking.", "Talk your way out in three days."),
            Say("Demon", "Still here?")
        };
        demon.setTalkQuest = talkDemon;
        demon.door = doorGame;
        Interactable_Game dancer = Npc("dancer", npcs.transform, 6, 0, "Interactable_Game").AddComponent<Interactable_Game>();
        dancer.gameMode = 2;
        dancer.dialogues = new[] { Say("Dancer", "Keep up with me!") };
        GameObject danObject = Npc("dan", npcs.transform, -6, 0, "Interactable_Text");
        // Dan is deactivated before his component is added; the engine runs Awake only on objects
        // active in hierarchy, so his script wakes once something activates him, and spawnDan
        // holds the object for that.
        danObject.SetActive(false);
        spawnDan.dan = danObject;
        Interactable_Dialogue_Demon1 dan = danObject.AddComponent<Interactable_Dialogue_Demon1>();
        dan.questDialogues = new[] { Say("Dan", "Who are you?"), Say("Dan", "Go away.") };
        dan.door = doorGame;

        // The group sits at y -6; Prisoner places each member at y -6 too, while prisoner_c is set
        // at y -9 by hand.
        GameObject prisoners = Make("prisoners", npcs.transform, 0, -6);
        gameManager.counter = prisoners.AddComponent<CountViableNPCs>();
        // The last argument is difficulty, not y: prisoner_a gets 0 at x -3 and prisoner_b gets 1
        // at x 3.
        Prisoner("prisoner_a", prisoners.transform, -3, 0);
        Prisoner("prisoner_b", prisoners.transform, 3, 1);
        // prisoner_c is a talker rather than a game, and both its condition quest and its set
        // quest are talk_prisoner.
        Interactable_Dialogue_Prisoner1 prisonerC = Npc("prisoner_c", prisoners.transform, 0, -9, "Interactable_Text").AddComponent<Interactable_Dialogue_Prisoner1>();
        prisonerC.conditionQuest = talkPrisoner;
        prisonerC.setTalkQuest = talkPrisoner;
        prisonerC.questDialogues = new[]
        {
            Say("Prisoner", "Dan knows a way out. Tell him I sent you."),
            Say("Prisoner", "Did you find Dan?")
        };

        // The fight screen sits at y 50, clear of the prison; its UI root is a separate object at
        // the same place.
        FightManager fight = Make("fight", null, 0, 50).AddComponent<FightManager>();
        fight.demonProbability = new Vector2(0.3f, 0.6f);
        fight.prisonerProbability = new Vector2(0.4f, 0.7f);
        fight.parent = Make("fight_ui", null, 0, 50);
        FightTextUpdater texts = fight.parent.AddComponent<FightTextUpdater>();
        // Labels pair up by side: demon values at x 3, prisoner values at x -3, with rows at y 52,
        // 51 and 50 for count, damage and strength, and the fight state centred at y 53.
        texts.demoncount = Label("demon_count", fight.parent.transform, 3, 52);
        texts.prisonercount = Label("prisoner_count", fight.parent.transform, -3, 52);
        texts.demondmg = Label("demon_dmg", fight.parent.transform, 3, 51);
        texts.prisonerdmg = Label("prisoner_dmg", fight.parent.transform, -3, 51);
        texts.demonstrength = Label("demon_strength", fight.parent.transform, 3, 50);
        texts.prisonerstrength = Label("prisoner_strength", fight.parent.transform, -3, 50);
        texts.fightstate = Label("fight_state", fight.parent.transform, 0, 53);
    }

    /// <summary>
    /// The manager and generator sit on minigame1, while the parts the manager shows and hides go
    /// under minigame1_field, which MiniGameManager.Start deactivates.
    /// </summary>
    static void LineGame()
    {
        GameObject minigame = Make("minigame1", null, 100, 0);
        MiniGameManager manager = minigame.AddComponent<MiniGameManager>();
        manager.maxHealth = 20;
        manager.miniGameParent = Make("minigame1_field", minigame.transform, 100, 0);
        Transform field = manager.miniGameParent.transform;
        // ref1 marks the start position that both the moving line and the cursor are handed.
        GameObject startRef = Make("ref1", field, 100, 0);
        // All line parts are children of line, so moving it carries the edges, the inside renderer
        // and the goal along; its kinematic body keeps physics from pushing it.
        GameObject line = Make("line", field, 101, 0);
        line.AddComponent<Rigidbody2D>().isKinematic = true;
        MoveLine moveLine = line.AddComponent<MoveLine>();
        moveLine.startPosRef = startRef;
        LineGenerator generator = minigame.AddComponent<LineGenerator>();
        generator.moveLine = moveLine;
        // Edges at y 1.5 and -1.5 leave a gap of 3, which the goal box's height of 3 matches; they
        // are also handed to the goal as its top and bottom.
        generator.lineUp = Edge("line_up", line.transform, 1.5f);
        generator.lineBottom = Edge("line_bottom", line.transform, -1.5f);
        generator.lineInside = Make("line_inside", line.transform, 101, 0).AddComponent<LineRenderer>();
        GameObject goalObject = Make("goal", line.transform, 101, 0);
        SetGoalBetweenLines goal = goalObject.AddComponent<SetGoalBetweenLines>();
        goal.lineTop = generator.lineUp;
        goal.lineBottom = generator.lineBottom;
        goalObject.AddComponent<MiniGameGoalBehaviour>();
        Box(goalObject, 0.5f, 3);

        GameObject cursorObject = Make("cursor", field, 95, 0, "MiniGameCursor");
        // Unlike the viking, the cursor keeps gravity at scale 1, and its control gets a max force
        // of 20.
        cursorObject.AddComponent<Rigidbody2D>().gravityScale = 1;
        cursorObject.AddComponent<CircleCollider2D>().radius = 0.25f;
        cursorObject.AddComponent<SpriteRenderer>();
        CursorControl cursor = cursorObject.AddComponent<CursorControl>();
        cursor.maxForce = 20;
        cursor.startPosRef = startRef;
        CursorDamage damage = cursorObject.AddComponent<CursorDamage>();
        // Damage 1 against maxHealth 20 means twenty hits through TakeDamage bring health to 0 and
        // end the run.
        damage.damage = 1;
        damage.damageCooldown = 0.5f;
        damage.audio = cursorObject.AddComponent<AudioSource>();
        // Kill zones at y 4 and -4 are 4 wide and 1 high and tagged MiniGameKillable; the health
        // label sits at the top, y 4.
        Box(Make("kill_top", field, 95, 4, "MiniGameKillable"), 4, 1);
        Box(Make("kill_bottom", field, 95, -4, "MiniGameKillable"), 4, 1);
        Label("health", field, 100, 4).gameObject.AddComponent<UpdateScoreText>();

        // SetGame calls into these four, so they are linked before any frame runs.
        manager.lineGenerator = generator;
        manager.moveLine = moveLine;
        manager.cursorControl = cursor;
        manager.goal = goal;
    }

    static void Masher()
    {
        GameObject minigame = Make("minigame2", null, 200, 0);
        MiniGameManagerTwo manager = minigame.AddComponent<MiniGameManagerTwo>();
        // Twenty presses within 5 seconds, counted from the first press, means an average of 4
        // presses a second is needed to win.
        manager.gameDuration = 5;
        manager.mashKeysToWin = 20;
        manager.miniGameParent = Make("minigame2_field", minigame.transform, 200, 0);
        Transform field = manager.miniGameParent.transform;
        // Both counters carry the same component and are told apart by the masher and timer flags.
        Label("mash_count", field, 200, 3).gameObject.AddComponent<UpdateMashCounterText>().masher = true;
        Label("mash_timer", field, 200, 4).gameObject.AddComponent<UpdateMashCounterText>().timer = true;
        GameObject startRef = Make("ref2", field, 200, 0);
        // The kick starts 2.2 to the left of and 1.5 below ref2, which it gets as its start
        // reference.
        GameObject kickObject = Make("kick", field, 197.8f, -1.5f);
        KickAnimation kick = kickObject.AddComponent<KickAnimation>();
        kick.sRenderer = kickObject.AddComponent<SpriteRenderer>();
        kick.audio = kickObject.AddComponent<AudioSource>();
        kick.startPosRef = startRef;
        kick.animTime = 0.2f;
        kick.translationFactor = 5;
        kick.scaleFactor = 1;
        manager.kick = kick;
    }

    static void Dance()
    {
        // Manager and field are siblings under minigame3_root, rather than the field being a child
        // of the manager's own object.
        GameObject root = Make("minigame3_root", null, 300, 0);
        MiniGameManagerThree manager = Make("minigame3", root.transform, 300, 0).AddComponent<MiniGameManagerThree>();
        manager.maxMistakes = 3;
        manager.gameDuration = 10;
        manager.miniGameParent = Make("minigame3_field", root.transform, 300, 0);
        Transform field = manager.miniGameParent.transform;

        // The arrow leaves the scene list before its components are added, so no frame ever runs
        // its own DanceArrow; it serves only as the spawner's prefab, with speed 3 and a kinematic
        // body.
        GameObject arrow = Engine.Prefab(Make("arrow", null, 0, 0, "DanceArrow"));
        arrow.AddComponent<DanceArrow>().speed = 3;
        arrow.AddComponent<Rigidbody2D>().isKinematic = true;
        Box(arrow, 0.5f, 0.5f);
        arrow.AddComponent<SpriteRenderer>();
        DanceArrowSpawner spawner = Make("spawner", field, 300, 0).AddComponent<DanceArrowSpawner>();
        spawner.spawnCooldown = 1;
        spawner.danceArrowPrefab = arrow;

        GameObject pose = Make("dancer_pose", field, 303, 3);
        DanceDanceSpriteManager sprites = pose.AddComponent<DanceDanceSpriteManager>();
        // Five pose objects in a fixed order, idle, up, right, down, left, so each array index
        // stands for one pose; all sit at the pose object's place.
        sprites.sprites = new GameObject[5];
        string[] names = { "idle", "up", "right", "down", "left" };
        for (int i = 0; i < names.Length; i++)
        {
            sprites.sprites[i] = Make(names[i], pose.transform, 303, 3);
            sprites.sprites[i].AddComponent<SpriteRenderer>();
        }
        // The checker at x 306 and the miss zone at x 309 are 1 by 1 triggers three units apart,
        // each with its own audio source.
        GameObject checkerObject = Make("checker", field, 306, 0);
        Box(checkerObject, 1, 1);
        DanceArrowChecker checker = checkerObject.AddComponent<DanceArrowChecker>();
        checker.audio = checkerObject.AddComponent<AudioSource>();
        checker.spriteManager = sprites;
        GameObject miss = Make("miss", field, 309, 0);
        Box(miss, 1, 1);
        miss.AddComponent<MistakeAdder>().audio = miss.AddComponent<AudioSource>();
        Label("mistakes", field, 300, 4).gameObject.AddComponent<UpdateMistakeCount>();
    }

    /// <summary>A new object at world position (x, y) under parent.</summary>
    static GameObject Make(string name, Transform parent, float x, float y, string tag = "Untagged")
    {
        // The parent is set before the position, so x and y set the world position whatever the
        // parent; children are therefore given absolute coordinates such as 101.
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.SetParent(parent);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// A default-size BoxCollider2D plus a sprite renderer, which also makes Show print the NPC's
    /// position.
    /// </summary>
    static GameObject Npc(string name, Transform parent, float x, float y, string tag)
    {
        GameObject go = Make(name, parent, x, y, tag);
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    static void Prisoner(string name, Transform parent, float x, int difficulty)
    {
        // y is fixed at -6, and the score text is a child at the same place.
        GameObject go = Npc(name, parent, x, -6, "Interactable_Game");
        Interactable_Game game = go.AddComponent<Interactable_Game>();
        game.difficulty = difficulty;
        game.dialogues = new[]
        {
            Say("Prisoner", "Why should I fight for you? Convince me."),
            Say("Prisoner", "I am with you, viking.")
        };
        PersuationScore score = go.AddComponent<PersuationScore>();
        score.scoreDisplay = Make(name + "_score", go.transform, x, -6).AddComponent<TextMeshProUGUI>();
    }

    static LineRenderer Edge(string name, Transform line, float y)
    {
        // The edge keeps the line's x and takes only its own y; the polygon collider is handed to
        // SetColliderLineRenderer together with the renderer.
        GameObject go = Make(name, line, line.position.x, y, "MiniGameLine");
        LineRenderer renderer = go.AddComponent<LineRenderer>();
        renderer.startWidth = 0.2f;
        SetColliderLineRenderer outline = go.AddComponent<SetColliderLineRenderer>();
        outline.collider = go.AddComponent<PolygonCollider2D>();
        outline.line = renderer;
        return renderer;
    }

    static void Box(GameObject go, float width, float height)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        // Every box made here is a trigger, so it reports overlap without blocking movement.
        box.isTrigger = true;
    }

    /// <summary>
    /// World-space TextMeshPro, where the player UI uses TextMeshProUGUI; both derive from
    /// TMP_Text, so Show prints either.
    /// </summary>
    static TextMeshPro Label(string name, Transform parent, float x, float y) => Make(name, parent, x, y).AddComponent<TextMeshPro>();

    /// <summary>
    /// Each string is one sentence of the dialogue; the sign's first call passes two.
    /// </summary>
    static Dialogue Say(string name, params string[] sentences) => new Dialogue { name = name, sentences = sentences };

    /// <summary>Sets a private field that the engine's scene file would fill.</summary>
    static void Serialized(object component, string field, object value)
    {
        // Only private instance fields are found; a missing name makes GetField return null and
        // this line throw NullReferenceException, and a value of the wrong type makes SetValue
        // throw ArgumentException.
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
    }
}
