// The game scene's minigames on the clock, touch and collisions: guitar, puzzle, receive, timing,
// bullet and breathe. Each panel is scaled as NGUI's root is (1/640: a world unit is half the screen
// height), so positions are in interface pixels and the camera's rays and Translate agree with them.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the panels of six minigames under the game scene's root and hands each one to the
    /// object that uses it. Most go into InformationManager's miniGameList at a fixed index, the
    /// timing game goes to Chapter1Control, and the bullet game also goes to BulletMiniGame. Each
    /// panel comes from GamePanel, scaled and switched off, and its parts come from Piece, a sprite
    /// carrying a box collider, so touch rays and trigger contacts can reach them. The list and the
    /// map's padlock array are widened first, because the slots written later must already exist.
    /// Every master, script or manager field points a part back at its game.
    /// </summary>
    const float Px = 1f / 640f;

    /// <summary>
    /// Makes a child at (x, y) with a UISprite and a w by h box collider, solid or a trigger. When
    /// T is UISprite it returns the sprite already added, since AddComponent would put a second one
    /// on. Any other T is added on top, so the piece always has exactly one sprite.
    /// </summary>
    static T Piece<T>(string name, GameObject parent, float x, float y, float w, float h, bool trigger) where T : Component
    {
        GameObject g = Build.Obj(name, parent);
        g.transform.localPosition = new Vector3(x, y, 0);
        g.AddComponent<UISprite>();
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(w, h, 1);
        box.isTrigger = trigger;
        return typeof(T) == typeof(UISprite) ? g.GetComponent<T>() : g.AddComponent<T>();
    }

    /// <summary>
    /// A panel scaled by Px, so its children's positions are interface pixels. It is returned
    /// inactive, and nothing here turns it on.
    /// </summary>
    static GameObject GamePanel(string name, GameObject root)
    {
        GameObject g = Build.Obj(name, root);
        g.transform.localScale = new Vector3(Px, Px, Px);
        Build.Hidden(g.AddComponent<UIPanel>());
        g.SetActive(false);
        return g;
    }

    static partial void TimedMiniGames(GameObject root)
    {
        InformationManager information = (InformationManager)Build.Find(typeof(InformationManager));
        // Index 19 is written below, so at least 20 slots are kept, and Max never shrinks a longer
        // list: 7 slots become 20, 25 stay 25.
        System.Array.Resize(ref information.miniGameList, System.Math.Max(20, information.miniGameList.Length));
        Chapter1Control chapter = (Chapter1Control)Build.Find(typeof(Chapter1Control));
        // The airlock (room 10) has its padlock on the map too: the timing game locks it behind the player.
        MapManager map = (MapManager)Build.Find(typeof(MapManager));
        // Makes index 10 exist; the padlock is built only when that slot is still empty.
        System.Array.Resize(ref map.LockRoomSprite, 11);
        if (map.LockRoomSprite[10] == null) map.LockRoomSprite[10] = Padlock(10, map.mapPanel.gameObject);

        // J33 guitar: four lanes of seven pooled notes, the lane buttons on layer NodeBtn.
        MiniGameGuitar guitar = GamePanel("Guitar", root).AddComponent<MiniGameGuitar>();
        // Values 1 to 4, the same range as the btnNumber each lane button gets.
        guitar.nodes = new int[] { 1, 2, 3, 4, 1, 2, 3, 4 };
        // Sixteen clip slots, all left empty here.
        guitar.clips = new AudioClip[16];
        MiniGameGuitarNode[][] lanes = new MiniGameGuitarNode[4][];
        MiniGameGuitarBtn[] btns = new MiniGameGuitarBtn[4];
        string[] btnNames = { "GNodeBtn", "RNodeBtn", "YNodeBtn", "BNodeBtn" };
        for (int l = 0; l < 4; l++)
        {
            GameObject lane = Build.Obj("Lane" + (l + 1), guitar.gameObject);
            // Lanes sit 150 apart around the centre, at x -225, -75, 75 and 225; each lane's 150
            // by 150 button is placed under it at y -420.
            lane.transform.localPosition = new Vector3(-225 + 150 * l, 0, 0);
            lanes[l] = new MiniGameGuitarNode[7];
            for (int i = 0; i < 7; i++)
            {
                lanes[l][i] = Build.Make<MiniGameGuitarNode>("Note" + i, lane, typeof(UISprite));
                lanes[l][i].master = guitar;
            }
            btns[l] = Piece<MiniGameGuitarBtn>(btnNames[l], guitar.gameObject, -225 + 150 * l, -420, 150, 150, false);
            btns[l].gameObject.AddComponent<MiniGameGuitarSettingLayer>();
            btns[l].btnNumber = l + 1;
            btns[l].master = guitar;
        }
        guitar.node1 = lanes[0]; guitar.node2 = lanes[1]; guitar.node3 = lanes[2]; guitar.node4 = lanes[3];
        information.miniGameList[6] = guitar.GetComponent<UIPanel>();
        MiniGameGuitarBtnTriggerCheck touch = Build.Make<MiniGameGuitarBtnTriggerCheck>("Touch", guitar.gameObject);
        // Camera.main is tried first; when it gives null, whatever camera Build.Find returns is
        // used.
        touch.cam = Camera.main ?? (Camera)Build.Find(typeof(Camera));
        touch.green = btns[0]; touch.red = btns[1]; touch.yellow = btns[2]; touch.blue = btns[3];

        // J34 puzzle: sixteen tiles, opened by story step 2101.
        MiniGamePuzzle puzzle = GamePanel("Puzzle", root).AddComponent<MiniGamePuzzle>();
        puzzle.pieces = new MiniGamePuzzlePiece[16];
        Build.Unfilled.Add("MiniGamePuzzle.piece");
        for (int i = 0; i < 16; i++)
        {
            // Tile i goes to column i % 4 and row i / 4, with row 0 on top: tile 5 lands at (-75,
            // 75), and the sixteen 150-pixel tiles cover -300 to 300 both ways.
            puzzle.pieces[i] = Piece<MiniGamePuzzlePiece>("Piece" + i, puzzle.gameObject, -225 + 150 * (i % 4), 225 - 150 * (i / 4), 150, 150, false);
            puzzle.pieces[i].master = puzzle;
        }
        puzzle.hintBtn = Build.Button<UISprite>("hintBtn", puzzle.gameObject);
        // The hint button starts hidden.
        puzzle.hintBtn.gameObject.SetActive(false);
        // Under the board (a selected tile grows over its neighbours): the hint and the turns.
        Build.OnClick(puzzle.hintBtn, puzzle.ShowPopup).transform.localPosition = new Vector3(0, -400, 0);
        puzzle.hintPopup = HintPopup("hintPopup", puzzle.gameObject, puzzle.ClosePopup);
        Build.OnClick(Build.Button<UISprite>("TurnLeft", puzzle.gameObject), puzzle.TurnLeft).transform.localPosition = new Vector3(-150, -400, 0);
        Build.OnClick(Build.Button<UISprite>("TurnRight", puzzle.gameObject), puzzle.TurnRight).transform.localPosition = new Vector3(150, -400, 0);
        puzzle.information = Instructions(puzzle, puzzle.HideInformation);
        information.miniGameList[19] = puzzle.GetComponent<UIPanel>();

        // J35 receive: five answers, opened by story step 2301.
        MiniGameReceive receive = GamePanel("Receive", root).AddComponent<MiniGameReceive>();
        receive.btns = new MiniGameReceiveBtn[5];
        for (int i = 0; i < 5; i++)
        {
            // Answers are numbered 0 to 4 through num, and each gets a child sprite named Select.
            receive.btns[i] = Build.Button<MiniGameReceiveBtn>("Answer" + i, receive.gameObject);
            receive.btns[i].num = i;
            receive.btns[i].master = receive;
            receive.btns[i].sprite = Build.Make<UISprite>("Select", receive.btns[i].gameObject);
        }
        Build.Button<MiniGameReceiveTalkJ>("TalkJ", receive.gameObject).master = receive;
        Build.OnClick(Build.Button<UISprite>("PopupBtn", receive.gameObject), receive.ShowPopup);
        receive.popup = HintPopup("popup", receive.gameObject, receive.HidePopup);
        receive.information = Instructions(receive, receive.HideInformation);
        information.miniGameList[15] = receive.GetComponent<UIPanel>();

        // J37 timing: five parts, each starting two states; a state is one block, one cursor and its count.
        MiniGameTiming timing = GamePanel("Timing", root).AddComponent<MiniGameTiming>();
        timing.timerLabel = new UILabel[] { Build.Make<UILabel>("Timer", timing.gameObject) };
        // Two states per part makes ten, each its own panel with a click handler, a manager, and a
        // row holding one cursor and one block.
        timing.state = new UIPanel[10];
        for (int s = 0; s < 10; s++)
        {
            GameObject state = Build.Obj("State" + s, timing.gameObject);
            timing.state[s] = state.AddComponent<UIPanel>();
            state.AddComponent<MiniGameTimingClick>().master = timing;
            MiniGameTimingManager manager = state.AddComponent<MiniGameTimingManager>();
            manager.script = timing;
            manager.hp = 1;
            MiniGameTimingCursorManager cursors = Build.Make<MiniGameTimingCursorManager>("Cursors", state);
            // The cursor row starts at x -300, at the block's height of y 110, with a limit of
            // 300.
            cursors.transform.localPosition = new Vector3(-300, 110, 0);
            cursors.script = timing;
            cursors.limit = 300;
            cursors.cursor = new MiniGameTimingCursor[] { Piece<MiniGameTimingCursor>("Cursor0", cursors.gameObject, 0, 0, 20, 100, false) };
            // Unity reports trigger contacts only when one of the two colliders has a Rigidbody;
            // the cursor's solid 20 by 100 box carries it, against the block's 60 by 100 trigger.
            cursors.cursor[0].gameObject.AddComponent<Rigidbody>();
            MiniGameTimingHp block = Piece<MiniGameTimingHp>("Block", state, 0, 110, 60, 100, true);
            block.type = MiniGameTimingHpType.one;
            block.script = timing;
            block.manager = manager;
            block.cursorManager = cursors;
            // Every state is created inactive.
            state.SetActive(false);
        }
        for (int i = 0; i < 5; i++) Build.Button<MiniGameTimingPart>("Part" + i, timing.gameObject).script = timing;
        timing.information = Instructions(timing, timing.HideInformation);
        // This game gets no miniGameList slot; Chapter1Control holds it instead.
        chapter.miniGameTiming = timing;

        // J38 bullet (route C, opened by story step 418): the player on a row of five switches under
        // fifteen fire points 50 apart.
        MiniGameBullet bullet = GamePanel("Bullet", root).AddComponent<MiniGameBullet>();
        // The player is a 24 by 24 trigger at (-325, -300), on the same row as the switches.
        bullet.player = Piece<BulletPlayerScript>("Player", bullet.gameObject, -325, -300, 24, 24, true);
        bullet.player.tag = "Player";
        bullet.player.gameObject.AddComponent<Rigidbody>();
        bullet.player.script = bullet;
        foreach (PlayerColliderType side in System.Enum.GetValues(typeof(PlayerColliderType)))
        {
            // Top and Bottom point up and down, Left points left, and every other value points
            // right.
            Vector2 at = side == PlayerColliderType.Top ? Vector2.up : side == PlayerColliderType.Bottom ? Vector2.down : side == PlayerColliderType.Left ? Vector2.left : Vector2.right;
            // Each edge probe is a 4 by 4 trigger 14 pixels from the centre, just past the
            // player's 12-pixel half width: the Top probe sits at (0, 14).
            MiniGameBulletPlayerCollider edge = Piece<MiniGameBulletPlayerCollider>("Edge" + side, bullet.player.gameObject, at.x * 14, at.y * 14, 4, 4, true);
            edge.type = side;
            edge.manager = bullet.player;
        }
        bullet.switchButton = new GameObject[5];
        bullet.light = new UISprite[5];
        for (int i = 0; i < 5; i++)
        {
            // Even switches stand at x 125 and odd ones at -225, all at y -300; only switch 0
            // starts active.
            bullet.switchButton[i] = Piece<BulletSwtichButton>("Switch" + i, bullet.gameObject, i % 2 == 0 ? 125 : -225, -300, 30, 30, true).gameObject;
            bullet.switchButton[i].GetComponent<BulletSwtichButton>().script = bullet;
            bullet.switchButton[i].SetActive(i == 0);
            bullet.light[i] = Build.Make<UISprite>("Light" + i, bullet.gameObject);
        }
        bullet.wall = new GameObject[4];
        bullet.WallCol = new MiniGameBulletWallCollider[8];
        for (int i = 0; i < 4; i++)
        {
            // Walls sit at x -300, -100, 100 and 300, at y 100; only the two outer ones start
            // active.
            bullet.wall[i] = Piece<UISprite>("Wall" + i, bullet.gameObject, -300 + 200 * i, 100, 100, 20, false).gameObject;
            bullet.wall[i].tag = "Wall";
            bullet.wall[i].SetActive(i == 0 || i == 3);
        }
        for (int i = 0; i < 8; i++)
        {
            // Eight trigger strips run 100 apart from x -300 to 400 on the wall row; strips 0, 2,
            // 4 and 6 lie on walls 0 to 3.
            bullet.WallCol[i] = Piece<MiniGameBulletWallCollider>("WallCol" + i, bullet.gameObject, -300 + 100 * i, 100, 100, 20, true);
            bullet.WallCol[i].manager = bullet;
        }
        // A solid floor at y -640, which at Px scale is the screen's bottom edge, is also tagged
        // Wall.
        Piece<UISprite>("Floor", bullet.gameObject, 0, -640, 800, 20, false).tag = "Wall";
        bullet.BulletLine = new GameObject[15];
        bullet.fires = new MiniGameBulletFire[15];
        for (int i = 0; i < 15; i++)
        {
            bullet.BulletLine[i] = Build.Make<MiniGameBulletLine>("Line" + i, bullet.gameObject, typeof(UISprite)).gameObject;
            MiniGameBulletFire fire = Build.Make<MiniGameBulletFire>("Fire" + i, bullet.gameObject);
            // Fire points run from x -350 to 350, 50 apart, at y 600: point 14 is at 350.
            fire.transform.localPosition = new Vector3(-350 + 50 * i, 600, 0);
            fire.script = bullet;
            fire.Bullets = new GameObject[5];
            for (int b = 0; b < 5; b++)
            {
                // Each fire point owns five 20 by 20 trigger shots with Rigidbodies, all created
                // inactive.
                MiniGameBulletObject shot = Piece<MiniGameBulletObject>("Shot" + b, fire.gameObject, 0, 0, 20, 20, true);
                shot.gameObject.AddComponent<Rigidbody>();
                shot.script = bullet;
                fire.Bullets[b] = shot.gameObject;
                shot.gameObject.SetActive(false);
            }
            bullet.fires[i] = fire;
        }
        bullet.information = Instructions(bullet, bullet.HideInformation);
        information.BulletMiniGame = bullet.gameObject;
        information.miniGameList[14] = bullet.GetComponent<UIPanel>();

        // J39 breathe: five waves run through the zone a tap breathes in; opened by story step 2202.
        MiniGameBreathe breathe = GamePanel("Breathe", root).AddComponent<MiniGameBreathe>();
        breathe.Waves = new MiniGameBreatheWave[5];
        for (int i = 0; i < 5; i++)
        {
            // All five waves start at the panel's centre as solid 40 by 40 boxes with Rigidbodies.
            breathe.Waves[i] = Piece<MiniGameBreatheWave>("Wave" + i, breathe.gameObject, 0, 0, 40, 40, false);
            breathe.Waves[i].gameObject.AddComponent<Rigidbody>();
            breathe.Waves[i].master = breathe;
        }
        // The zone, a 100 by 100 trigger, sits 700 pixels right of where the waves start.
        MiniGameBreatheTiming zone = Piece<MiniGameBreatheTiming>("Zone", breathe.gameObject, 700, 0, 100, 100, true);
        zone.master = breathe;
        zone.sprite = zone.GetComponent<UISprite>();
        // Clicks on the whole panel are routed to the zone, not to the game.
        breathe.gameObject.AddComponent<MiniGameBreatheClick>().master = zone;
        breathe.information = Instructions(breathe, breathe.HideInformation);
        information.miniGameList[17] = breathe.GetComponent<UIPanel>();
    }
}
