// Scene 0 of the game, built in code as the Unity scene would hold it: each object with the components
// and the fields that the scripts read. Sprites and clips are named blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Filled by each run of Build, with P1 at index 0 and P2 at index 1; the tests reach the
    /// players through this field and the title through the next.
    /// </summary>
    public static PlayerControl[] players;
    public static Burtobrani title;

    /// <summary>
    /// Hands Build to SceneManager.AddScene under index 0; the tests call this before LoadScene(0).
    /// </summary>
    public static void Register() => SceneManager.AddScene(0, Build);

    static void Build()
    {
        // A tagged parent with six empty children, clampZone01 to clampZone06 from the loop's i =
        // 1 to 6, all at the origin.
        var clampZone = New("clampZone");
        clampZone.tag = "clampZone";
        for (int i = 1; i <= 6; i++) New("clampZone0" + i, 0, 0, clampZone.transform);
        // One fire collider at (0, -3.5), given to both burts as fireCol01.
        var fire = New("Fire", 0, -3.5f).AddComponent<Collider2D>();
        // The title is built before the players because Player stores title.gameObject in each
        // player's burtobrani.
        title = New("Burtobrani").AddComponent<Burtobrani>();
        title.outPosition = new Vector3(0, 10);
        title.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "ready" };
        New("ScreenShot").AddComponent<ScreenShot>();
        // Both players share this one pair of win buttons, which are hidden only after both
        // players exist.
        var winButtons = new[] { New("WinButton1"), New("WinButton2") };
        players = new[] { Player(1, fire, winButtons), Player(2, fire, winButtons) };
        title.players = players;
        // The cross links need both players built, so they come after both Player calls: for i =
        // 0, P1 gets P2's arm object and burt, and for i = 1 the reverse.
        for (int i = 0; i < 2; i++)
        {
            winButtons[i].SetActive(false);
            players[i].EnemyPlayer = players[1 - i].gameObject;
            players[i].EnemyBurt = players[1 - i].burt;
        }
    }

    // P1 on the left; P2 mirrored on the right. The burt grills within 2.5 of the fire and burns within 1,
    // the hand burns within 2: from its burt 4 along the stick, it is safe unless pushed close.
    static PlayerControl Player(int n, Collider2D fire, GameObject[] winButtons)
    {
        // side is 1 for P1 and -1 for P2, so P1's arm sits at x -5.5 and its burt at -1.5, while
        // P2's sit at 5.5 and 1.5, each burt between its arm and the fire at x 0.
        float side = n == 1 ? 1 : -1;
        var arm = New("Arm" + n, -5.5f * side, 0);
        var rb = arm.AddComponent<Rigidbody2D>();
        // With gravity off, the arm holds its height instead of falling.
        rb.gravityScale = 0;
        rb.mass = 3;
        rb.drag = 10;
        rb.angularDrag = 5;
        arm.AddComponent<FixedJoint2D>();
        var armSprite = arm.AddComponent<SpriteRenderer>();
        armSprite.sprite = new Sprite { name = "hand" };
        arm.AddComponent<Collider2D>();
        var player = arm.AddComponent<PlayerControl>();
        var bar = arm.AddComponent<UIProgressBar>();
        // Three audio sources sit on the arm: the first carries the burn clip, and the tests hear
        // the whistle and grunt clips from the third.
        player.aSource = arm.AddComponent<AudioSource>();
        player.aSource.clip = new AudioClip { name = "burn" };
        player.aSource2 = arm.AddComponent<AudioSource>();
        player.aSource3 = arm.AddComponent<AudioSource>();
        player.player1 = n == 1;
        player.moveSpeed = 100;
        player.rotSpeed = 12;
        player.player = arm.transform;
        // The pivot is a child at the arm's own position; J2 expects it to match the rigidbody's
        // centre of mass.
        player.pivot = New("Pivot" + n, -5.5f * side, 0, arm.transform);
        // Order matters: the tests see the hand go from hand_burned1 to hand_burned2 and end on
        // hand_bandage.
        player.burnedHands = Sprites("hand_burned1", "hand_burned2", "hand_bandage");
        player.whistles = new[] { new AudioClip { name = "whistle1" }, new AudioClip { name = "whistle2" } };
        player.grunts = new[] { new AudioClip { name = "grunt1" }, new AudioClip { name = "grunt2" } };

        player.burtSpawn = New("BurtSpawn" + n, -1.5f * side, 0);
        player.burt = New("Burt" + n, -1.5f * side, 0);
        player.burt.AddComponent<Rigidbody2D>();
        // The joint ties the burt's body to the arm's, so the burt follows the arm.
        player.burt.AddComponent<FixedJoint2D>().connectedBody = rb;
        player.BurtSprite = player.burt.AddComponent<SpriteRenderer>();
        var burt = player.burt.AddComponent<BurtScript>();
        // One sprite object is both the renderer's first sprite and rawSprite; the tests tell raw
        // from burned by the names burt and burt_burned.
        burt.rawSprite = player.BurtSprite.sprite = new Sprite { name = "burt" };
        burt.burnedSprite = new Sprite { name = "burt_burned" };
        burt.handObj = New("Hand" + n, -5.5f * side, 0, arm.transform);
        burt.fireCol01 = fire;
        burt.playerControl = player;
        // The burt and the arm collider share this side collider, which the tests enter as
        // SideCollider1 or SideCollider2.
        burt.SideCollider = New("SideCollider" + n).AddComponent<Collider2D>();
        player.ArmCollider = New("ArmCollider" + n, -5.5f * side, 0, arm.transform);
        player.ArmCollider.AddComponent<Collider2D>();
        player.ArmCollider.AddComponent<ArmCollider>().SideCollider = burt.SideCollider;
        player.UpperCollider = New("UpperCollider" + n).AddComponent<Collider2D>();
        player.BottomCollider = New("BottomCollider" + n).AddComponent<Collider2D>();

        player.grilledText = New("GrilledText" + n).AddComponent<Text>();
        // Three bars per player, named "Bar" + n + i (Bar10 to Bar12 for P1), each under its own
        // outline scaled to 0.5; J10 expects the current burt's outline to grow past 0.55 while
        // the next stays near 0.5.
        bar.prBar01 = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            var outline = New("BarOutline" + n + i).AddComponent<Image>();
            outline.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            bar.prBar01[i] = New("Bar" + n + i, 0, 0, outline.transform).AddComponent<Image>();
        }
        bar.sprites = Sprites("bar1", "bar2", "bar3");
        bar.spritesOutline = Sprites("outline1", "outline2", "outline3");
        player.playerButton = New("ReadyButton" + n).AddComponent<Animator>();
        player.winButtons = winButtons;
        // The end button starts hidden and carries ResetScene; the tests see it shown after a win
        // and click it to reload.
        player.endButton = New("EndButton" + n);
        player.endButton.AddComponent<ResetScene>();
        player.endButton.SetActive(false);
        player.timer = 5;
        player.burtobrani = title.gameObject;
        player.PlayerSprite = armSprite;
        return player;
    }

    /// <summary>
    /// The position is set before the parent, and Unity keeps the world position when a parent is
    /// assigned, so x and y are world coordinates even for children.
    /// </summary>
    static GameObject New(string name, float x = 0, float y = 0, Transform parent = null)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y);
        o.transform.parent = parent;
        return o;
    }

    /// <summary>
    /// One new sprite per name, in the order given.
    /// </summary>
    static Sprite[] Sprites(params string[] names) => names.Select(name => new Sprite { name = name }).ToArray();
}
