// The scenes in build order, built in code as Unity's scene files would hold them: 0 the menu, 1 the graveyard.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Scene 0 holds the menu object only; scene 1's builder runs after Engine's load has
        // cleared every object, so each load builds the graveyard afresh.
        Engine.Register(0, () => new GameObject("Menu").AddComponent<MenuMenu>());
        Engine.Register(1, Graveyard);
    }

    static void Graveyard()
    {
        // Each prefab is built in the scene by Body and then taken out of Engine.Objects, so it
        // gets no Awake, Update or contacts of its own; Object.Instantiate later copies it, every
        // component included, into the running scene.
        var bat = Engine.Prefab(Body("Defense_Bat", true, 0.2f));
        bat.AddComponent<Defense_Bat>();
        var batcave = Engine.Prefab(Body("Defense_Batcave", true, 0.4f));
        // Batcave clones keep this same reference to the bat prefab, since Instantiate copies each
        // field value as it stands.
        batcave.AddComponent<Defense_Batcave>().bat = bat;
        var bone = Engine.Prefab(Body("Bone_Thrown", true, 0.2f));
        bone.AddComponent<Bone_Thrown>();
        // The only body left solid: against the solid borders it gets OnCollisionEnter2D, against
        // any trigger body OnTriggerEnter2D.
        var graverobber = Engine.Prefab(Body("Enemy_Graverobber", false, 0.3f));
        graverobber.AddComponent<Enemy_Graverobber>();
        graverobber.layer = 9;

        // The player stays in the scene instead of becoming a prefab, and is the object handed to
        // Player_Attack and UI_Manager.
        var player = Body("Player", true, 0.3f);
        player.tag = "Player";
        player.AddComponent<Animator>();
        player.AddComponent<Player_Renderer>();
        var movement = player.AddComponent<Player_Movement>();
        var attack = player.AddComponent<Player_Attack>();
        attack.bone = bone;
        attack.Player = player;
        player.AddComponent<Player_Attributes>();

        Set(new GameObject("Game_Manager").AddComponent<GameManager>(), "playerMovement", movement);
        var highlight = new GameObject("Highlight");
        highlight.AddComponent<Renderer>();
        var ui = new GameObject("UI_Manager").AddComponent<UI_Manager>();
        // WorldToCell floors each coordinate over the cell size: (-1.8, -0.9) gives cell (-4, -4),
        // and CellToWorld turns that back into its corner (-2.0, -1.0).
        ui.gridLayout = new GameObject("Grid").AddComponent<GridLayout>();
        ui.gridLayout.cellSize = new Vector3(0.5f, 0.25f, 0);
        ui.bat_cave = batcave;
        Set(ui, "_player", player);
        Set(ui, "_highlight", highlight);
        Set(ui, "_scoreText", Label("Score: 0", true));
        Set(ui, "_playerHealthText", Label("HP:", true));
        Set(ui, "_gameOverText", Label("GAME OVER", false));
        Set(ui, "_restartText", Label("Press R to restart", false));
        Set(new GameObject("Enemy_Spawn_Manager").AddComponent<Enemy_Spawn_Manager>(), "_enemyGraverobber", graverobber);

        // The graverobbers walk down and to the left: the grass border lies across all their lanes
        // beyond the player, the graveyard border across the two top lanes only.
        Border("Tilemap - Grass Border", -3.5f, -1.5f, 4);
        Border("Tilemap - Graveyard Border", -0.5f, 1.25f, 0.5f);
    }

    // A serialized field, private ones included, set as Unity's loader would.
    static void Set(Component component, string field, object value)
    {
        // Looked up by exact name among the non-public instance fields of the component's own
        // type.
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
    }

    static GameObject Body(string name, bool isTrigger, float size)
    {
        var body = new GameObject(name);
        body.AddComponent<Rigidbody2D>();
        var collider = body.AddComponent<Collider2D>();
        collider.isTrigger = isTrigger;
        collider.size = new Vector2(size, size);
        return body;
    }

    static Text Label(string text, bool shown)
    {
        // The object is named after its text, and an inactive label is left off the screen until
        // it is activated.
        var label = new GameObject(text).AddComponent<Text>();
        label.text = text;
        label.gameObject.SetActive(shown);
        return label;
    }

    // An upright strip, 0.2 wide.
    static void Border(string name, float x, float y, float height)
    {
        var border = new GameObject(name);
        // The collider is a box centred here: the grass border spans y -3.5 to 0.5, the graveyard
        // border y 1.0 to 1.5, each 0.2 across.
        border.transform.position = new Vector3(x, y, 0);
        border.AddComponent<Renderer>();
        border.AddComponent<Collider2D>().size = new Vector2(0.2f, height);
        border.AddComponent<Tilemap_Border>();
    }
}
