/*
 * Stands in for the engine and editor: BuildScene wires the player, its shooting zone, the
 * character prefabs and the hit sources into the Scene loop, and Step turns one text line into one
 * frame. The words Enemy and Bullet send a collision or trigger to the player after that frame's
 * updates. Step then reports frame, position, facing, character, arrows and lives, and Main prints
 * one report per input line until input ends.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Does the engine's part: builds the scene that the editor would hold and runs a frame per input line.
public static class Program
{
    public static GameObject player;
    static GameObject enemy;
    static Collider2D enemyShot;

    public static void BuildScene()
    {
        player = new GameObject("Player");
        var zona = new GameObject("ZonaDisparo");
        zona.transform.parent = player.transform;
        var audio = player.AddComponent<AudioSource>();

        var arrow = new GameObject("Arrow");
        arrow.AddComponent<Bullet>();
        arrow.AddComponent<ShotScript>();
        var red = new GameObject("red");
        var shooter = red.AddComponent<ShooterScript>();
        shooter.zonaDisparo = zona;
        shooter.bulletPrefab = arrow;
        shooter.audioSource = audio;
        shooter.sonidoFlecha = new AudioClip { name = "flecha" };
        var blue = new GameObject("blue");
        blue.AddComponent<SwordScript>();

        var switcher = player.AddComponent<Switcher>();
        switcher.redPrefab = red;
        switcher.bluePrefab = blue;
        switcher.greenPrefab = new GameObject("green");
        player.AddComponent<PlayerBeta>();
        var vidas = player.AddComponent<VidasScript>();
        vidas.audioSource = audio;
        vidas.sonidoDolor = new AudioClip { name = "dolor" };

        enemy = new GameObject("Enemy") { tag = "Enemy" };
        enemyShot = new GameObject("EnemyShot") { tag = "Bullet" }.AddComponent<Collider2D>();
        // Only these four objects enter the scene. The red, blue, green and arrow objects stay
        // outside it, so they never update and serve only as originals for Instantiate. Load also
        // clears the scene, which lets BuildScene run again.
        Scene.Load(player, zona, enemy, enemyShot.gameObject);
    }

    // The words are the keys held in the frame; Enemy and Bullet hit the player.
    public static string Step(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A word that is not a KeyCode name makes Enum.Parse throw. Holding LeftArrow for one
        // frame from x=0 moves the player by 5 × 1/60, printed as x=-0.08.
        Scene.Frame(words.Except(new[] { "Enemy", "Bullet" }).Select(Enum.Parse<KeyCode>));
        if (words.Contains("Enemy")) player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = enemy });
        if (words.Contains("Bullet")) player.SendMessage("OnTriggerEnter2D", enemyShot);
        var arrows = UnityEngine.Object.FindObjectsOfType<Bullet>().Select(b => b.transform.position.x.ToString("0.##"));
        // The child count minus one leaves out ZonaDisparo, so only character objects are counted.
        return $"{Time.frameCount} x={player.transform.position.x:0.##} {player.GetComponent<Switcher>().Player.name}"
            + $" mirandoDerecha={PlayerBeta.mirandoDerecha} characters={player.transform.childCount - 1}"
            + $" arrows=[{string.Join(" ", arrows)}] cantidadVidas={VidasScript.cantidadVidas} moriste={VidasScript.moriste}";
    }

    static void Main()
    {
        BuildScene();
        string line;
        while ((line = Console.ReadLine()) != null) Console.WriteLine(Step(line));
    }
}
