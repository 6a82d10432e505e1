/*
 * Tests drive the game by hand, one frame at a time, instead of letting MonoGame run its loop.
 * Play builds each frame from a faked KeyboardState and calls Game1.UpdateGame, keeping the
 * previous state so that a key held in one frame and released in the next counts as a single
 * press. Start and InBattle give the entry points. Until presses A wherever the game waits for the
 * player, so a whole battle can be played without choosing moves. The test classes run story,
 * battle, skill, turn, ending, save, purchase and stat cases on a fresh Game1 each.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Molly_the_Were_Zompire_RPG;
using Xunit;

// Each test opens the game's window, and only one game runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A player's frames: keys held for a frame, then let go, through Game1.UpdateGame.
/// </summary>
static class Play
{
    /// <summary>
    /// The game after its first frame, which shows the story's first page.
    /// </summary>
    public static Game1 Start()
    {
        Game1 game = new Game1();
        // This frame and the one in Exits are the only frames that go through MonoGame itself;
        // every other frame is a direct UpdateGame call made by Frame.
        game.RunOneFrame();
        return game;
    }

    /// <summary>
    /// The game past its story, with battle n about to begin.
    /// </summary>
    public static Game1 InBattle(int n)
    {
        Game1 game = Start();
        // Setting mainMode and clearing the message flag by hand skips the story pages. After the
        // first frame, message is still 1 while the intro page waits, as the first test checks.
        game.myQuest.mainMode = "Battle";
        game.mySys.message = 0;
        game.StartBattle(n);
        return game;
    }

    /// <summary>
    /// The old state is saved before the new one is set, so the game can compare the two and see
    /// which keys went down on this frame. Passing 0 to UpdateGame lets no time pass, so timed
    /// story pauses move on only in tests that pass a number themselves (4 and 60 in the story
    /// test).
    /// </summary>
    public static void Frame(Game1 game, params Keys[] keys)
    {
        game.myKeysLast = game.myKeys;
        game.myKeys = new KeyboardState(keys);
        game.UpdateGame(0);
    }

    /// <summary>
    /// The empty second frame releases every key. Without it, a second Press of the same key would
    /// look like a key still held, and the game would not count it as a new press.
    /// </summary>
    public static void Press(Game1 game, Keys key)
    {
        Frame(game, key);
        Frame(game);
    }

    /// <summary>
    /// Moves the cursor to the option and picks it.
    /// </summary>
    public static void Choose(Game1 game, string option)
    {
        // IndexOf gives -1 when the option is missing, which the assert turns into a readable
        // failure. The loop only presses Down, so it needs the cursor to start at or above the
        // option; if the cursor is below it, A picks whatever sits under the cursor.
        int index = Array.IndexOf(game.myMenu[0].option, option);
        Assert.True(index >= 0, option + " is not on the menu");
        while (game.myMenu[0].current[0] < index)
        {
            Press(game, Keys.Down);
        }
        Press(game, Keys.A);
    }

    /// <summary>
    /// Plays on until done holds, pressing A wherever the game waits for the player: through
    /// messages, and for an ally the first option and the first target.
    /// </summary>
    public static void Until(Game1 game, Func<bool> done, Action eachFrame = null)
    {
        // The 3000-iteration cap keeps a stuck game from hanging the run. Each iteration is one or
        // two frames, and the assert after the loop turns a stuck game into a failure.
        for (int i = 0; i < 3000 && !done(); i++)
        {
            if (eachFrame != null)
            {
                eachFrame();
            }
            // The three waiting states all take A. A message box is closed by A. An ally's menu
            // takes the option under the cursor (Attack at the top), then in target mode the
            // target at cursor 0. On the battle choice menu, A takes the first listed battle.
            if (game.mySys.message == 1 || game.mySys.BattleMode == "Player Control" || game.mySys.subMode == "Choose Battle")
            {
                Press(game, Keys.A);
            }
            else
            {
                // With nothing to answer, an empty frame lets enemy turns, effects and messages
                // run on.
                Frame(game);
            }
        }
        Assert.True(done());
    }

    /// <summary>
    /// Plays on until this ally's menu waits for a choice.
    /// </summary>
    public static void ToTurn(Game1 game, int ally)
    {
        // initialize == 0 and a menu not in visual mode mean the ally's option list is set up and
        // no target pick is open. The test can then call Choose right away.
        Until(game, () => game.mySys.BattleMode == "Player Control" && game.mySys.currentTurn == ally && game.mySys.message == 0 && game.mySys.initialize == 0 && !game.myMenu[0].visual);
    }

    public static bool Says(Game1 game, string text)
    {
        // Requiring message == 1 keeps text left in the box from an already closed message from
        // matching.
        return game.mySys.message == 1 && game.myTextBox.text.Contains(text);
    }

    /// <summary>
    /// True once the game has asked to close, seen on the frame after.
    /// </summary>
    public static bool Exits(Game1 game)
    {
        // The handler is attached before the extra frame runs. An exit asked for during an earlier
        // UpdateGame is therefore seen when that frame is processed.
        bool exited = false;
        game.Exiting += (sender, args) => exited = true;
        game.RunOneFrame();
        return exited;
    }
}

public class StartAndStoryTests
{
    [Fact]
    public void TheFirstFrameShowsTheIntroFirstPageInThe1280x720Window()
    {
        using (Game1 game = Play.Start())
        {
            Assert.Equal(1280, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            Assert.Equal(720, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            Assert.Equal(1, game.mySys.message);
            // The line keeps its quote marks, so the first story page is checked exactly,
            // character for character.
            Assert.Equal("\"My name is Molly.  This is my story.\"", game.myTextBox.line[0]);
        }
    }

    [Fact]
    public void TheStoryPagesOnAndLeadsIntoBattleA()
    {
        using (Game1 game = Play.Start())
        {
            // Page 0 does not wait for A: a pause moves it on.
            game.UpdateGame(4);
            // The pause of 4 alone moved page 0 on. Page 1 then needs A to reach page 2.
            Assert.Equal(1, game.myQuest.page);
            Play.Press(game, Keys.A);
            Assert.Equal(2, game.myQuest.page);

            // Page 2 waits for A however long it is shown, and takes more than one box.
            game.UpdateGame(60);
            // Even after 60, the box has not scrolled itself. Each later A shows the next box of
            // page 2, so more than one press means the page overflows one box.
            Assert.Equal(0, game.myTextBox.startLine);
            int boxes = 0;
            while (game.myQuest.page == 2)
            {
                Play.Press(game, Keys.A);
                boxes++;
            }
            Assert.True(boxes > 1);

            // The closing "Let's press A!" line is shown on its own. One more A leaves the story
            // and starts battle 0.
            Assert.Equal("Let's press A!", game.myTextBox.line[0]);
            Play.Press(game, Keys.A);

            Assert.Equal("Battle", game.myQuest.mainMode);
            Assert.Equal(0, game.mySys.whichBattle);
            // There are always five monster slots. Slots without a monster in this battle keep an
            // empty name.
            Assert.Equal(new[] { "Bandit", "Bandit", "", "", "" }, game.myMonster.Select(m => m.name));
        }
    }

    [Fact]
    public void FitBoxRealLosesNoWordAndWritesNoLineWiderThanTheBox()
    {
        using (Game1 game = Play.Start())
        {
            // Determine(0, 2) fills the text entries, and FitBoxReal wraps them into lines. The
            // test looks only at the result, so any text whose entries fit the checks below would
            // do.
            game.myTextBox.Determine(0, 2);
            game.FitBoxReal();

            string[] lines = game.myTextBox.line.Where(l => l != "").ToArray();
            char[] space = { ' ' };
            // Both sides are joined and split on spaces with empty pieces dropped. Equal word
            // lists mean wrapping added, dropped and reordered no word, whatever spacing it used
            // between them.
            Assert.Equal(string.Join(" ", game.myTextBox.text).Split(space, StringSplitOptions.RemoveEmptyEntries), string.Join(" ", lines).Split(space, StringSplitOptions.RemoveEmptyEntries));
            // Width is measured with the same SpriteFont the game draws with, against the box's
            // inner width, myX2 - myX1.
            Assert.All(lines, l => Assert.True(game.myFont.MeasureString(l).X <= game.myTextBox.myX2 - game.myTextBox.myX1));
            // Each entry begins a new line.
            Assert.Equal("Orbiting this", lines.First(l => l.StartsWith("Orbiting")).Substring(0, 13));
            // More lines than maxLines shows that the layout keeps the whole text rather than
            // cutting it at one box. Paging through boxes shows the rest.
            Assert.True(lines.Length > game.myTextBox.maxLines);
        }
    }
}

public class BattleTests
{
    [Fact]
    public void ARoundOrdersTheFightersByAgilityAndShowsItsBanner()
    {
        using (Game1 game = Play.InBattle(0))
        {
            // One frame after StartBattle builds the first round's order. Read with the comment
            // below, each entry is a fighter number counting from 1, allies first (Molly 1, Umiko
            // 2, Raven 3, Sleet 4) and monsters after (5 and 6).
            Play.Frame(game);

            // Umiko (Agi 12), Molly (10), Raven (9), Sleet (8), then the two Bandits (4); the
            // empty monster slots are out.
            Assert.Equal(new[] { 2, 1, 3, 4, 5, 6, 0, 0, 0 }, game.mySys.turn);
            Assert.Equal("Round 1...Fight!", game.myTextBox.text[0]);
            Assert.Equal("Current Power-Up: None", game.myTextBox.text[1]);
        }
    }

    [Fact]
    public void AnAllyAttackHurtsTheChosenMonsterWithItsMessage()
    {
        using (Game1 game = Play.InBattle(0))
        {
            // Umiko is ally 1. Right moves the target cursor from the first Bandit to the second,
            // and A attacks it.
            Play.ToTurn(game, 1);
            Play.Choose(game, "Attack");
            Play.Press(game, Keys.Right);
            Play.Press(game, Keys.A);

            // The first Bandit keeps 25 HP. The second falls from the same 25 to 14, matching the
            // 11 HP in the message.
            Assert.Equal(25, game.myMonster[0].HP);
            Assert.Equal(14, game.myMonster[1].HP);
            Assert.Equal("Umiko attacks the Bandit for 11HP of damage.", game.myTextBox.text[0]);
        }
    }

    [Fact]
    public void EachAllyMenuShowsItsSkillGroupsWithDescriptionsAndBGoesBack()
    {
        string[][] groups =
        {
            new[] { "Ninja Skills", "Assassinate", "Night Breeze", "Shobo Strike", "Ninja Stars", "Penumbral Replication" },
            new[] { "Pirate Skills", "Walk the Plank", "Molotov Rum", "Flintlock Pistol", "Arr!" },
            new[] { "Werewolf Skills", "Howl at the Moon", "Frothing Bite", "Wolf Pack" },
            new[] { "Zombie Skills", "Braaains", "Bury Alive", "Mob Mentality" },
            new[] { "Vampire Skills", "Blood Transfusion", "Charm", "Batter Up" },
            new[] { "Heroine Skills", "Holy Light", "Divine Retribution", "Chosen One" },
            new[] { "Darkness Skills", "Extinguish Life", "Death Chime", "Shadow Explosion", "Waves of Darkness", "Endless Night" },
            new[] { "Nightmare Skills", "Restless Dreams", "Drowsy", "Hopelessness", "Corruption" },
            new[] { "Star Skills", "Summon Groupie", "Jam Session", "Sign Autograph", "Star Presence" },
            new[] { "Guitar Skills", "Electric Guitar", "Guitar Smash", "Windmill", "Power Chord" },
            new[] { "Song Skills", "Boy Band Ditty", "Heavy Metal Anthem", "Prog Rock Madrigal" },
        };
        // Allies come to their turns in the order Umiko, Molly, Raven, Sleet, so groups are listed
        // in that order. groupCount is indexed by ally: Molly 4 (Werewolf to Heroine), Umiko 2
        // (Ninja, Pirate), Raven 2, Sleet 3, eleven groups in all.
        int[] order = { 1, 0, 2, 3 };
        int[] groupCount = { 4, 2, 2, 3 };

        using (Game1 game = Play.InBattle(5))
        {
            Menu menu = game.myMenu[0];
            int next = 0;

            foreach (int ally in order)
            {
                Play.ToTurn(game, ally);
                string[] top = menu.option.Take(menu.numOptions).ToArray();
                // The top menu is Attack followed by the heading of each of this ally's groups, in
                // the same order as the rows.
                Assert.Equal(new[] { "Attack" }.Concat(groups.Skip(next).Take(groupCount[ally]).Select(g => g[0])), top);
                Assert.All(menu.description.Take(menu.numOptions), d => Assert.NotEqual("", d));

                for (int i = 0; i < groupCount[ally]; i++, next++)
                {
                    Play.Choose(game, groups[next][0]);
                    Assert.Equal(groups[next].Skip(1), menu.option.Take(menu.numOptions));
                    // Every skill's description states its cost, so each one contains " MP.".
                    Assert.All(menu.description.Take(menu.numOptions), d => Assert.Contains(" MP.", d));
                    // B backs out of the group. The top menu must come back unchanged for the next
                    // group to be chosen from it.
                    Play.Press(game, Keys.B);
                    Assert.Equal(top, menu.option.Take(menu.numOptions));
                }

                // Attacking the first target ends the turn, so ToTurn can reach the next ally in
                // order.
                Play.Choose(game, "Attack");
                Play.Press(game, Keys.A);
            }
        }
    }

    [Fact]
    public void ASkillGroupListsTheSkillsOfTheAllysLevel()
    {
        using (Game1 game = Play.InBattle(0))
        {
            Play.ToTurn(game, 0);
            // Levels 7, 8, 15 and 16 give 1, 2, 2 and 3 Werewolf skills. A skill is added on
            // reaching 8 and another on reaching 16, and nothing changes from 8 to 15.
            int[] levels = { 7, 8, 15, 16 };
            int[] skills = { 1, 2, 2, 3 };

            for (int i = 0; i < levels.Length; i++)
            {
                game.myChar[0].LV = levels[i];
                Play.Choose(game, "Werewolf Skills");
                Assert.Equal(skills[i], game.myMenu[0].numOptions);
                Play.Press(game, Keys.B);
            }
        }
    }

    [Fact]
    public void TheTargetCursorStepsOverFallenMonstersAndBCancels()
    {
        using (Game1 game = Play.InBattle(3))
        {
            // Monster 1 is down before the first turn, so the target cursor must never rest on it.
            game.myMonster[1].HP = 0;
            Play.ToTurn(game, 1);
            Play.Choose(game, "Attack");
            Menu menu = game.myMenu[0];

            Assert.True(menu.visual);
            Assert.Equal(0, menu.current[0]);
            Play.Press(game, Keys.Right);
            // From 0, one Right skips the fallen monster 1 and lands on 2. Right again stays at 2,
            // the last living monster. Left skips back to 0.
            Assert.Equal(2, menu.current[0]);
            Play.Press(game, Keys.Right);
            Assert.Equal(2, menu.current[0]);
            Play.Press(game, Keys.Left);
            Assert.Equal(0, menu.current[0]);

            // B leaves target mode for the option list without attacking, so monster 0 keeps its
            // 15 HP.
            Play.Press(game, Keys.B);
            Assert.False(menu.visual);
            Assert.Equal("Attack", menu.option[0]);
            Assert.Equal(15, game.myMonster[0].HP);
        }
    }
}

public class SkillTests
{
    [Fact]
    public void SignAutographMakesAFanWhoseAttackIsAQuarterStronger()
    {
        using (Game1 game = Play.InBattle(5))
        {
            Play.ToTurn(game, 3);
            Play.Choose(game, "Star Skills");
            Play.Choose(game, "Sign Autograph");
            // Sign Autograph targets allies, and cursor 0 is Molly. A gives her the Fan effect.
            Assert.Equal(0, game.myMenu[0].current[0]);
            Play.Press(game, Keys.A);
            Assert.Equal("Molly is happy (all stats are boosted).", game.myTextBox.text[1]);

            Play.ToTurn(game, 0);
            Play.Choose(game, "Attack");
            int before = game.myMonster[0].HP;
            // Molly acts after Sleet in battle 5, so her attack here is the first one made with
            // the Fan boost.
            Play.Press(game, Keys.A);
            // Strength 13 becomes 16, less the Bandit Chief's defense of 4.
            Assert.Equal(12, before - game.myMonster[0].HP);
        }
    }

    [Fact]
    public void EndlessNightSendsWavesAtTheStartOfEachRound()
    {
        using (Game1 game = Play.InBattle(5))
        {
            Play.ToTurn(game, 2);
            Play.Choose(game, "Darkness Skills");
            Play.Choose(game, "Endless Night");
            Assert.Equal("Raven casts Endless Night.", game.myTextBox.text[0]);
            // Casting costs MP once here. The check at the end shows the waves cost no more.
            Assert.Equal(29, game.myChar[2].MP);

            Play.Until(game, () => Play.Says(game, "Round 2...Fight!"));
            // The HP snapshot is taken at the Round 2 banner. The waves land after it, so each
            // difference is one wave's damage.
            int[] before = game.myMonster.Select(m => m.HP).ToArray();
            Play.Until(game, () => Play.Says(game, "Waves of darkness assault the enemies at the beginning of the round."));
            // Magic 14 against MDef 2, doubled by the Chief's weakness to darkness; 14 on each Bandit.
            Assert.Equal(24, before[0] - game.myMonster[0].HP);
            Assert.Equal(14, before[1] - game.myMonster[1].HP);
            // MP is still 29 after the wave: only the cast took MP.
            Assert.Equal(29, game.myChar[2].MP);
        }
    }

    [Fact]
    public void RestlessDreamsPutsAMonsterToSleepAndAHitWakesIt()
    {
        using (Game1 game = Play.InBattle(0))
        {
            Play.ToTurn(game, 2);
            Play.Choose(game, "Nightmare Skills");
            Play.Choose(game, "Restless Dreams");
            Play.Press(game, Keys.Right);
            Play.Press(game, Keys.A);
            Assert.Equal(new[] { "Raven casts Restless Dreams.", "The Bandit falls asleep." }, game.myTextBox.text.Take(2));
            // Sleep holds 2 after the spell. The attack that follows sets it back to 0.
            Assert.Equal(2, game.myMonster[1].Sleep);

            Play.ToTurn(game, 3);
            Play.Choose(game, "Attack");
            Play.Press(game, Keys.Right);
            Play.Press(game, Keys.A);
            // text[0] holds the attack line. The wake-up line follows it in text[1].
            Assert.Equal("The Bandit wakes up.", game.myTextBox.text[1]);
            Assert.Equal(0, game.myMonster[1].Sleep);
        }
    }

    [Fact]
    public void JamSessionGivesSleetTwoMoreActionsThisRound()
    {
        using (Game1 game = Play.InBattle(5))
        {
            Play.ToTurn(game, 3);
            Play.Choose(game, "Star Skills");
            Play.Choose(game, "Jam Session");

            // Jam Session gives two extra actions. After each message closes, the turn is still
            // Sleet's (ally 3) in Player Control.
            for (int i = 0; i < 2; i++)
            {
                Play.Until(game, () => game.mySys.message == 0);
                Assert.Equal(3, game.mySys.currentTurn);
                Assert.Equal("Player Control", game.mySys.BattleMode);
                Play.Choose(game, "Attack");
                Play.Press(game, Keys.A);
            }

            // Once both extra actions are used, control passes to the monsters.
            Play.Until(game, () => game.mySys.message == 0);
            Assert.Equal("Enemy Control", game.mySys.BattleMode);
        }
    }

    [Fact]
    public void NotEnoughMPSaysSoAndGivesTheSameAllyHerMenuAgain()
    {
        using (Game1 game = Play.InBattle(0))
        {
            // One MP is less than Extinguish Life costs. Poison 3 checks that a refused skill does
            // not start the turn over and tick the poison a second time.
            game.myChar[2].MP = 1;
            game.myChar[2].Poison = 3;
            Play.ToTurn(game, 2);
            int hp = game.myChar[2].HP;
            Play.Choose(game, "Darkness Skills");
            Play.Choose(game, "Extinguish Life");

            Assert.Equal("You don't have enough MP to use that skill.", game.myTextBox.text[0]);
            // The refusal hands the turn back to Raven. Her top menu lists Darkness Skills second,
            // after Attack.
            Play.ToTurn(game, 2);
            Assert.Equal("Darkness Skills", game.myMenu[0].option[1]);
            // A refused skill takes no MP.
            Assert.Equal(1, game.myChar[2].MP);
            // The poison ticked at the start of the turn, and not again.
            Assert.Equal(hp, game.myChar[2].HP);
        }
    }
}

public class TurnTests
{
    [Fact]
    public void MonstersCastFireballOnAllAndAttackTheFirstLivingAlly()
    {
        using (Game1 game = Play.InBattle(1))
        {
            // Molly is down with no lives left, and the others' attacks do nothing.
            game.myChar[0].HP = 0;
            // With no extra lives, Molly stays down and is not offered Revive.
            game.mySys.extraLives = 0;
            for (int i = 0; i < 4; i++)
            {
                // Strength 0 makes the allies' attacks harmless, so the monsters survive long
                // enough to act.
                game.myChar[i].Str = 0;
            }

            Play.Until(game, () => Play.Says(game, "The fireball deals 7-9HP of damage to your party."));
            // Molly stays at 0 and the other three each lost 7 to 9 HP from the fireball.
            Assert.Equal(new[] { 0, 41, 38, 42 }, game.myChar.Take(4).Select(c => c.HP));
            Play.Until(game, () => Play.Says(game, "The Bandit attacks Umiko for 8HP of damage."));
            // Molly is down, so the Bandit attacks Umiko, the first living ally: 41 less 8 is 33.
            Assert.Equal(33, game.myChar[1].HP);
        }
    }

    [Fact]
    public void AFallenAllysTurnOffersReviveWhileExtraLivesRemain()
    {
        using (Game1 game = Play.InBattle(0))
        {
            game.myChar[0].HP = 0;
            game.myChar[0].Poison = 3;
            // Until waits for Molly's turn to show the Revive menu, rather than her usual options.
            Play.Until(game, () => game.mySys.currentTurn == 0 && game.mySys.message == 0 && game.myMenu[0].option[0] == "Revive");
            Assert.Equal("Don't Revive", game.myMenu[0].option[1]);
            Assert.NotEqual("", game.myMenu[0].description[0]);

            Play.Press(game, Keys.A);
            Assert.Equal("Molly is revived!", game.myTextBox.text[0]);
            // Revival restores 60 HP, clears the poison and uses one extra life, leaving 2.
            Assert.Equal(60, game.myChar[0].HP);
            Assert.Equal(0, game.myChar[0].Poison);
            Assert.Equal(2, game.mySys.extraLives);

            // On her next turn Molly is alive, so the usual menu comes back.
            Play.ToTurn(game, 0);
            Assert.Equal("Attack", game.myMenu[0].option[0]);
        }
    }
}

public class EndTests
{
    [Fact]
    public void AWonBattleLeavesTheChoiceMenuAndItsRewardActsInTheNextRoundZero()
    {
        using (Game1 game = Play.InBattle(0))
        {
            // Until's A presses pick Attack on the first target every turn, which is enough to win
            // battle 0.
            Play.Until(game, () => Play.Says(game, "You are victorious!"));
            // Winning restores every ally to full HP.
            Assert.All(game.myChar.Take(4), c => Assert.Equal(c.MaxHP, c.HP));

            Play.Until(game, () => game.mySys.subMode == "Choose Battle");
            // The choice menu fills all five option slots with the battles after A.
            Assert.Equal(new[] { "Battle B", "Battle C", "Battle D", "Battle E", "Boss Battle" }, game.myMenu[0].option);

            // A picks Battle B, which is whichBattle 1. Its power-up stuns both Bandits in round
            // 0, before the first ally acts.
            Play.Press(game, Keys.A);
            Assert.Equal(1, game.mySys.whichBattle);
            Assert.Equal("Current Power-Up: All enemies begin the battle stunned.", game.myTextBox.text[1]);
            Assert.Equal(1, game.myMonster[0].Stun);
            Assert.Equal(1, game.myMonster[1].Stun);
        }
    }

    [Fact]
    public void AVictoryOnTheRoundsLastTurnStartsNoNewRound()
    {
        using (Game1 game = Play.InBattle(0))
        {
            // The second Bandit acts last in the round and dies of poison on its own turn.
            game.myMonster[0].HP = 0;
            game.myMonster[1].HP = 1;
            game.myMonster[1].Poison = 5;
            for (int i = 0; i < 4; i++)
            {
                game.myChar[i].Str = 0;
            }

            Play.Until(game, () => Play.Says(game, "You are victorious!"));
            Play.Until(game, () => game.mySys.subMode == "Choose Battle");
            // The battle ended on the round's last turn, so round stays 1 rather than moving to 2.
            Assert.Equal(1, game.mySys.round);
        }
    }

    [Fact]
    public void WinningAllSixBattlesEndsTheGameWithAClosingMessage()
    {
        using (Game1 game = Play.InBattle(0))
        {
            int won = 0;
            // Each frame kills every monster. A frame that finds a monster alive means a new
            // battle has started, so it is counted.
            Play.Until(game, () => game.mySys.subMode == "Win", () =>
            {
                if (game.myMonster.Any(m => m.HP != 0))
                {
                    won++;
                }
                foreach (Monster monster in game.myMonster)
                {
                    monster.HP = 0;
                }
            });
            // Exactly six battles were started and won before subMode reached "Win".
            Assert.Equal(6, won);
            Assert.True(game.myBattle.All(b => b.completed));

            // One more frame shows the closing message. A closes it, and the game asks to exit.
            Play.Frame(game);
            Assert.Equal("All six battles are won!", game.myTextBox.text[0]);
            Play.Press(game, Keys.A);
            Assert.True(Play.Exits(game));
        }
    }

    [Fact]
    public void ALostBattleEndsTheGameWithAClosingMessage()
    {
        using (Game1 game = Play.InBattle(0))
        {
            // Every ally is set to 0 HP, so the battle is lost on the first check.
            foreach (Character ally in game.myChar)
            {
                ally.HP = 0;
            }

            Play.Until(game, () => game.mySys.BattleMode == "Battle Lose");
            Play.Frame(game);
            Assert.Equal("Your whole party has fallen.", game.myTextBox.text[0]);
            Play.Press(game, Keys.A);
            Assert.True(Play.Exits(game));
        }
    }

    [Fact]
    public void EscapeClosesTheGame()
    {
        using (Game1 game = Play.Start())
        {
            // A single frame holding Escape is enough; the exit is seen on the next frame.
            Play.Frame(game, Keys.Escape);
            Assert.True(Play.Exits(game));
        }
    }
}

public class SaveAndPurchaseTests
{
    [Fact]
    public void XSavesTheScoreAndYLoadsItBackOnTheBattleChoiceMenu()
    {
        // On Unix, .NET reads LocalApplicationData from XDG_DATA_HOME. The storage stub builds its
        // container folder from that, so saves land in a fresh temporary folder.
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        string home = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
        try
        {
            using (Game1 game = Play.InBattle(0))
            {
                // Killing both Bandits every frame ends battle 0 and reaches the choice menu
                // quickly.
                Play.Until(game, () => game.mySys.subMode == "Choose Battle", () => game.myMonster[0].HP = game.myMonster[1].HP = 0);

                // With no save, a load leaves the score as it was.
                game.mySys.score = new[] { 5, 6 };
                // No save file exists yet, so Y must leave the score untouched.
                Play.Press(game, Keys.Y);
                Assert.Equal(new[] { 5, 6 }, game.mySys.score);

                // A shorter save replaces a longer one whole.
                game.mySys.score = new[] { 4200, 3000 };
                // Two numbers of four digits are saved first, then two numbers of one digit.
                // Loading 7 and 8 exactly shows the second save left nothing of the first.
                Play.Press(game, Keys.X);
                game.mySys.score = new[] { 7, 8 };
                Play.Press(game, Keys.X);
                // The save goes to Molly.sav in a container named StorageDemo, under the
                // redirected folder.
                Assert.True(File.Exists(Path.Combine(folder, "StorageDemo", "Molly.sav")));

                game.mySys.score = new[] { 0, 0 };
                Play.Press(game, Keys.Y);
                Assert.Equal(new[] { 7, 8 }, game.mySys.score);
                // Loading keeps the player on the battle choice menu.
                Assert.Equal("Choose Battle", game.mySys.subMode);
            }
        }
        finally
        {
            // home may be null, and setting null removes the variable again, as it was before the
            // test.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        }
    }

    [Fact]
    public void OnlyASignedInLiveGamerAllowedToPurchaseCanBuyTheGame()
    {
        try
        {
            // No gamer is signed in on controller One, so the slot is null and buying is refused.
            Assert.False(Game1.CanPlayerBuyGame(PlayerIndex.One));

            SignedInGamer gamer = new SignedInGamer();
            gamer.Privileges.AllowPurchaseContent = true;
            Gamer.SignedInGamers[PlayerIndex.One] = gamer;
            // Signed in but not to Live, the gamer still cannot buy, even with the purchase
            // privilege.
            Assert.False(Game1.CanPlayerBuyGame(PlayerIndex.One));

            gamer.IsSignedInToLive = true;
            Assert.True(Game1.CanPlayerBuyGame(PlayerIndex.One));
            // Controller Two has no gamer, so the answer there stays false.
            Assert.False(Game1.CanPlayerBuyGame(PlayerIndex.Two));
        }
        finally
        {
            // SignedInGamers is static and lives across tests, so the slot is cleared even if an
            // assert fails.
            Gamer.SignedInGamers[PlayerIndex.One] = null;
        }
    }
}

public class CharacterTests
{
    [Fact]
    public void DefPowerAddsBeforeTheMultiplierAndAFanHasEveryStatAQuarterHigher()
    {
        Character ally = new Character();
        ally.Str = 13;
        ally.Def = 4;
        ally.DefPower = 5;
        ally.DefKaja = 1.25;

        Assert.Equal(11, ally.TrueDef());
        // Strength is 13 before the Fan effect, with StrKaja as Reset leaves it.
        Assert.Equal(13, ally.TrueStrength());

        ally.EffectName[0] = "Fan";
        // As a fan, defense becomes (4 + 5) × 1.25 × 1.25 = 14.0625, floored to 14. Strength
        // becomes 13 × 1.25 = 16.25, floored to 16.
        Assert.Equal(14, ally.TrueDef());
        Assert.Equal(16, ally.TrueStrength());
    }
}
