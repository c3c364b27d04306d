/*
 * Drives the player and hand in the level through simulated gamepad, keyboard and mouse input,
 * then checks positions, enabled components, animator flags and health. Each test starts after
 * Play has loaded the level, so the player begins fresh.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

public class PlayerTests : Game
{
    public PlayerTests() => Play();

    [Fact]
    public void PlayerRunsWithTheStick_AndJumpsOnlyFromTheGround()
    {
        InputSystem.Set("<Gamepad>/leftStick", new Vector2(1f, 0f));
        Engine.Run(1f);
        Assert.InRange(Position("Player").x, 4.8f, 5.2f);

        InputSystem.Set("<Gamepad>/leftStick", new Vector2(0f, 0f));
        InputSystem.Press("<Keyboard>/space");
        Engine.Run(0.3f);
        Assert.True(Position("Player").y > 1f);
        // Held in the air, jump adds nothing: gravity has slowed the rise.
        Assert.True(Get<Rigidbody2D>("Player").linearVelocity.y < 6f);
    }

    [Fact]
    public void HandSitsAtTheCursor_AtMostTwoAwayFromThePlayer()
    {
        Aim(1f, 0.5f);
        Engine.Run(0.1f);
        Assert.Equal(new Vector2(1f, 0.5f).ToString(), Position("Hand").ToString());

        Aim(3f, 4f);
        Engine.Run(0.1f);
        // The cursor at (3, 4) is 5 away, so the hand is pulled back along that line to length 2:
        // (3, 4) × 2/5 = (1.2, 1.6).
        Assert.Equal(new Vector2(1.2f, 1.6f).ToString(), Position("Hand").ToString());
    }

    [Fact]
    public void SwitchTogglesMeleeAndRanged_ButNotWhileAttackIsHeld()
    {
        Press("<Keyboard>/q");
        Assert.True(Get<Attack>("Player").enabled);
        Assert.False(Get<PlayerShoot>("Player").enabled);
        Assert.True(Get<Animator>("Hand").GetBool("isMelee"));

        // While the attack button is held, the Q press below must not switch, so melee stays
        // enabled.
        InputSystem.Press("<Mouse>/leftButton");
        Press("<Keyboard>/q");
        Assert.True(Get<Attack>("Player").enabled);

        InputSystem.Release("<Mouse>/leftButton");
        Press("<Keyboard>/q");
        Assert.False(Get<Attack>("Player").enabled);
        Assert.True(Get<PlayerShoot>("Player").enabled);
        Assert.False(Get<Animator>("Hand").GetBool("isMelee"));
    }

    [Fact]
    public void HitFlashesRedForATenth_AndDeathReturnsToTheStartScreen()
    {
        var health = Get<Health.PlayerHealth>("Player");
        health.PlayerTakeDamage(20);
        // From 200 health, a hit of 20 leaves 180; HealthOf reads the private UnitHealth field by
        // reflection.
        Assert.Equal(180, HealthOf(health));
        Assert.True(health.resetCombo);
        Assert.Equal(Color.red, Get<SpriteRenderer>("Player").color);
        // 0.15 seconds is past the tenth-second flash, so the colour must be white again.
        Engine.Run(0.15f);
        Assert.Equal(Color.white, Get<SpriteRenderer>("Player").color);

        // The remaining 180 brings health to zero, which must send the game back to the start
        // screen.
        health.PlayerTakeDamage(180);
        Engine.Run(0.1f);
        Assert.Equal("StartScreen", Scene);
    }

    [Fact]
    public void AttackAnimationEndClearsIsAttacking()
    {
        Aim(-2f, 0f);
        Press("<Mouse>/leftButton");
        Assert.True(Get<Animator>("Hand").GetBool("isAttacking"));
        Engine.Run(0.3f);
        Assert.False(Get<Animator>("Hand").GetBool("isAttacking"));
        Assert.True(Get<AnimationEnd>("Hand").animationEnd);
    }
}
