// The game's jobs, played through the example's scenes and typed steps.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine state is static, so each test depends on the constructor restarting the graveyard and on
/// the assembly attribute keeping tests from running at once.
/// </summary>
public class GameTests
{
    readonly GameObject spawner, graverobber, player;

    // The graveyard after its first frame, with no graverobbers sent by chance.
    public GameTests()
    {
        Scenes.Register();
        Engine.Start(1);
        spawner = GameObject.Find("Enemy_Spawn_Manager");
        graverobber = (GameObject)typeof(Enemy_Spawn_Manager).GetField("_enemyGraverobber", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(spawner.GetComponent<Enemy_Spawn_Manager>());
        // Found and read before it goes inactive, because Find skips inactive objects;
        // Engine.Frame skips it too, so only the robbers a test makes appear.
        spawner.SetActive(false);
        player = GameObject.Find("Player");
        // An empty step still runs one frame, so every other Awake and Start has run before a test
        // begins.
        Program.Step("");
    }

    GameObject Robber(float x, float y) => Object.Instantiate(graverobber, new Vector3(x, y, 0), Quaternion.identity);

    static int Count(string name) => Engine.Objects.Count(o => o.name == name + "(Clone)");

    static bool Alive(GameObject obj) => Engine.Objects.Contains(obj);

    [Fact]
    public void PlayOnTheMenuOpensTheGraveyard()
    {
        Engine.Start(0);
        Assert.Contains("scene 1 | Score: 0 | HP: 100 |", Program.Step("Play"));
    }

    [Fact]
    public void TheBorderTilemapsAreHidden()
    {
        Assert.False(GameObject.Find("Tilemap - Grass Border").GetComponent<Renderer>().enabled);
        Assert.False(GameObject.Find("Tilemap - Graveyard Border").GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void AxesRunThePlayerInEightDirectionsAndItStandsAfter()
    {
        string[] names = { "N", "NW", "W", "SW", "S", "SE", "E", "NE" };
        int[] h = { 0, -1, -1, -1, 0, 1, 1, 1 }, v = { 1, 1, 0, -1, -1, -1, 0, 1 };
        for (int i = 0; i < 8; i++)
        {
            var from = player.transform.position;
            // Axes go back to zero after each step, so the empty step after it stands the player
            // facing the way it ran.
            Assert.Contains(" Run " + names[i] + " |", Program.Step($"Horizontal={h[i]} Vertical={v[i]} 0.2"));
            Assert.Equal((h[i], v[i]), (System.Math.Sign(player.transform.position.x - from.x), System.Math.Sign(player.transform.position.y - from.y)));
            Assert.Contains(" Static " + names[i] + " |", Program.Step(""));
        }
        // A slant of 0.3 across for 1 up, about 17° off straight up, still counts as N.
        Assert.Contains(" Run N |", Program.Step("Horizontal=0.3 Vertical=1 0.2"));
    }

    [Fact]
    public void SpaceThrowsASpinningBoneUpRightAtMostOneEach1_5sThatGoesPast5_5()
    {
        // From the first two asserts a bone moves (1, 0.5) a second and turns -100° a second: 1.1
        // s takes it from (-1.77, -0.51) to (-0.67, 0.04) and from -48° to -158°.
        Assert.EndsWith("shown | Bone_Thrown (-1.77, -0.51) spun -48°", Program.Step("Space 0.5"));
        // This Space comes about 0.5 s after the first throw and adds no bone; the next step's,
        // about 1.6 s after, does.
        Assert.EndsWith("shown | Bone_Thrown (-0.67, 0.04) spun -158°", Program.Step("Space 1.1"));
        Assert.EndsWith("shown | Bone_Thrown (5.33, 3.04) spun -758° | Bone_Thrown (3.73, 2.24) spun -598°", Program.Step("Space 6"));
        // Half a second more would take the older bone to x 5.83, past 5.5, so only the newer one,
        // at 4.23, is left.
        Assert.EndsWith("shown | Bone_Thrown (4.23, 2.49) spun -648°", Program.Step("0.5"));
    }

    [Fact]
    public void GraverobbersComeAfter3sThenEach3_5sAndInWavesAt45sAnd90s()
    {
        Engine.Start(0);
        // Ten seconds on the menu put Time.time that far ahead of timeSinceLevelLoad, so the
        // counts below hold for times counted from the graveyard's load.
        Program.Step("10");
        Program.Step("Play");
        GameObject.Find("Player").SetActive(false);
        Program.Step("2.9");
        Assert.Equal(0, Count("Enemy_Graverobber"));
        Program.Step("0.2");
        Assert.Equal(1, Count("Enemy_Graverobber"));
        // Play ends with the load and one more frame, so the level clock reads 2.92, 3.12, 44.90,
        // 46.90, 89.90 and 91.90 after these steps: spawns at 3 + 3.5n give 0, 1, 12, 13, 25 and
        // 26, with waves of 4 at 45 s and 9 at 90 s on top.
        Program.Step("41.78");
        Assert.Equal(12, Count("Enemy_Graverobber"));
        Program.Step("2");
        Assert.Equal(12 + 1 + 4, Count("Enemy_Graverobber"));
        Program.Step("43");
        Assert.Equal(25 + 4, Count("Enemy_Graverobber"));
        Program.Step("2");
        Assert.Equal(25 + 1 + 4 + 9, Count("Enemy_Graverobber"));
    }

    [Fact]
    public void TwoBoneHitsKillAGraverobberForTenAndABatHitTakesFive()
    {
        // On the bone's line: from its start near (-2.25, -0.75), found from the throwing test's
        // numbers, a bone at (1, 0.5) a second passes (-0.5, 0.125) 1.75 s after the throw.
        var hit = Robber(-0.5f, 0.125f);
        Program.Step("Space 1.6");
        Assert.True(Alive(hit));
        Assert.Equal(0, Count("Bone_Thrown"));
        Assert.Contains("Score: 10 |", Program.Step("Space 1.5"));
        Assert.False(Alive(hit));
        var bat = GameObject.Find("UI_Manager").GetComponent<UI_Manager>().bat_cave.GetComponent<Defense_Batcave>().bat;
        var bitten = Robber(0, 1);
        for (int bites = 0; bites < 4; bites++)
        {
            Assert.True(Alive(bitten));
            Object.Instantiate(bat, bitten.transform.position, Quaternion.identity);
            Assert.Contains("Score: 10 |", Program.Step(""));
        }
        Assert.False(Alive(bitten));
    }

    [Fact]
    public void AGraverobberAtThePlayerCosts50HpAndAt0ThePlayerDiesAndStops()
    {
        // Placed 0.3 right of the player at (-2.5, -1): their 0.3 boxes touch only once the x gap
        // drops below 0.3, as the robber walks down and left.
        Robber(-2.2f, -0.85f);
        Assert.Contains("HP: 50 |", Program.Step("0.2"));
        Assert.Equal(0, Count("Enemy_Graverobber"));
        const string dead = "HP: 0 | GAME OVER | Press R to restart | player (-2.50, -1.00) Player_Death |";
        Robber(-2.2f, -0.85f);
        Assert.Contains(dead, Program.Step("0.2"));
        Robber(-2.2f, -0.85f);
        Assert.Contains(dead, Program.Step("Horizontal=1 0.5"));
    }

    [Fact]
    public void TheGraveyardBorderTurnsGraverobbersBackAndTheGrassBorderEndsTheGame()
    {
        var turned = Robber(0, 1.4f);
        Program.Step("1.5");
        var x = turned.transform.position.x;
        Assert.DoesNotContain("GAME OVER", Program.Step("1"));
        Assert.True(turned.transform.position.x > x);
        var stopped = Robber(-3.1f, -2.5f);
        Assert.Contains("GAME OVER", Program.Step("1"));
        x = stopped.transform.position.x;
        Program.Step("1");
        Assert.Equal(x, stopped.transform.position.x);
    }

    [Fact]
    public void AfterGameOverRLoadsTheGraveyardAgain()
    {
        Robber(-3.1f, -2.5f);
        Assert.Contains("GAME OVER", Program.Step("1"));
        // R loads scene 1 at the end of its first frame, and the load clears every object, clones
        // included, before the builder runs.
        var screen = Program.Step("R");
        Assert.Contains("scene 1 | Score: 0 | HP: 100 | player (-2.50, -1.00) Static N |", screen);
        Assert.DoesNotContain("GAME OVER", screen);
        Assert.DoesNotContain("Enemy_Graverobber", screen);
    }

    [Fact]
    public void Key1With50PointsBuildsABatcaveAtThePlayersCellThatSendsBatsUntilAGraverobberWalksIn()
    {
        Program.Step("Horizontal=1 0.3");
        Assert.Contains("Score: 0 |", Program.Step("Alpha1"));
        Assert.Equal(0, Count("Defense_Batcave"));
        GameObject.Find("UI_Manager").GetComponent<UI_Manager>().AddScore(50);
        Assert.Contains("Score: 0 |", Program.Step("Alpha1"));
        var cave = Engine.Objects.Single(o => o.name == "Defense_Batcave(Clone)");
        // The cave sits at the corner of the player's cell: any x from -2.5 up to -2.0 floors to
        // cell -5 at 0.5 a cell, and y -1 to cell -4 at 0.25.
        Assert.Equal((-2.5f, -1f), (cave.transform.position.x, cave.transform.position.y));
        Program.Step("Vertical=1 1.1");
        Assert.Equal(1, Count("Defense_Bat"));
        Program.Step("4");
        Assert.Equal(2, Count("Defense_Bat"));
        Robber(-2f, -0.75f);
        Program.Step("1");
        Assert.False(Alive(cave));
    }

    [Fact]
    public void TheHighlightFollowsThePlayersCellAndRHidesAndShowsIt()
    {
        // After 0.6 s to the right the player's x lies in -2.0 to -1.5, so the highlight stands at
        // that cell's corner; R while the game runs only hides or shows it.
        Assert.Contains("highlight (-2.00, -1.00) shown", Program.Step("Horizontal=1 0.6"));
        Assert.Contains("highlight (-2.00, -1.00) hidden", Program.Step("R"));
        Assert.Contains("highlight (-2.00, -1.00) shown", Program.Step("R"));
    }
}
