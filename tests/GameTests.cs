/*
 * Plays the game through Engine.command, just as lines of input would, and checks the live
 * objects, PlayerPrefs values and printed sounds. The scene, Time and PlayerPrefs are static and
 * persist from test to test. That is why parallel runs are disabled and each test clears the
 * preferences first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job through the scenes as the example program builds them; the scene is one, so tests run one at a time.</summary>
public class GameTests
{
    public GameTests()
    {
        // Clears the values in memory only; PlayerPrefs.txt keeps its content until a Save
        // rewrites it.
        PlayerPrefs.DeleteAll();
    }

    static string run(params string[] commands)
    {
        StringWriter output = new StringWriter();
        // Output captured here comes only from these commands; show is called only by Main, so no
        // scene listing is included.
        Console.SetOut(output);
        foreach (string command in commands)
            Engine.command(command);
        return output.ToString();
    }

    static Image image(string name) => GameObject.Find(name).GetComponent<Image>();
    static string text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    [Fact]
    public void introAnswersSignInAndItsButtonsLoadTheirScenes()
    {
        Assert.Contains("response auth:", run("load Intro"));
        Assert.Equal(1, PlayerPrefs.GetInt("showHelp"));
        Assert.Contains("the leaderboard would open", run("IntroScene.showLeaderBoard"));
        Assert.Contains("sound: play", run("IntroScene.startGame"));
        Assert.Equal("horaDelTe", Application.loadedLevelName);
        run("load Intro", "IntroScene.choosePlayer");
        Assert.Equal("ChooseCharacter", Application.loadedLevelName);
    }

    [Fact]
    public void chosenCharacterIsSavedAndShownOnItsButton()
    {
        run("load ChooseCharacter");
        Assert.Equal("character0", image("CharacterButton").sprite.name);
        run("ChoosePlayer.choose2");
        Assert.Equal("horaDelTe", Application.loadedLevelName);
        Assert.Contains("player=1", File.ReadAllText("PlayerPrefs.txt"));
        run("load ChooseCharacter");
        Assert.Equal("character1", image("CharacterButton").sprite.name);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void gameSceneSpawnsTheChosenCharacterWithItsBackground(int chosen)
    {
        PlayerPrefs.SetInt("player", chosen);
        run("load horaDelTe");
        GameObject player = GameObject.FindWithTag("Player");
        Assert.Equal("player" + chosen + "(Clone)", player.name);
        // The player's x of -1.3 is also the line the enemy test uses to tell which side an enemy
        // came from.
        Assert.Equal(new Vector3(-1.3f, -0.732f, 0), player.transform.position);
        Assert.Equal("background" + chosen, image("BG").sprite.name);
        Assert.Equal(chosen == 1, image("Foco1").enabled);
        Assert.Equal(chosen == 1, image("Foco2").enabled);
    }

    [Fact]
    public void enemiesWalkFromTheirSideFasterAfterTheFirstNine()
    {
        run("load horaDelTe");
        List<GameObject> spawned = new List<GameObject>();
        Dictionary<GameObject, float> spawnX = new Dictionary<GameObject, float>();
        // Polls one frame at a time and records each enemy's x in the frame it is first seen,
        // until eleven have appeared.
        while (spawned.Count < 11)
        {
            run("wait 0.05");
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy").Where(e => !spawnX.ContainsKey(e)))
            {
                spawned.Add(enemy);
                spawnX[enemy] = enemy.transform.position.x;
            }
        }
        float[] before = spawned.Select(e => e.transform.position.x).ToArray();
        run("wait 0.05");
        for (int i = 0; i < spawned.Count; i++)
        {
            // Enemies that appeared left of the player must move right and the others left. The
            // first nine move 2.5 × 0.05 = 0.125 per frame, later ones 3 × 0.05 = 0.15, checked to
            // three decimals.
            float towardsPlayer = spawnX[spawned[i]] < -1.3f ? 1 : -1;
            Assert.Equal((i < 9 ? 2.5f : 3f) * Engine.step * towardsPlayer, spawned[i].transform.position.x - before[i], 3);
        }
    }

    [Fact]
    public void blastHitsEveryEnemyOnceAndGameOverShowsTheScore()
    {
        run("load horaDelTe");
        // Three or more enemies must be present. A score of "3" afterwards means one point for
        // each enemy hit.
        while (GameObject.FindGameObjectsWithTag("Enemy").Length < 3)
            run("wait 0.05");
        Assert.Contains("sound: blast", run("EnemySpawn.killAllEnemies"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        run("load GameOver");
        Assert.Equal("3", text("score"));
    }

    [Fact]
    public void heldKickButtonKicksOncePerReturnToIdle()
    {
        run("load horaDelTe", "wait 0.05");
        GameObject player = GameObject.FindWithTag("Player");
        PlayerAnimation animation = player.GetComponent<PlayerAnimation>();
        BoxCollider2D box = player.GetComponent<BoxCollider2D>();
        Vector2 size = box.size;
        // With kickLength 0.3 this is "wait 0.3", one full kick.
        string clip = FormattableString.Invariant($"wait {Engine.kickLength}");
        // The press is held from here on: one frame starts a kick that widens the collider, and
        // the kick's end restores the size. The next frame kicks again because the button is still
        // pressed.
        run("PressedCheck.OnPointerDown", "wait 0.05");
        Assert.True(animation.isKicking());
        Assert.True(box.size.x > size.x);
        run(clip);
        Assert.False(animation.isKicking());
        Assert.Equal(size, box.size);
        run("wait 0.05");
        Assert.True(animation.isKicking());
        // After release, the running kick ends and a further second passes without any new kick.
        run("PressedCheck.OnPointerUp", clip, "wait 1");
        Assert.False(animation.isKicking());
    }

    [Fact]
    public void gameOverSavesANewRecordOnlyAndReplayKeepsTheCharacter()
    {
        // A score of 7 beats the stored 5 and becomes the record; a later score of 2 leaves 7.
        PlayerPrefs.SetInt("highscore", 5);
        PlayerPrefs.SetInt("score", 7);
        run("load GameOver");
        Assert.Equal("7", text("score"));
        Assert.Equal("7", text("highscore"));
        PlayerPrefs.SetInt("score", 2);
        run("load GameOver");
        Assert.Equal("2", text("score"));
        Assert.Equal("7", text("highscore"));
        PlayerPrefs.SetInt("player", 1);
        Assert.Contains("sound: press", run("GameOver.startGame"));
        Assert.Equal("player1(Clone)", GameObject.FindWithTag("Player").name);
        run("load GameOver", "GameOver.startGame");
        Assert.Single(GameObject.scene, o => o.name == "GameOptions");
        run("load GameOver", "GameOver.choosePlayer");
        Assert.Equal("ChooseCharacter", Application.loadedLevelName);
    }

    [Fact]
    public void lightsSwapAlphaEveryFreqSeconds()
    {
        run("load horaDelTe");
        // Right after loading, the light's alpha is 0.6. Each 0.25 s is five frames, after which
        // the alpha has swapped to 1 and then back.
        Assert.Equal(0.6f, image("Foco1").color.a);
        run("wait 0.25");
        Assert.Equal(1f, image("Foco1").color.a);
        run("wait 0.25");
        Assert.Equal(0.6f, image("Foco1").color.a);
    }

    [Fact]
    public void gameOptionsPlaysOnlyTheSoundsItNames()
    {
        run("load horaDelTe");
        Assert.Equal("sound: bonus", run("GameOptions.playSound bonus").Trim());
        Assert.Equal("sound: blast", run("GameOptions.playSound blast").Trim());
        // A sound name that GameOptions does not know prints nothing at all.
        Assert.Equal("", run("GameOptions.playSound other"));
    }
}
