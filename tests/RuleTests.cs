/*
 * Xunit tests that drive the built scene through Play's helpers and check game rules by reading
 * components and on-screen text. Each test first calls Begin, directly or through StartLineGame,
 * which builds the scene and runs one frame. The tests cover fight rounds, persuasion scores, line
 * generation, health in the line minigame and dialogue paging.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

public class RuleTests
{
    [Fact]
    public void FightRoundsTakeBothSidesAtOnceAndBothGoneIsADefeat()
    {
        Begin();
        FightManager fight = Get<FightManager>("fight");
        // Both sides get probability (1,1) with one fighter each, so one Space press leaves both
        // sides at -1 damage, which must read as Defeat rather than a win for either.
        fight.demonProbability = fight.prisonerProbability = new Vector2(1, 1);
        fight.SetUpFight(1, 1);
        fight.EnableFight();
        Press(KeyCode.Space);
        Assert.Equal("Defeat", Text("fight_state"));
        Assert.Equal("-1", Text("prisoner_dmg"));
        Assert.Equal("-1", Text("demon_dmg"));

        // With prisoner probability (0,0) the prisoner deals no damage, so three demons lose one
        // per press. After two presses one demon is left and the fight goes on, and the third
        // press gives Victory.
        fight.prisonerProbability = new Vector2(0, 0);
        fight.SetUpFight(3, 1);
        fight.EnableFight();
        Press(KeyCode.Space);
        Press(KeyCode.Space);
        Assert.Equal("Fighting", Text("fight_state"));
        Assert.Equal("1 Demons", Text("demon_count"));
        Assert.Equal("1 Prisoner", Text("prisoner_count"));
        Assert.Equal("0", Text("prisoner_dmg"));
        Press(KeyCode.Space);
        Assert.Equal("Victory", Text("fight_state"));
        Assert.Equal("Strength: 0", Text("demon_strength"));
    }

    [Fact]
    public void ViablePrisonersNeedTenAndScoresOnlyRise()
    {
        Begin();
        PersuationScore a = Get<PersuationScore>("prisoner_a");
        a.SetScore(10);
        Get<PersuationScore>("prisoner_b").SetScore(9);
        Assert.Equal(1, Get<CountViableNPCs>("prisoners").CountPrisoner());
        a.SetScore(5);
        // The wait runs frames so the score text can refresh, and the lower SetScore must leave
        // both the score and its text at 10.
        Wait(0.02f);
        Assert.Equal(10, a.getScore());
        Assert.Equal("10", Text("prisoner_a_score"));
    }

    [Fact]
    public void LinesHaveTheirDifficultysLengthSpeedAndBandAndAClosedOutline()
    {
        Begin();
        LineGenerator generator = Get<LineGenerator>("minigame1");
        LineRenderer line = Get<LineRenderer>("line_up");
        (int difficulty, int min, int max, float speed, float band)[] cases = { (0, 15, 20, 4, 0.5f), (1, 20, 30, 4.5f, 0.75f), (2, 30, 40, 4.5f, 1), (3, 5, 7, 2, 0.5f) };
        foreach (var c in cases)
        {
            for (int i = 0; i < 20; i++)
            {
                generator.GenerateLine(c.difficulty);
                Assert.InRange(line.positionCount, c.min, c.max);
                Assert.Equal(c.speed, Get<MoveLine>("line").moveVel);
                Vector3[] dots = new Vector3[line.positionCount];
                line.GetPositions(dots);
                Vector2[] outline = Get<PolygonCollider2D>("line_up").GetPath(0);
                // The outline is every dot shifted 0.1 down, walked forward, then every dot
                // shifted 0.1 up, walked back. For example, 15 dots give 30 path points, and
                // outline[29] is dot 0 raised.
                Assert.Equal(2 * dots.Length, outline.Length);
                for (int k = 0; k < dots.Length; k++)
                {
                    Assert.InRange(dots[k].y, -c.band, c.band);
                    // The first dot must sit at x = 0, and each later dot must sit 1 to 1.5 to the
                    // right of the one before it.
                    Assert.InRange(k == 0 ? dots[k].x : dots[k].x - dots[k - 1].x, k == 0 ? 0 : 1, k == 0 ? 0 : 1.5f);
                    Assert.Equal(new Vector2(dots[k].x, dots[k].y - 0.1f), outline[k]);
                    Assert.Equal(new Vector2(dots[k].x, dots[k].y + 0.1f), outline[outline.Length - 1 - k]);
                }
            }
        }
    }

    [Fact]
    public void TouchingALineCostsHealthOncePerCooldownAndAKillZoneEndsTheRunAtZero()
    {
        StartLineGame();
        MiniGameManager manager = Get<MiniGameManager>("minigame1");
        List<float> hits = new List<float>();
        float health = manager.GetHealth();
        // The cursor is steered toward y = 1.5 for up to 3 seconds, about 150 frames at 50 per
        // second. The callback records the time of each drop in health.
        Steer(1.5f, 3, () =>
        {
            if (manager.GetHealth() < health)
            {
                hits.Add(Time.time);
                health = manager.GetHealth();
            }
            return true;
        });
        Assert.NotEmpty(hits);
        for (int i = 1; i < hits.Count; i++)
        {
            // Hits must be at least 0.5 seconds apart, with 0.001 of slack for frame timing.
            Assert.True(hits[i] - hits[i - 1] >= 0.5f - 0.001f);
        }
        Assert.Equal(manager.GetHealth().ToString(), Text("health"));

        // With W released for 1.5 seconds, the run must end: health at zero, the field hidden, the
        // viking shown and prisoner_a's score text reset to 0.
        Wait(1.5f);
        Assert.Equal(0, manager.GetHealth());
        Assert.False(Obj("minigame1_field").activeSelf);
        Assert.True(Obj("viking").activeSelf);
        Assert.Equal("0", Text("prisoner_a_score"));
    }

    [Fact]
    public void ClicksDuringADialogueTurnItsPagesInsteadOfStartingAnother()
    {
        Begin();
        FinishOpening();
        Hold(0.5f, KeyCode.D);
        Click();
        Wait(0.5f);
        // The second click must turn the open dialogue to its next page, checked by its text,
        // instead of starting another dialogue.
        Click();
        Wait(0.5f);
        Assert.Equal("Lights out at sundown.", Text("dialogue_text"));
    }
}
