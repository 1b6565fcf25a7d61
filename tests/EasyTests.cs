/*
 * Plays easy through the scene Round builds, stepping frames with Time.Pass and raising touch,
 * button and joystick events directly or through Round.Touch. xUnit makes a new EasyTests for each
 * test, and the constructor's Round.Begin removes every object and builds the scene anew, so each
 * test gets a fresh easy.me and GameManager.me. Static state outlives that reload: Time.time keeps
 * rising from test to test, and PlayerPrefs reads and writes one file shared by every test and
 * run.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Each test plays through easy in the example's scene of the level "easy", loaded anew.
public class EasyTests
{
    easy game;

    public EasyTests()
    {
        Round.Begin();
        game = easy.me;
    }

    // The round is ready at 1.5 s; the timer's first point comes at 2.5 s.
    void Ready()
    {
        // 96 frames: past the 1.5 s mark and short of the point at 2.5 s.
        Time.Pass(1.6f);
    }

    [Fact]
    public void RoundStart_ShowsReadyThenCountsTheScore()
    {
        // Checks straddle each mark: no Ready at 0.4 s, Ready but not playable at 0.6 and 1.4 s,
        // cleared and ready at 1.6 s, points at 2.6 and 3.6 s.
        Time.Pass(0.4f);
        Assert.NotEqual("Ready", game.txtinfo.Text);
        Time.Pass(0.2f);
        Assert.Equal("Ready", game.txtinfo.Text);
        Time.Pass(0.8f);
        Assert.Equal("Ready", game.txtinfo.Text);
        Assert.False(game.ready);
        Assert.True(game.end);
        Time.Pass(0.2f);
        Assert.Equal("", game.txtinfo.Text);
        Assert.True(game.ready);
        Assert.False(game.end);
        Time.Pass(0.8f);
        Assert.Equal("Score: 0", game.txtscore.Text);
        Time.Pass(0.2f);
        Assert.Equal("Score: 1", game.txtscore.Text);
        Time.Pass(1f);
        Assert.Equal("Score: 2", game.txtscore.Text);
    }

    [Fact]
    public void View_SitsOnTheLineAndTurnsGraduallyTowardLookpos()
    {
        // lerpx 0.25 puts the view a quarter of the way from gauche (-10) to droite (10), at x =
        // -5; the aim point rises to H = -10 while the view stays at y = -17.5.
        game.lerpx = 0.25f;
        game.H = -10;
        Time.Pass(1 / 60f);
        Vector3 pos = game.transform.position;
        Assert.Equal(-5, pos.x, 3);
        Assert.Equal(-17.5f, pos.y, 3);
        Assert.Equal(0, pos.z, 3);
        Vector3 forward = new Vector3(0, 0, 1), aim = (new Vector3(0, -10, 20) - pos).normalized;
        float gap = Vector3.Distance(forward, aim), turned = Vector3.Distance(game.transform.rotation * forward, aim);
        // After one frame only between 0.1 % and 10 % of the gap to the aim has closed.
        Assert.InRange(turned, 0.9f * gap, 0.999f * gap);
        Time.Pass(20);
        Assert.InRange(Vector3.Distance(game.transform.rotation * forward, aim), 0, 0.01f);
    }

    [Fact]
    public void Hold_ChargesPowerOnceReadyUpTo100()
    {
        Gesture finger = new Gesture { position = new Vector2(400, 100) };
        EasyTouch.On_TouchStart(finger);
        // The hold starts before the round is ready, so the first second charges nothing; by 2 s
        // about 0.5 s has counted, 4 to 6, and 17 s reaches the cap of 100.
        Time.Pass(1f, () => EasyTouch.On_TouchDown(finger));
        Assert.Equal(0, game.pow);
        Time.Pass(1f, () => EasyTouch.On_TouchDown(finger));
        Assert.InRange(game.pow, 4, 6);
        Assert.Equal(game.pow, game.bar_de_pow.valueCurrent);
        Time.Pass(15f, () => EasyTouch.On_TouchDown(finger));
        Assert.Equal(100, game.pow);
        Assert.Equal(0.5f, game.lerpx);
        EasyTouch.On_TouchUp(finger);
        Assert.Equal(0, game.bar_de_pow.valueCurrent);
    }

    [Fact]
    public void Hold_OnASideOver025SecondsSweepsTheView()
    {
        Ready();
        // Left-side holds: 0.2 s leaves lerpx at 0.5, 0.5 s brings it near 0.25, 2 s to 0; a 3 s
        // hold at x = 700 reaches 1.
        Round.Touch(100, 240, 0.2f);
        Assert.Equal(0.5f, game.lerpx);
        Round.Touch(100, 240, 0.5f);
        Assert.InRange(game.lerpx, 0.2f, 0.3f);
        Round.Touch(100, 240, 2);
        Assert.Equal(0, game.lerpx);
        Round.Touch(700, 240, 3);
        Assert.Equal(1, game.lerpx);
    }

    [Fact]
    public void Release_StrikesTheHitPointTheRayMeets()
    {
        Ready();
        // A middle tap meets Spine, hit point 0: life 99, score 101, and Spine pushed by
        // ShootForce along z.
        Round.Touch(400, 240, 0);
        Assert.Equal(99, game.life);
        Assert.Equal(99, game.bar_de_vie.valueCurrent);
        Assert.Equal(101, game.score);
        Assert.Equal("Score: 101", game.txtscore.Text);
        Assert.Equal(100, game.scripthit.hitPoints[0].velocity.z, 3);
        // Striking is blocked for 0.1 s after a hit.
        Round.Touch(400, 240, 0);
        Assert.Equal(99, game.life);
        Time.Pass(0.2f);
        game.pow = 20;
        // Head, hit point 1, with power 20: life 99 - 21 = 78, score up by 90 + 1 + 20; power is
        // spent on every release, even the miss at x = 100 below.
        Round.Touch(400, 344, 0);
        Assert.Equal(78, game.life);
        Assert.Equal(101 + 90 + 1 + 20, game.score);
        Assert.Equal(0, game.pow);
        Time.Pass(0.2f);
        game.pow = 20;
        Round.Touch(100, 240, 0);
        Assert.Equal(78, game.life);
        Assert.Equal(212, game.score);
        Assert.Equal(0, game.pow);
        Assert.Equal(0, game.bar_de_pow.valueCurrent);
    }

    [Fact]
    public void Release_OnAHitPointFromIndex10AddsOnlyOnePlusPower()
    {
        Rigidbody[] points = game.scripthit.hitPoints;
        // Eleven Heads then Spine, so the middle tap finds Spine at index 11.
        game.scripthit.hitPoints = Enumerable.Repeat(points[1], 11).Append(points[0]).ToArray();
        Ready();
        Round.Touch(400, 240, 0);
        Assert.Equal(1, game.score);
    }

    [Fact]
    public void Monster_AtZeroLifeGoesToGroundAndBackWithLifeRefilled()
    {
        Ready();
        // The blow that takes life to 0 refills it to 100; the first knockdown sends the monster
        // to Ground, the second back to Idle.
        game.life = 1;
        Round.Touch(400, 240, 0);
        Assert.Equal(100, game.life);
        Assert.Equal(100, game.bar_de_vie.valueCurrent);
        Time.Pass(0.2f);
        Assert.Equal("Ground", game.ani.info);
        Assert.Equal("Ground", game.ani.GetComponent<Animator>().state);
        game.life = 1;
        Round.Touch(400, 240, 0);
        Time.Pass(0.2f);
        Assert.Equal("Idle", game.ani.info);
    }

    [Fact]
    public void HitPlayer_EndsTheRoundOnceAndKeepsTheHigherRecord()
    {
        // A random record keeps the asserts from passing on a value PlayerPrefs.txt kept from an
        // earlier run.
        int record = new System.Random().Next(1000, 1000000);
        Ready();
        GameManager.me.score = record;
        game.score = record - 1;
        game.hitplayer();
        Assert.Equal("GOOD GAME", game.txtinfo.Text);
        Assert.Equal("Best: " + record, game.txtbest.Text);
        Assert.Equal("Total :" + (record - 1), game.txttotal.Text);
        Assert.True(game.Menu.activeSelf);
        Assert.False(game.txtscore.gameObject.activeSelf);
        Assert.False(game.bar_de_vie.gameObject.activeSelf);
        Time.Pass(3f);
        Assert.True(game.Sub_Menu.activeSelf);
        Assert.Equal(record - 1, game.score);
        game.txtinfo.Text = "";
        game.hitplayer();
        Assert.Equal("", game.txtinfo.Text);
        // Reloading reruns GameManager's Awake, which reads PlayerPrefs: the lower total left the
        // record, and a higher one is saved within 1.1 s of hitplayer.
        Round.Begin();
        Assert.Equal(record, GameManager.me.score);
        easy.me.score = record + 1;
        easy.me.hitplayer();
        Time.Pass(1.1f);
        Round.Begin();
        Assert.Equal(record + 1, GameManager.me.score);
    }

    [Fact]
    public void AfterGameOver_TouchesLeaveOrRestartOnlyAfterFourSeconds()
    {
        game.hitplayer();
        Time.Pass(3.9f);
        // Touches are ignored until 4 s after game over; then the middle does nothing, the right
        // restarts "easy" with a new easy, and the left loads "Menu", which Round builds empty.
        Round.Touch(700, 240, 0);
        Assert.Same(game, easy.me);
        Time.Pass(0.2f);
        Round.Touch(400, 240, 0);
        Assert.Same(game, easy.me);
        Round.Touch(700, 240, 0);
        Assert.NotSame(game, easy.me);
        Assert.Equal("easy", Application.loadedLevelName);
        Assert.False(easy.me.fini);
        easy.me.hitplayer();
        Time.Pass(4.1f);
        Round.Touch(100, 240, 0);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Null(Camera.main);
    }

    [Fact]
    public void Buttons_AreTrueFromPressToRelease()
    {
        foreach (string name in new[] { "Jump", "Crouch", "Shoot" })
        {
            EasyButton.On_ButtonDown(name);
            Assert.Equal(new[] { name == "Jump", name == "Crouch", name == "Shoot" }, new[] { game.Jump, game.Crouch, game.Shoot });
            EasyButton.On_ButtonUp(name);
            Assert.Equal(new[] { false, false, false }, new[] { game.Jump, game.Crouch, game.Shoot });
        }
    }

    [Fact]
    public void Joysticks_SetMoveAndLookUntilReleased()
    {
        EasyJoystick.On_JoystickMove(new MovingJoystick { joystickName = "Move", joystickAxis = new Vector2(0.5f, -1) });
        EasyJoystick.On_JoystickMove(new MovingJoystick { joystickName = "Look", joystickAxis = new Vector2(-0.25f, 1) });
        Assert.Equal(new Vector2(0.5f, -1), game.move_player);
        Assert.Equal(new Vector2(-0.25f, 1), game.move_cam);
        EasyJoystick.On_JoystickMoveEnd(new MovingJoystick { joystickName = "Move" });
        Assert.Equal(Vector2.zero, game.move_player);
        Assert.Equal(new Vector2(-0.25f, 1), game.move_cam);
        EasyJoystick.On_JoystickMoveEnd(new MovingJoystick { joystickName = "Look" });
        Assert.Equal(Vector2.zero, game.move_cam);
    }

    [Fact]
    public void Explosion_ShakeCallbackClearsMultiShake()
    {
        // multiShake is private, so it is set and read by reflection.
        FieldInfo multiShake = typeof(easy).GetField("multiShake", BindingFlags.Instance | BindingFlags.NonPublic);
        multiShake.SetValue(game, true);
        game.Explosion();
        Assert.False((bool)multiShake.GetValue(game));
    }

    AnimationManager MonsterAt(float z)
    {
        return Round.Place("monster", 0, 0, z).AddComponent<AnimationManager>();
    }

    [Fact]
    public void Proche_FindsTheNearestMonsterCloserThan1000()
    {
        AnimationManager near = MonsterAt(10), far = MonsterAt(50), beyond = MonsterAt(1000);
        Vector3 origin = new Vector3(0, 0, 0);
        // beyond sits at exactly 1000, so only a distance under 1000 counts; an empty array also
        // gives null.
        Assert.Same(near, game.proche(new[] { far, near, beyond }, origin));
        Assert.Null(game.proche(new[] { beyond }, origin));
        Assert.Null(game.proche(new AnimationManager[0], origin));
    }

    [Fact]
    public void Randompos_IsOnTheGroundInsideTheBox()
    {
        // Centre (10, 5, -3), size (4, 2, 6): x in 8..12, z in -6..0, y flattened to 0 whatever
        // the box height.
        GameObject area = Round.Place("area", 10, 5, -3);
        area.AddComponent<BoxCollider>().size = new Vector3(4, 2, 6);
        for (int i = 0; i < 100; i++)
        {
            Vector3 p = game.randompos(area);
            Assert.InRange(p.x, 8, 12);
            Assert.Equal(0, p.y);
            Assert.InRange(p.z, -6, 0);
        }
    }
}
