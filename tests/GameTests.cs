/*
 * Drives the game through Program.Step and checks shooting, arrow lifetime, character switching,
 * lives and the singleton. Each test's constructor rebuilds the scene and clears the captured
 * console, so played clips show up as their names in that text.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
    static readonly StringWriter console = new();

    public GameTests()
    {
        Console.SetOut(console);
        console.GetStringBuilder().Clear();
        Program.BuildScene();
    }

    static void Frames(int n, string line = "")
    {
        for (int i = 0; i < n; i++) Program.Step(line);
    }

    /// <summary>
    /// Only scene objects are searched, so the arrow prefab that sits outside the scene is never
    /// counted.
    /// </summary>
    static Bullet[] Arrows() => UnityEngine.Object.FindObjectsOfType<Bullet>();

    [Fact]
    public void ShootingFiresAnArrowASecondTheWayThePlayerFaced()
    {
        Program.Step("L");
        Program.Step("LeftArrow");
        // With red selected and facing left, 59 frames of held Space leave exactly one arrow.
        Frames(59, "Space");
        Assert.Single(Arrows());
        Assert.Contains("♪ flecha", console.ToString());
        Frames(4, "Space");
        Transform first = Arrows()[0].transform;
        float x = first.position.x;
        Program.Step("RightArrow");
        Assert.Equal(2, Arrows().Length);
        // Turning right afterwards leaves the first arrow unchanged: it keeps moving left with its
        // flipped scale.
        Assert.True(first.position.x < x && first.localScale.x < 0);
    }

    [Fact]
    public void ArrowLeavesTheSceneAfterTwentySeconds()
    {
        Program.Step("L");
        Program.Step("Space");
        // Time.time is frameCount/60, so twenty seconds is 1200 frames. The arrow survives 1195
        // frames and is gone within ten more.
        Frames(20 * 60 - 5);
        Assert.Single(Arrows());
        Frames(10);
        Assert.Empty(Arrows());
    }

    [Theory]
    [InlineData("J", "blue")]
    [InlineData("K", "green")]
    [InlineData("L", "red")]
    public void SwitchingLeavesOneCharacterOfThatColourFacingThePlayersWay(string key, string colour)
    {
        Program.Step("LeftArrow");
        Program.Step(key);
        GameObject character = Program.player.GetComponent<Switcher>().Player;
        Assert.Equal(2, Program.player.transform.childCount);
        Assert.Equal(colour, character.name);
        Assert.Equal(colour, Switcher.currentPlayer);
        Assert.True(character.transform.localScale.x < 0);
    }

    [Fact]
    public void HitsTakeALifeEachOutsideTheSecondOfInvulnerability()
    {
        Program.Step("Enemy");
        Assert.Contains("♪ dolor", console.ToString());
        // Thirty bullet hits inside the second after the enemy hit cost nothing more, so three
        // lives less one leaves two.
        Frames(30, "Bullet");
        Assert.Equal(2, VidasScript.cantidadVidas);
        Frames(35);
        Program.player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject("Wall") });
        Assert.Equal(2, VidasScript.cantidadVidas);
        // Sixty-six frames after the first hit the player can be hurt again, so this bullet leaves
        // one life.
        Program.Step("Bullet");
        Assert.False(VidasScript.moriste);
        Frames(65);
        Program.Step("Enemy");
        Assert.Equal(0, VidasScript.cantidadVidas);
        Assert.True(VidasScript.moriste);

        Program.BuildScene();
        Program.Step("");
        Assert.Equal(3, VidasScript.cantidadVidas);
        Assert.False(VidasScript.moriste);
    }

    [Fact]
    public void SingletonGivesEveryCallerTheSameInstance()
    {
        Assert.Same(new Singleton().GetInstance(), new Singleton().GetInstance());
    }
}
