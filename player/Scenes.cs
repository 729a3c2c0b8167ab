/*
 * Builds every scene of the game in code. Add stores one builder per scene name in
 * SceneManager.scenes. Each builder makes that scene's objects, attaches the game's behaviours,
 * fills their fields with objects and numbers, and wires buttons to their methods. Small helpers
 * make plain objects, sprite objects, labels, buttons and circle colliders. Prefab makes hidden
 * templates with a body and a collider, and Enemy and Boss add enemy settings on top of it.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The scenes and their settings, as the Unity editor would have saved them. Art and sounds are
// placeholders: a sprite or clip is a name only.
public static class Scenes {

    /// <summary>
    /// Each key is the name passed to LoadScene or GoToScene, such as Main_Menu in Program.Start.
    /// </summary>
    public static void Add()
    {
        SceneManager.scenes["Main_Menu"] = MainMenu;
        SceneManager.scenes["Story"] = Story;
        SceneManager.scenes["Test"] = Test;
        SceneManager.scenes["gameover"] = GameOver;
        SceneManager.scenes["Help"] = Help;
        SceneManager.scenes["About"] = About;
        SceneManager.scenes["High_Score"] = HighScore;
    }

    /// <summary>
    /// A null parent leaves the object at the top level. An inactive object, or one under an
    /// inactive parent, is skipped by the engine and by the player's commands.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.SetParent(parent?.transform);
        made.SetActive(active);
        return made;
    }

    // An object that shows a placeholder sprite of its own name.
    static GameObject Art(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = Obj(name, parent, active);
        made.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        return made;
    }

    static Text Label(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Text>();

    static Button Btn(string name, GameObject parent, Action click)
    {
        Button made = Obj(name, parent).AddComponent<Button>();
        // A null click leaves the button with no listener. This is for buttons whose handler needs
        // the button itself or a component made after it, as with Pause, Reload and Accuracy.
        if (click != null) made.onClick.AddListener(click);
        return made;
    }

    static Collider2D Circle(GameObject owner, float radius, bool trigger = false)
    {
        Collider2D made = owner.AddComponent<Collider2D>();
        made.radius = radius;
        made.isTrigger = trigger;
        return made;
    }

    // Prefabs are inactive objects that only Instantiate copies.
    static GameObject Prefab(string name, float radius, string tag = "Untagged")
    {
        // The template is made inactive so it never updates or collides itself; only its copies
        // take part in the game.
        GameObject made = Art(name, null, false);
        made.tag = tag;
        made.AddComponent<Rigidbody2D>();
        Circle(made, radius);
        return made;
    }

    static GameObject Enemy(string name, string tag, float radius, float demage, float speed, int point)
    {
        GameObject made = Prefab(name, radius, tag);
        Enemesis enemy = made.AddComponent<Enemesis>();
        enemy.demage = demage;
        enemy.speed = speed;
        enemy.point = point;
        return made;
    }

    static GameObject Boss(string name, float demage, int point)
    {
        // All three bosses share radius 1.5, speed 0.06, no random rotation and a respawn time of
        // 30; only the name, damage and points differ.
        GameObject made = Enemy(name, "Boss", 1.5f, demage, 0.06f, point);
        made.GetComponent<Enemesis>().isRandom_Rotation = false;
        made.GetComponent<Enemesis>().boss_rspawn_time = 30;
        made.AddComponent<Sound_Player>().sound = new AudioClip("boss");
        return made;
    }

    static void MainMenu()
    {
        Pause_Menu menu = Obj("Menu").AddComponent<Pause_Menu>();
        GameObject name = Obj("Name");
        InputField field = name.AddComponent<InputField>();
        Name_Inputs inputs = name.AddComponent<Name_Inputs>();
        // The typed text is dropped here: SaveName is called with no argument whenever an edit
        // ends, such as after the player's type command.
        field.onEndEdit.AddListener(text => inputs.SaveName());
        Btn("Play", null, () => menu.GoToScene("Story"));
        Btn("Help", null, () => menu.GoToScene("Help"));
        Btn("About", null, () => menu.GoToScene("About"));
        Btn("High_Score", null, () => menu.GoToScene("High_Score"));
        Btn("Exit", null, menu.Exits);
    }

    static void Story()
    {
        Story story = Obj("Story").AddComponent<Story>();
        story.textContainer = Obj("Text_Container");
        story.storyTxt = Label("Story_Text", story.textContainer);
        // Next, Loading, BG_2 and BG_3 start hidden, so BG_1 is the only background shown at
        // first.
        story.nextIndicator = Art("Next", null, false);
        story.mainCamera = Obj("Main_Camera");
        story.darkLayer = Art("Dark_Layer");
        story.transition = Obj("Transition");
        story.transition.AddComponent<Animator>();
        story.earth = Art("Earth");
        story.earth.AddComponent<Animator>();
        story.loadingScreen = Art("Loading", null, false);
        story.bg1 = Art("BG_1");
        story.bg2 = Art("BG_2", null, false);
        story.bg3 = Art("BG_3", null, false);
    }

    static void Test()
    {
        GameObject earth = Art("Earth");
        earth.AddComponent<Rigidbody2D>();
        // Earth is a trigger circle of radius 1 with a body, so anything that reaches it sends
        // trigger messages rather than collision messages.
        Circle(earth, 1, true);
        earth.AddComponent<Earth_States>().State = new[] { new Sprite("Earth_1"), new Sprite("Earth_2"), new Sprite("Earth_3"), new Sprite("Earth_4") };
        earth.AddComponent<Cheat_Check>();
        Control control = earth.AddComponent<Control>();
        control.population = 1000000;
        control.reload_time = 0.5f;
        // The bullet template gets its Bullet behaviour after Prefab, and each copy made by
        // Instantiate carries a copy of it.
        control.Bullet = Prefab("Bullet", 0.1f);
        control.Bullet.AddComponent<Bullet>();
        control.bullet_damage = 1000;
        control.bullet_scale = 1;
        control.bullet_speed = 10;
        control.bullet_cost = 5;
        control.Accuracy = 70;
        control.shot = new AudioClip("shot");

        Creators spawner = Obj("Spawner").AddComponent<Creators>();
        spawner.random_location = 3;
        spawner.spawn_delays = 2;
        spawner.xax = 8;
        spawner.yay = 5;
        // The meteor is one-hit and differs from the asteroid in damage (500 against 5), speed
        // (0.15 against 0.2) and points (300 against 100).
        GameObject meteor = Enemy("Meteor", "Enemies", 0.5f, 500, 0.15f, 300);
        meteor.GetComponent<Enemesis>().isOneHit = true;
        spawner.stuff = new[] { Enemy("Asteroid", "Enemies", 0.5f, 5, 0.2f, 100), meteor,
            Boss("Boss_1", 100000, 1000), Boss("Boss_2", 200000, 2000), Boss("Boss_3", 400000, 5000) };

        GameObject missile = Art("Missile", null, false);
        missile.AddComponent<Rigidbody2D>();
        // The missile has two circles: a trigger of radius 4 that reports anything within reach,
        // and a solid one of radius 0.2. GetComponent<Collider2D> returns the trigger, because it
        // was added first.
        Circle(missile, 4, true);
        Circle(missile, 0.2f);
        missile.AddComponent<Missile_Track>().speed = 6;

        GameObject canvas = Obj("Canvas");
        canvas.AddComponent<Data_Update>().speed = 2;
        GameObject health = Obj("Health", canvas);
        health.AddComponent<Image>();
        Label("Text", health);
        Label("High_Score", canvas);

        GameObject panel = Obj("Pause_Panel", null, false);
        // The pause panel starts both inactive and fully transparent. Its Resume, Main_Menu and
        // Exit buttons are its children, so they stay hidden with it.
        panel.AddComponent<CanvasGroup>().alpha = 0;
        Pause_Menu menu = panel.AddComponent<Pause_Menu>();
        menu.panels = panel;
        // The Pause button is made without a listener because its handler lives on a Pause_Scripts
        // added to that button's own object afterwards. Pause_Menu also keeps a reference to the
        // button.
        menu.Pause = Btn("Pause", null, null);
        Pause_Scripts pause = menu.Pause.gameObject.AddComponent<Pause_Scripts>();
        pause.panels = panel;
        menu.Pause.onClick.AddListener(pause.OnClicksPause);
        Btn("Resume", panel, menu.OnResumed);
        Btn("Main_Menu", panel, () => menu.GoToScene("Main_Menu"));
        Btn("Exit", panel, menu.Exits);

        GameObject powerUps = Obj("PowerUps");
        PowerUP_Scripts shop = powerUps.AddComponent<PowerUP_Scripts>();
        shop.Lazer = Btn("Lazer", powerUps, shop.OnLazer);
        shop.Lazer_cost = 500;
        shop.Shield = Btn("Shield", powerUps, shop.OnShield);
        shop.Shield_cost = 1000;
        shop.Missiler = Btn("Missiler", powerUps, shop.OnMissiler);
        shop.Missiler_cost = 1500;
        // The turret, shield field and missile spawner start inactive and outside PowerUps, so
        // their behaviours do not run until something activates them.
        shop.Lazerer = Art("Lazer_Turret", null, false);
        shop.Lazerer.AddComponent<Turret>();
        shop.Shielder = Art("Shield_Field", null, false);
        Circle(shop.Shielder, 1, true);
        shop.Shielder.AddComponent<Shield>();
        shop.Missile_Spawners = Obj("Missile_Spawner", null, false);
        Missile_Spawner launcher = shop.Missile_Spawners.AddComponent<Missile_Spawner>();
        launcher.missile = missile;
        launcher.launch_delay = 2;

        GameObject upgrades = Obj("Upgrades");
        Upgrades_Scripts upgrade = upgrades.AddComponent<Upgrades_Scripts>();
        Button reload = Btn("Reload", upgrades, null);
        // The lambda passes the upgrade method the button itself, which is why the button is
        // created first with no listener.
        reload.onClick.AddListener(() => upgrade.ReloadsUP(reload));
        Btn("Damage", upgrades, upgrade.DemageUP);
        Button accuracy = Btn("Accuracy", upgrades, null);
        accuracy.onClick.AddListener(() => upgrade.AccuracyUP(accuracy));
        Btn("Bullet_Speed", upgrades, upgrade.BulletSPDUP);
    }

    static void GameOver()
    {
        GameOverStory story = Obj("GameOverStory").AddComponent<GameOverStory>();
        story.textContainer = Obj("Text_Container");
        story.storyTxt = Label("Story_Text", story.textContainer);
        story.nextIndicator = Art("Next");
        story.mainCamera = Obj("Main_Camera");
        story.darkLayer = Art("Dark_Layer");
    }

    static void Help()
    {
        Help help = Obj("Help").AddComponent<Help>();
        help.first = Art("Page_1");
        help.second = Art("Page_2", null, false);
        help.nextBtn = Btn("Next", null, help.Next).gameObject;
        help.prevBtn = Btn("Prev", null, help.Prev).gameObject;
        Btn("Back", null, help.BackToMainMenu);
    }

    static void About()
    {
        About about = Obj("About").AddComponent<About>();
        about.aboutTxt = Label("About_Text");
        Btn("Back", null, about.BackToMainMenu);
    }

    static void HighScore()
    {
        HIGH_SCR scores = Obj("High_Score").AddComponent<HIGH_SCR>();
        scores.names = Label("Name");
        scores.score = Label("Score");
        Pause_Menu menu = scores.gameObject.AddComponent<Pause_Menu>();
        Btn("Back", null, () => menu.GoToScene("Main_Menu"));
    }
}
