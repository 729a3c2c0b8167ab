/*
 * Each test plays one part of the game end to end, by feeding typed commands through `Play` and
 * checking what the player printed, the shared `Control.controls` values, `PlayerPrefs` and the
 * save file. Every test starts from the main menu with a fresh save folder and a seeded random
 * generator, so printed text and enemy positions repeat from run to run. Commands run in the order
 * given, and their effects build on one another within a test.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of the game, played through the player as a user would.
public class Jobs : Played {

    [Fact]
    public void MainMenu_SavesTheNameGoesToEachSceneAndExits()
    {
        // The About screen prints "back to main menu" before its own return to the menu, and the
        // asserted block expects that line in that place.
        string output = Play("type Ann", "button Help", "button Back", "button About", "button Back", "button High_Score", "button Back");
        Assert.Equal("Ann", PlayerPrefs.GetString("Name"));
        Assert.Contains("scene Help\nscene Main_Menu\nscene About\nback to main menu\nscene Main_Menu\nscene High_Score\nscene Main_Menu", output);
        // `Program.Command` returns false for Exit, unlike the scene buttons before it.
        Assert.False(Program.Command("button Exit"));
    }

    [Fact]
    public void Story_TypesEachLineGoesOnWithAClickAndEndsInTheGame()
    {
        // Fourteen seconds lets the whole first line finish typing, and only then is the Next
        // sprite listed.
        string output = Play("button Play", "wait 14", "look");
        Assert.Contains("Story_Text: \"In the year of 2089, Alpha centaury galaxy and Bimasakti galaxy is distrubing each other\"\nNext: sprite Next", output);
        output = Play("click 1 1", "wait 10", "click 1 1", "wait 2", "look");
        Assert.Contains("BG_2", output);
        Assert.DoesNotContain("BG_1", output);
        // Four more lines, each typed and then clicked through, end the story in the game scene.
        Assert.Contains("scene Test", Play("wait 10", "click 1 1", "wait 12", "click 1 1", "wait 4", "click 1 1", "wait 4", "click 1 1", "wait 1"));
    }

    [Fact]
    public void Defence_EnemiesFlyInAndTakePopulationUnderTheHud()
    {
        // Escape skips the story, and the bare "keys" releases it again so it isn't held into the
        // game.
        string output = Play("button Play", "keys Escape", "keys", "wait 2", "look");
        Assert.Contains("Earth: sprite Earth_4, at 400,300\nHealth: fill 1.00\nText: \"1.000.000\"\nHigh_Score: \"Score : 4\"", output);
        Assert.Contains("Asteroid(Clone)", output);
        Play("wait 6");
        // After six more seconds, enemies have reached the Earth and lost it at least one person,
        // but fewer than 100000 in all. The count therefore stays six digits long, so one dot
        // after the third digit formats it: 950000 is shown as "950.000".
        Assert.InRange(Control.controls.population, 900000, 999999);
        Assert.Equal(Control.controls.population.ToString().Insert(3, "."), Find<Text>("Text").text);
    }

    [Fact]
    public void Shooting_BulletsTowardsThePointerKillAnEnemyForItsPoints()
    {
        InGame();
        Control.controls.score = 1000;
        GameObject asteroid = Find<Transform>("Asteroid(Clone)").gameObject;
        string output = "";
        for (int i = 0; i < 100 && asteroid != null; i++)
            output += Play($"hold {400 + 50 * asteroid.transform.position.x} {300 + 50 * asteroid.transform.position.y}", "wait 0.1");
        int shots = Regex.Matches(output, "sound: shot").Count;
        // Each shot costs 5, so adding back what the shots spent leaves the kill reward. For
        // example, 20 shots and an end score of 1010 give 1010 - 900 = 110.
        Assert.InRange(Control.controls.score - (1000 - 5 * shots), 100, 120);
        Assert.Equal(1000000, Control.controls.population);
    }

    [Fact]
    public void Losing_SavesTheScoreAndEndsTheGame()
    {
        Play("type Ann");
        InGame();
        Control.controls.score = 700;
        Play("wait 0.1");
        // Population is zeroed only after a frame has run with the new score, so the saved score
        // is 700.
        Control.controls.population = 0;
        Play("wait 0.1");
        Assert.Equal("gameover", Scene);
        Assert.Equal("{\"scored\":700.0,\"name\":\"Ann\"}", File.ReadAllText(SaveFile));
    }

    [Fact]
    public void GameOver_TypesThreeLinesAndEscapePlaysAgain()
    {
        InGame();
        Control.controls.population = 0;
        Assert.Contains("So you are failed to protect the earth\"", Play("wait 8", "look"));
        Assert.Contains("There is no hope for you. Good Bye\"", Play("click 1 1", "wait 4", "look"));
        Assert.Contains("THE EARTH IS DESTROYED. GAME OVER\"", Play("click 1 1", "wait 4", "look"));
        Assert.Contains("scene Test", Play("keys Escape"));
    }

    [Fact]
    public void HighScore_ShowsTheSavedScoreAndAsdDeletesIt()
    {
        // The save file is written before the scene opens, and the 1.1 s wait lets the scene read
        // and show it.
        File.WriteAllText(SaveFile, "{\"scored\":1234.0,\"name\":\"Ann\"}");
        Assert.Contains("Name: \"Ann\"\nScore: \"1234\"", Play("button High_Score", "wait 1.1", "look"));
        Play("keys A S D");
        Assert.False(File.Exists(SaveFile));
        // Reopening the scene after the delete shows the empty-file text.
        Assert.Contains("Name: \"Not Yet\"\nScore: \"Not Yet\"", Play("keys", "button Back", "button High_Score", "wait 1.1", "look"));
    }

    [Fact]
    public void Cheat_GivesAMillionAndTheEarthCantBeLost()
    {
        InGame();
        // In the game, A S D is the cheat. On the high score screen, the same keys delete the
        // save.
        Play("keys A S D");
        Assert.Equal(1000000, Control.controls.score);
        Control.controls.population = 0;
        Play("wait 1");
        Assert.Equal("Test", Scene);
    }

    [Fact]
    public void Pause_StopsTheGameFadesThePanelAndResumes()
    {
        InGame();
        Play("wait 1", "button Pause");
        int score = Control.controls.score;
        Transform asteroid = Find<Transform>("Asteroid(Clone)");
        Vector3 before = asteroid.position;
        Assert.Contains("Pause_Panel: alpha 1.00", Play("wait 3", "look"));
        Assert.Equal(score, Control.controls.score);
        Assert.Equal(before, asteroid.position);
        Assert.DoesNotContain("Pause_Panel", Play("button Resume", "wait 2", "look"));
        Assert.True(Control.controls.score > score);
        // Going to the menu from pause and pressing Play restarts the story from its first
        // letters.
        Assert.Contains("Story_Text: \"In the yea\"", Play("button Pause", "button Main_Menu", "button Play", "wait 5", "look"));
    }

    [Fact]
    public void PowerUps_TurretShieldAndMissilesEachBoughtOnce()
    {
        InGame();
        Play("keys A S D", "keys", "button Lazer", "button Shield", "button Missiler");
        // From the cheat's 1000000, the three power-ups cost 3000 together. The upper bound leaves
        // room for one point earned meanwhile.
        Assert.InRange(Control.controls.score, 997000, 997001);
        // Holding the pointer right of the Earth turns the turret so that its up vector points
        // along +x.
        Play("hold 700 300");
        Assert.True(Find<Transform>("Lazer_Turret").up.x > 0.99f);
        string output = Play("release", "wait 8", "look", "button Lazer", "button Shield", "button Missiler");
        Assert.Contains("Shield_Field: sprite Shield_Field", output);
        Assert.Contains("Missile(Clone)", output);
        Assert.Contains("can't click Lazer\ncan't click Shield\ncan't click Missiler", output);
        Assert.True(Control.controls.score > 997000 + 300);
        Assert.Equal(1000000, Control.controls.population);
    }

    [Fact]
    public void Upgrades_EachCostDoublesUntilItsLimit()
    {
        InGame();
        // Pausing keeps enemies from changing the score while it is counted.
        Play("button Pause");
        Control.controls.score = 20000;
        Play("button Reload", "button Reload", "button Reload", "button Reload", "button Damage", "button Damage",
            "button Accuracy", "button Accuracy", "button Accuracy", "button Bullet_Speed", "button Bullet_Speed");
        // The totals fit doubling costs: 250+500+1000+2000 = 3750 for Reload, 1000+2000 for
        // Damage, 1000+2000+4000 for Accuracy and 500+1000 for Bullet_Speed.
        Assert.Equal(20000 - 3750 - 3000 - 7000 - 1500, Control.controls.score);
        Assert.Equal(0.1f, Control.controls.reload_time, 3);
        // Starting from 1000, 70, 10 and a cost of 5 per shot, the upgrades end at these values.
        Assert.Equal(new[] { 3000f, 100f, 14f, 15f }, new[] { Control.controls.bullet_damage, Control.controls.Accuracy, Control.controls.bullet_speed, Control.controls.bullet_cost });
        // Reload and Accuracy are at their limits after these clicks. Damage and Bullet_Speed are
        // not checked here.
        Assert.Contains("can't click Reload\ncan't click Accuracy", Play("button Reload", "button Accuracy"));
    }

    [Fact]
    public void Help_NextPrevAndBack()
    {
        Play("button Help", "wait 0.1");
        Assert.Contains("Page_2", Play("button Next", "look"));
        string output = Play("button Prev", "look");
        Assert.Contains("Page_1", output);
        Assert.DoesNotContain("Page_2", output);
        Assert.Contains("scene Main_Menu", Play("button Back"));
    }

    [Fact]
    public void About_TypesTheCreditsAndGoesBack()
    {
        Assert.Contains("THANKS FOR PLAYING\"", Play("button About", "wait 8", "look"));
        Assert.Contains("scene Main_Menu", Play("button Back"));
    }

    [Fact]
    public void Sounds_TheShotAndTheBossPlay()
    {
        InGame();
        Assert.Contains("sound: shot", Play("hold 400 500"));
        // The boss sound only comes after about a minute of play.
        Assert.Contains("sound: boss", Play("release", "wait 61"));
    }
}
