/*
 * Each test sets shared game state directly, then runs short waits, so that a single rule can be
 * checked: HUD formatting, sprite thresholds, bullet and enemy damage trades, high score saving,
 * fire cost and reload, shop limits, shield regrowth and missile retargeting. `Quiet` removes
 * spawned enemies, so that only the objects a test spawns itself can interact.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules and branches that the jobs rest on.
public class Rules : Played {

    [Fact]
    public void Hud_DotsEveryThreeDigitsAndABarMovingTowardsThePopulationsShare()
    {
        InGame();
        Image bar = Find<Image>("Health");
        Control.controls.population = 500000;
        Play("wait 0.02");
        // The bar eases towards the share rather than jumping to it. After one short frame it is
        // still above 0.9, and five seconds later it sits at 0.5.
        Assert.InRange(bar.fillAmount, 0.9f, 0.99f);
        Play("wait 5");
        Assert.InRange(bar.fillAmount, 0.49f, 0.51f);
        // A dot goes before each group of three digits counted from the right, so 12345 is shown
        // as "12.345" and 123 gets no dot.
        foreach (var (population, shown) in new[] { (1234567, "1.234.567"), (12345, "12.345"), (123, "123") })
        {
            Control.controls.population = population;
            Play("wait 0.02");
            Assert.Equal(shown, Find<Text>("Text").text);
        }
    }

    [Fact]
    public void EarthSprite_FollowsThePopulationsShareInQuarters()
    {
        InGame();
        // 750000 is the lowest count that still shows Earth_3, one less shows Earth_2, and 250000
        // and below show Earth_1.
        foreach (var (population, sprite) in new[] { (1000000, "Earth_4"), (750000, "Earth_3"), (749999, "Earth_2"), (250000, "Earth_1"), (100000, "Earth_1") })
        {
            Control.controls.population = population;
            Play("wait 0.02");
            Assert.Equal(sprite, Find<SpriteRenderer>("Earth").sprite.name);
        }
    }

    [Fact]
    public void Bullet_TradesDamageWithAnEnemyAndAOneHitMeteorAlwaysDies()
    {
        InGame();
        Quiet();
        // Bullet and enemy each lose the other's damage: 300 against 1000 leaves the enemy at -700
        // and the bullet at 700. The meteor ends at -999499 while the bullet keeps its 1, so a
        // single hit kills it.
        foreach (var (prefab, x, enemyDamage, bulletDamage, enemyLeft, bulletLeft) in new[] {
            ("Asteroid", -5f, 300f, 1000f, -700f, 700f), ("Asteroid", 0f, 5000f, 1000f, 4000f, -4000f), ("Meteor", 5f, 500f, 1f, -999499f, 1f) })
        {
            Bullet bullet = Spawn<Bullet>("Bullet", x, 4);
            Enemesis enemy = Spawn<Enemesis>(prefab, x, 7);
            bullet.demage = bulletDamage;
            Play("wait 0.02");
            // The enemy's damage is set only after a frame has run, while the bullet's is set
            // before it.
            enemy.demage = enemyDamage;
            // Placing the enemy on the bullet forces the hit without waiting for them to meet.
            enemy.transform.position = bullet.transform.position;
            Play("wait 0.2");
            Assert.Equal((enemyLeft, bulletLeft), (enemy.demage, bullet.demage));
            // A value below zero means the object was destroyed, which Unity reports as equal to
            // null.
            Assert.Equal(bulletLeft < 0, bullet == null);
            Assert.Equal(enemyLeft < 0, enemy == null);
        }
    }

    [Fact]
    public void Losing_KeepsABetterSavedScoreAndReplacesAWorseOrBrokenOne()
    {
        InGame();
        // A higher saved score stays. A lower one, or text that doesn't parse, is replaced by the
        // 700.
        foreach (var (saved, kept) in new[] { ("{\"scored\":5000.0,\"name\":\"Bo\"}", true), ("{\"scored\":10.0,\"name\":\"Bo\"}", false), ("not json", false) })
        {
            File.WriteAllText(SaveFile, saved);
            Control.controls.score = 700;
            Control.controls.population = 0;
            // Escape leaves game over for the game again, so the next case starts in play.
            Play("wait 0.02", "keys Escape", "keys");
            Assert.Equal(kept, File.ReadAllText(SaveFile) == saved);
            Assert.Equal(!kept, File.ReadAllText(SaveFile).Contains("\"scored\":700.0"));
        }
    }

    [Fact]
    public void Firing_NeedsScoreWaitsForTheReloadAndCostsEachShot()
    {
        InGame();
        Control.controls.score = 0;
        Assert.DoesNotContain("sound: shot", Play("hold 400 500"));
        Control.controls.score = 100;
        // With a score, one shot comes within 0.4 s and costs 5. The next one only comes in the
        // following 0.2 s, once the 0.5 s reload has passed.
        Assert.Single(Regex.Matches(Play("wait 0.4"), "sound: shot"));
        Assert.InRange(Control.controls.score, 95, 96);
        Assert.Single(Regex.Matches(Play("wait 0.2"), "sound: shot"));
    }

    [Fact]
    public void Shop_ChangesNothingWithoutEnoughScore()
    {
        InGame();
        Control.controls.score = 200;
        Play("button Reload", "button Damage", "button Accuracy", "button Bullet_Speed", "button Lazer", "button Shield", "button Missiler");
        Assert.InRange(Control.controls.score, 200, 201);
        Assert.Equal(new[] { 0.5f, 1000f, 70f, 10f }, new[] { Control.controls.reload_time, Control.controls.bullet_damage, Control.controls.Accuracy, Control.controls.bullet_speed });
        // None of the three power-ups is active after the failed purchases, and all three buttons
        // still respond.
        Assert.DoesNotContain(new[] { "Lazer_Turret", "Shield_Field", "Missile_Spawner" }, name => Find<Transform>(name).gameObject.activeSelf);
        Assert.All(new[] { "Lazer", "Shield", "Missiler" }, name => Assert.True(Find<Button>(name).interactable));
    }

    [Fact]
    public void Shield_LosesAStateForEachMeteorAndRegrowsEveryTwoSecondsUpToThree()
    {
        InGame();
        Quiet();
        Play("keys A S D", "keys", "button Shield", "wait 2");
        Transform field = Find<Transform>("Shield_Field");
        // Two seconds after buying, the shield has grown to its full scale of 3.
        Assert.InRange(field.localScale.x, 2.9f, 3f);
        Spawn<Enemesis>("Asteroid", 3.2f, 0);
        Spawn<Enemesis>("Asteroid", 0, -3.2f);
        Play("wait 0.5");
        // Two asteroids hit from two sides, and the shield shrinks by at least one state.
        Assert.InRange(field.localScale.x, 1f, 2.5f);
        Play("wait 4.5");
        // At two seconds per state, 4.5 s brings it back to 3. Another 4 s leaves it at 3, which
        // is the cap.
        Assert.InRange(field.localScale.x, 2.9f, 3f);
        Play("wait 4");
        Assert.InRange(field.localScale.x, 2.9f, 3f);
    }

    [Fact]
    public void Missile_DropsATargetThatWasDestroyed()
    {
        InGame();
        Quiet();
        Missile_Track missile = Spawn<Missile_Track>("Missile", 0, 0);
        Enemesis asteroid = Spawn<Enemesis>("Asteroid", 3.5f, 0);
        Play("wait 0.1");
        Rigidbody2D body = missile.GetComponent<Rigidbody2D>();
        double Speed() => Math.Sqrt(body.velocity.x * body.velocity.x + body.velocity.y * body.velocity.y);
        // Speed is the length of the velocity vector: 6 while the missile is chasing a target, and
        // 1.2 once that target has been destroyed.
        Assert.Equal(6, Speed(), 3);
        UnityEngine.Object.Destroy(asteroid.gameObject);
        Play("wait 0.05");
        Assert.Equal(1.2, Speed(), 3);
    }
}
