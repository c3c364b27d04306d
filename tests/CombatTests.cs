using System.IO;
using System.Linq;
using Enemy;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

public class CombatTests : Game
{
    public CombatTests() => Play();

    private static Attack Melee()
    {
        Press("<Keyboard>/q");
        Aim(1.5f, 0f);
        return Get<Attack>("Player");
    }

    /// <summary>Once the enemy touches the hand, holds attack until the melee score changes, and gives the change.</summary>
    private static int Swing(Attack attack)
    {
        WaitUntil(() => Get<CollisionDataRetriever>("Hand").SwordCollides);
        int before = attack.GetComboScore();
        InputSystem.Press("<Mouse>/leftButton");
        WaitUntil(() => attack.GetComboScore() != before);
        InputSystem.Release("<Mouse>/leftButton");
        return attack.GetComboScore() - before;
    }

    [Fact]
    public void SwingDamagesAndKnocksBackTheTouchedEnemy_AndHitsBuildTheCombo()
    {
        Object.Destroy(Get<EnemyAttack>("Enemy"));
        var attack = Melee();
        Assert.Equal(1, Swing(attack));
        Assert.Equal(135, HealthOf(Get<EnemyHealth>("Enemy")));
        Assert.True(Get<Rigidbody2D>("Enemy").linearVelocity.x > 5f);
        Assert.False(Get<EnemyMove>("Enemy").enabled);
        Assert.Equal(2, Swing(attack));
    }

    [Fact]
    public void ComboCountRestartsAfterThreeSecondsWithoutAHit_AndOnceAfterAHitTaken()
    {
        Object.Destroy(Get<EnemyAttack>("Enemy"));
        var attack = Melee();
        Swing(attack);
        Engine.Run(3.1f);
        Assert.Equal(1, Swing(attack));
        Assert.Equal(2, Swing(attack));

        WaitUntil(() => Get<CollisionDataRetriever>("Hand").SwordCollides);
        Get<Health.PlayerHealth>("Player").PlayerTakeDamage(20);
        Assert.Equal(3, Swing(attack));
        Assert.Equal(1, Swing(attack));
        Assert.Equal(2, Swing(attack));
    }

    [Fact]
    public void AirborneSwingSuspendsThePlayer()
    {
        var attack = Melee();
        InputSystem.Press("<Keyboard>/space");
        Engine.Run(0.1f);
        InputSystem.Press("<Mouse>/leftButton");
        Engine.Run(0.1f);
        Assert.Equal(0f, Get<Rigidbody2D>("Player").gravityScale);
        Engine.Run(0.2f);
        Assert.Equal(1f, Get<Rigidbody2D>("Player").gravityScale);
    }

    [Fact]
    public void BubbleThatMeetsAnEnemyDamagesScoresAndKnocksItBack()
    {
        int before = PlayerShoot.ComboScore;
        var enemy = Get<EnemyHealth>("Enemy");
        Aim(3f, 0f);
        InputSystem.Press("<Mouse>/leftButton");
        WaitUntil(() => HealthOf(enemy) < 150);
        Assert.Equal(145, HealthOf(enemy));
        Assert.True(PlayerShoot.ComboScore > before);
        Assert.False(Get<EnemyMove>("Enemy").enabled);
    }

    [Fact]
    public void BubblesLeaveEveryTenthOfASecond_AndAMissIsGoneAfterItsLifeSpan()
    {
        Aim(-3f, 0f);
        InputSystem.Press("<Mouse>/leftButton");
        Engine.Run(0.5f);
        InputSystem.Release("<Mouse>/leftButton");
        var bubbles = Object.FindObjectsOfType<Bubble>();
        Assert.InRange(bubbles.Length, 4, 6);
        Assert.True(bubbles.All(b => b.transform.position.x < 0f));
        Engine.Run(2.1f);
        Assert.Empty(Object.FindObjectsOfType<Bubble>());
    }

    [Fact]
    public void MassiveBubbleCatchesLiftsAndDropsTheEnemy_AtMostEveryThreeSeconds()
    {
        Aim(2f, 0f);
        WaitUntil(() => Position("Enemy").x < 1.6f);
        Engine.Run(2f);
        Press("<Mouse>/rightButton");
        Assert.Single(Object.FindObjectsOfType<MassiveBubble>());
        Assert.True(Get<Animator>("Player").GetBool("isDoingCrazyShit"));
        Engine.Run(0.5f);
        Assert.False(Get<Animator>("Player").GetBool("isDoingCrazyShit"));
        Assert.Equal("enemy caught", Get<SpriteRenderer>("Enemy").sprite.name);
        Assert.False(Get<EnemyMove>("Enemy").enabled || Get<EnemyAttack>("Enemy").enabled);
        Press("<Mouse>/rightButton");
        Assert.Single(Object.FindObjectsOfType<MassiveBubble>());

        Engine.Run(2.5f);
        Assert.InRange(Position("Enemy").y, 5.5f, 6.5f);
        Engine.Run(1f);
        Assert.InRange(Position("Enemy").y, 5.5f, 6.5f);
        Engine.Run(1f);
        Assert.Equal("enemy", Get<SpriteRenderer>("Enemy").sprite.name);
        Assert.True(Get<EnemyMove>("Enemy").enabled);
        Assert.True(Get<Rigidbody2D>("Enemy").linearVelocity.y < 0f);
    }

    [Fact]
    public void BubbleEffectDoesNotStack()
    {
        var effect = Get<EnemyBubbleEffect>("Enemy");
        var sprites = Get<EnemySpriteManager>("Enemy");
        effect.StartBubbleEffect(1f, 2f, 2f, sprites);
        Engine.Run(1f);
        effect.StartBubbleEffect(1f, 2f, 2f, sprites);
        Engine.Run(1.1f);
        Assert.True(Get<EnemyMove>("Enemy").enabled);
        Engine.Run(1f);
        Assert.True(Get<EnemyMove>("Enemy").enabled);
    }

    [Fact]
    public void EnemyChasesToOneAndAHalfAway_FacesItsWay_AndStrikesEveryHalfSecond()
    {
        WaitUntil(() => Position("Enemy").x <= 1.5f);
        Assert.InRange(Position("Enemy").x, 1.4f, 1.5f);
        Assert.Equal(180f, GameObject.Find("Enemy").transform.eulerAngles.y);
        var health = Get<Health.PlayerHealth>("Player");
        WaitUntil(() => HealthOf(health) < 200);
        Engine.Run(1.01f);
        Assert.Equal(140, HealthOf(health));
    }

    [Fact]
    public void KnockbackPushesThenStuns_AndTheEnemyIsGoneAtZeroHealth()
    {
        Get<EnemyKnockback>("Enemy").Knockback(GameObject.Find("Player").transform, 10f, 0.15f, 0.3f);
        Assert.Equal(10f, Get<Rigidbody2D>("Enemy").linearVelocity.x);
        Engine.Run(0.2f);
        Assert.Equal(0f, Get<Rigidbody2D>("Enemy").linearVelocity.x);
        Assert.False(Get<EnemyMove>("Enemy").enabled);
        Engine.Run(0.3f);
        Assert.True(Get<EnemyMove>("Enemy").enabled && Get<EnemyAttack>("Enemy").enabled);

        Get<EnemyHealth>("Enemy").EnemyTakeDamage(150);
        Engine.Run(0.05f);
        Assert.True(GameObject.Find("Enemy") == null);
    }

    [Fact]
    public void DisplayShowsTheTotal_AndKeepsTheBestInPlayerPrefs()
    {
        Aim(3f, 0f);
        InputSystem.Press("<Mouse>/leftButton");
        WaitUntil(() => PlayerShoot.ComboScore > 0 && Get<TMPro.TextMeshProUGUI>("Combo Score Text").text == "Combo Score: " + PlayerShoot.ComboScore);
        Assert.Contains("BestComboScore=" + PlayerShoot.ComboScore, File.ReadAllText(PlayerPrefs.path));

        PlayerPrefs.path += ".saved";
        File.WriteAllText(PlayerPrefs.path, "BestComboScore=100000");
        Scenes.Open();
        Play();
        Assert.Equal("Best Score: 100000", Get<TMPro.TextMeshProUGUI>("Best Score Text").text);
    }
}
