/*
 * Plays the game headlessly through the static Play helpers and checks it by the names of scene
 * objects. Most tests start with Begin, directly or through StartMasher and StartDance, and then
 * drive the scene with clicks, key presses, keys held for a time and waits of game time. They
 * assert on active flags, texts, positions and component fields. Some tests set component fields
 * such as the day or a game mode to jump ahead. StartMasher and StartDance open a mini-game the
 * way a player would: they finish the opening, walk left or right, click and let the game start.
 */
using TMPro;
using UnityEngine;
using Xunit;
using static Play;

public class JobTests
{
    [Fact]
    public void WalkingMovesAtSpeedTurnsWithTheMouseAndSways()
    {
        Begin();
        Transform viking = Obj("viking").transform;
        // 800, 450 is the middle of the stub camera's 1600 by 900 screen, so the mouse is 90
        // pixels to its right. After a tenth of a second the viking must be turned to z = 180.
        Input.mousePosition = new Vector3(800 + 90, 450, 0);
        Wait(0.1f);
        Assert.Equal(180, viking.rotation.eulerAngles.z, 0.01);

        // While D is held the body child must be tilted off 0. One second of D plus a tenth of a
        // second to stop must leave the viking at x = 5.
        Hold(1, KeyCode.D);
        Assert.NotEqual(0, Obj("body").transform.localRotation.eulerAngles.z);
        Wait(0.1f);
        Assert.Equal(5, viking.position.x, 0.01);
        Rigidbody2D body = Obj("viking").GetComponent<Rigidbody2D>();
        // With D and W together each axis gets 3.5, less than the single-key 5. A with LeftShift
        // gives -7.5, one and a half times that speed, and y is back to 0 once W is released.
        Hold(0.1f, KeyCode.D, KeyCode.W);
        Assert.Equal(3.5, body.velocity.x, 0.01);
        Assert.Equal(3.5, body.velocity.y, 0.01);
        Hold(0.1f, KeyCode.A, KeyCode.LeftShift);
        Assert.Equal(-7.5, body.velocity.x, 0.01);
        Assert.Equal(0, body.velocity.y, 0.01);
    }

    [Fact]
    public void OpeningTalkSpellsTheDemonsSentencesThenHeLeavesAndTheDayStarts()
    {
        Begin();
        Assert.True(Obj("dialogue_canvas").activeSelf);
        Assert.Equal("Demon", Text("npc_name"));
        Click();
        Wait(0.1f);
        // A tenth of a second after the click only 1 to 10 letters show. The next assert swaps
        // xUnit's usual order, so the shown text must be a prefix of the full sentence, which is
        // complete one second later.
        Assert.InRange(Text("dialogue_text").Length, 1, 10);
        Assert.StartsWith(Text("dialogue_text"), "Welcome to your cell, viking.");
        Wait(1);
        Assert.Equal("Welcome to your cell, viking.", Text("dialogue_text"));
        Click();
        Wait(1);
        Assert.Equal("Talk your way out in three days.", Text("dialogue_text"));
        // The last click closes the box. The demon is still there 0.9 s later with the door's game
        // disabled, and gone by 1.1 s with the door enabled.
        Click();
        Assert.False(Obj("dialogue_canvas").activeSelf);
        Wait(0.9f);
        Assert.True(Obj("demon").activeSelf);
        Assert.False(Get<Interactable_Game>("door").enabled);
        Wait(0.2f);
        Assert.False(Obj("demon").activeSelf);
        Assert.True(Get<Interactable_Game>("door").enabled);
        // The timer shows minutes and seconds counting down: 1:00, then 0:59 a second later.
        Wait(1);
        Assert.Equal("1:00", Text("timer"));
        Wait(1);
        Assert.Equal("0:59", Text("timer"));
    }

    [Fact]
    public void SignShowsTodaysDialogueClosesOnAnotherKeyAndSaysDotsWithoutOne()
    {
        Begin();
        FinishOpening();
        // Half a second of D brings the viking to the sign. Space, a key other than the click,
        // closes the box.
        Hold(0.5f, KeyCode.D);
        Click();
        Wait(0.5f);
        Assert.Equal("Sign", Text("npc_name"));
        Assert.Equal("Cell block D.", Text("dialogue_text"));
        Press(KeyCode.Space);
        Assert.False(Obj("dialogue_canvas").activeSelf);

        // With day set to 2, the same click must open the box with only "...".
        Get<GameManager>("GameManager").day = 2;
        Click();
        Wait(0.2f);
        Assert.True(Obj("dialogue_canvas").activeSelf);
        Assert.Equal("...", Text("dialogue_text"));
    }

    [Fact]
    public void QuestsFollowTheTalksAndBringDanOut()
    {
        Begin();
        // fetch_key is done from the start. talk_prisoner becomes enabled only once the opening
        // completes talk_demon.
        Assert.True(Get<FetchQuest>("fetch_key").isDone);
        Assert.False(Get<TalkQuest>("talk_prisoner").isDone);
        FinishOpening();
        Assert.True(Get<TalkQuest>("talk_demon").isDone);
        Assert.True(Get<TalkQuest>("talk_prisoner").enabled);
        Assert.False(Obj("dan").activeSelf);

        // 1.7 s of S walks down to the prisoner. That talk completes talk_prisoner, shows Dan and
        // gives Dan a new first sentence.
        Hold(1.7f, KeyCode.S);
        Click();
        Wait(1);
        Assert.Equal("Dan knows a way out. Tell him I sent you.", Text("dialogue_text"));
        Assert.True(Get<TalkQuest>("talk_prisoner").isDone);
        Assert.True(Obj("dan").activeSelf);
        Assert.StartsWith("So the little one", Get<Interactable_Dialogue_Demon1>("dan").questDialogues[0].sentences[0]);

        Press(KeyCode.Space);
        Click();
        Wait(0.5f);
        Assert.Equal("Did you find Dan?", Text("dialogue_text"));

        // On a rebuilt scene with day set to 1 before the opening, talk_demon must stay undone.
        Scene.Build();
        Get<GameManager>("GameManager").day = 1;
        FinishOpening();
        Assert.False(Get<TalkQuest>("talk_demon").isDone);
    }

    [Fact]
    public void LineGameReachingTheGoalGivesTheHealthLeftAsThePrisonersScore()
    {
        StartLineGame();
        Assert.False(Obj("viking").activeSelf);
        Assert.InRange(Get<LineRenderer>("line_up").positionCount, 15, 20);
        Assert.Equal("20", Text("health"));

        MiniGameManager manager = Get<MiniGameManager>("minigame1");
        Steer(0, 10, () => manager.miniGameEnabled);
        // After the goal the game has stopped but the field stays up about a second. Then the
        // viking returns, and prisoner_a's score is the health left as an int, at least 10 of the
        // starting 20.
        Assert.False(manager.started);
        Assert.True(Obj("minigame1_field").activeSelf);
        Wait(1.1f);
        Assert.False(Obj("minigame1_field").activeSelf);
        Assert.True(Obj("viking").activeSelf);
        int score = Get<PersuationScore>("prisoner_a").getScore();
        Assert.Equal((int)manager.GetHealth(), score);
        Assert.True(score >= 10);
        Assert.Equal(score.ToString(), Text("prisoner_a_score"));

        // prisoner_b, switched to game mode 2 and started directly, still scores 0 after 0.6 s.
        Interactable_Game prisonerB = Get<Interactable_Game>("prisoner_b");
        prisonerB.gameMode = 2;
        prisonerB.Interact();
        Wait(0.6f);
        Assert.Equal(0, Get<PersuationScore>("prisoner_b").getScore());
    }

    [Fact]
    public void MasherWonInTimeRemovesTheDoorAndTooFewPressesLeaveIt()
    {
        StartMasher();
        Assert.False(Obj("viking").activeSelf);
        // Five presses 0.04 s apart show 5 and enable the kick sprite. Fifteen more, twenty in
        // about 0.8 s, remove the door and bring the viking back.
        for (int i = 0; i < 5; i++)
        {
            Press(KeyCode.Space);
            Wait(0.04f);
        }
        Assert.Equal("5", Text("mash_count"));
        Assert.True(Get<SpriteRenderer>("kick").enabled);
        for (int i = 0; i < 15; i++)
        {
            Press(KeyCode.Space);
            Wait(0.04f);
        }
        Assert.DoesNotContain(Engine.scene, go => go.name == "door");
        Assert.True(Obj("viking").activeSelf);

        // One press and 5.1 s of waiting close the masher with the door kept.
        StartMasher();
        Press(KeyCode.Space);
        Wait(5.1f);
        Assert.False(Obj("minigame2_field").activeSelf);
        Assert.True(Obj("door").activeSelf);
        Assert.True(Obj("viking").activeSelf);
    }

    [Fact]
    public void DanceClearsMatchedArrowsCountsMissesAndIsWonByLasting()
    {
        // One early Up press leaves one mistake after 3 s. Two seconds later the field is closed
        // and the dancer is still in the scene.
        StartDance();
        Press(KeyCode.UpArrow);
        Wait(3);
        Assert.Equal("1", Text("mistakes"));
        Wait(2);
        Assert.False(Obj("minigame3_field").activeSelf);
        Assert.True(Obj("dancer").activeSelf);

        StartDance();
        KeyCode[] keys = { KeyCode.UpArrow, KeyCode.RightArrow, KeyCode.DownArrow, KeyCode.LeftArrow };
        Press(KeyCode.UpArrow);
        // The loop runs at most 600 frames of 0.02 s, about 12 s. Once the spawner's first arrow
        // passes x = 305.4, the loop presses its key. keys follows GetDirection's 0 to 3, and the
        // pose state is direction + 1 because 0 is idle.
        for (int frame = 0; frame < 600 && Obj("minigame3_field").activeSelf; frame++)
        {
            Transform arrow = Obj("spawner").transform.childCount > 0 ? Obj("spawner").transform.GetChild(0) : null;
            if (arrow != null && arrow.position.x > 305.4f)
            {
                int direction = arrow.GetComponent<DanceArrow>().GetDirection();
                Press(keys[direction]);
                // Object's == overload treats a destroyed object as null, so the press must
                // destroy the matched arrow.
                Assert.True(arrow == null);
                Assert.Equal(direction + 1, Get<DanceDanceSpriteManager>("dancer_pose").state);
                Wait(0.02f);
                Assert.True(Obj(new[] { "idle", "up", "right", "down", "left" }[direction + 1]).activeSelf);
            }
            Wait(0.02f);
        }
        Wait(0.04f);
        Assert.Equal("0", Text("mistakes"));
        Assert.DoesNotContain(Engine.scene, go => go.name == "dancer");
    }

    [Fact]
    public void DayTimerCountsDownThenTheNextDayStartsAndAfterDayThreeTheGameQuits()
    {
        Begin();
        FinishOpening();
        Wait(1);
        Assert.Equal("1:00", Text("timer"));
        // A second GameManager added mid-day must leave the running timer counting as before.
        GameManager secondManager = new GameObject("next_scene").AddComponent<GameManager>();
        secondManager.maxTime = 60;
        secondManager.fader = Get<PanelFader>("fader");
        Wait(1);
        Assert.Equal("0:59", Text("timer"));
        // After the opening, 1 + 1 + 1 + 57.8 = 60.8 s pass with day still 0. At 61.8 s day is 1,
        // shown as "Day 2", and the viking is back at x = 0.
        Hold(1, KeyCode.D);
        Wait(57.8f);
        GameManager gameManager = Get<GameManager>("GameManager");
        Assert.Equal(0, gameManager.day);
        Wait(1);
        Assert.Equal(1, gameManager.day);
        Assert.Equal("Day 2", Get<UnityEngine.UI.Text>("day_text").text);
        Assert.True(Get<UnityEngine.UI.Text>("day_text").enabled);
        Assert.Equal(0, Position("viking").x, 0.01);

        // Two more 61 s days reach day 3 without quitting. The game has quit 62 s later.
        Wait(61 * 2);
        Assert.Equal(3, gameManager.day);
        Assert.False(Engine.quit);
        Wait(62);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void FightOnDayThreeTakesThePersuadedPrisonersPlusOneAndEndsOnTheNextKey()
    {
        Begin();
        // With scores 12 and 9, setting day to 3 must open the fight within 0.04 s.
        Get<PersuationScore>("prisoner_a").SetScore(12);
        Get<PersuationScore>("prisoner_b").SetScore(9);
        Get<GameManager>("GameManager").day = 3;
        Wait(0.04f);
        Assert.True(Obj("fight_ui").activeSelf);
        Assert.Equal("3 Demons", Text("demon_count"));
        Assert.Equal("2 Prisoner", Text("prisoner_count"));
        Assert.Equal("Fighting", Text("fight_state"));

        FightManager fight = Get<FightManager>("fight");
        // Each Space press is one round, up to 100, until GetWon leaves 0. The labels must follow
        // the FightManager's counts after every round.
        for (int round = 0; round < 100 && fight.GetWon() == 0; round++)
        {
            Press(KeyCode.Space);
            Assert.Equal(fight.GetDemonAmount() + " Demons", Text("demon_count"));
            Assert.Equal(fight.GetPrisonerAmount() + " Prisoner", Text("prisoner_count"));
        }
        Assert.Equal(fight.GetPrisonerAmount() == 0 ? "Defeat" : "Victory", Text("fight_state"));
        Assert.False(Engine.quit);
        Press(KeyCode.Space);
        Assert.False(Obj("fight_ui").activeSelf);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ScoreLabelFadesWithThePlayersDistance()
    {
        Begin();
        Wait(0.02f);
        TextMeshProUGUI label = Get<TextMeshProUGUI>("prisoner_a_score");
        // Far from the player the label at (-1, 2) has alpha 64. After 0.6 s of W it is fully
        // opaque.
        Assert.Equal(64, label.faceColor.a);
        Assert.Equal(-1, label.transform.position.x, 0.01);
        Assert.Equal(2, label.transform.position.y, 0.01);
        Hold(0.6f, KeyCode.W);
        Wait(0.02f);
        Assert.Equal(255, label.faceColor.a);
    }

    [Fact]
    public void TextBoxIsShownAndHidden()
    {
        Begin();
        Interactable_Text sign = Get<Interactable_Text>("sign");
        Assert.False(Obj("text_canvas").activeSelf);
        sign.CreateText();
        Assert.True(Obj("text_canvas").activeSelf);
        sign.DisableText();
        Assert.False(Obj("text_canvas").activeSelf);
    }

    static void StartMasher()
    {
        Begin();
        FinishOpening();
        Hold(0.5f, KeyCode.A);
        Click();
        Wait(0.6f);
    }

    static void StartDance()
    {
        Begin();
        FinishOpening();
        Hold(1.1f, KeyCode.D);
        Click();
        Wait(0.6f);
    }
}
