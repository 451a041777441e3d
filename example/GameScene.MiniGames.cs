// The game scene's minigames without timing: each panel with the blocks, wheels and cells its code
// indexes, named as the code parses them. A hotspot or story step opens them; so can a typed line.
using UnityEngine;

public static partial class Scenes
{
    static GameObject MiniPanel<T>(string name, GameObject root) where T : Component
    {
        GameObject g = Build.Hidden(Build.Make<UIPanel>(name, root)).gameObject;
        g.AddComponent<T>();
        return g;
    }

    /// <summary>Tappable blocks named by number (or by row and column), each told its game through a field "script".</summary>
    static T[] Blocks<T>(int count, GameObject parent, Component game, int columns = 0) where T : Component
    {
        T[] list = new T[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = Build.Button<T>(columns > 0 ? i / columns + "" + i % columns : i.ToString(), parent);
            System.Reflection.FieldInfo f = typeof(T).GetField("script");
            if (f != null) f.SetValue(list[i], game);
        }
        return list;
    }

    static UISprite[] Sprites<T>(T[] blocks) where T : Component
    {
        return System.Array.ConvertAll(blocks, b => b.GetComponent<UISprite>());
    }

    /// <summary>A close button drawn over the game's pieces and covers, off the pieces' place.</summary>
    static GameObject Close(GameObject game, EventDelegate.Callback close)
    {
        UISprite b = Build.Button<UISprite>("CloseBtn", game);
        b.depth = 2;
        b.transform.localPosition = new Vector3(0, 2, 0);
        return Build.OnClick(b, close);
    }

    /// <summary>A game's instructions, hidden until the game shows them: drawn over the game's pieces,
    /// they take the taps beneath them while shown; their close button runs hide.</summary>
    static GameObject Instructions(Component game, EventDelegate.Callback hide)
    {
        UISprite cover = Build.Cover(Build.Obj("information", game.gameObject), 2);
        Close(cover.gameObject, hide);
        cover.gameObject.SetActive(false);
        return cover.gameObject;
    }

    /// <summary>A hidden popup, drawn over the game, that a tap on it closes.</summary>
    static UISprite HintPopup(string name, GameObject game, EventDelegate.Callback close)
    {
        UISprite popup = Build.Button<UISprite>(name, game);
        popup.alpha = 0f;
        popup.depth = 3;
        Build.OnClick(popup, close);
        return popup;
    }

    static TweenAlpha Fade(GameObject g)
    {
        TweenAlpha ta = Build.Add<TweenAlpha>(g);
        ta.to = 0f;
        return ta;
    }

    static partial void MiniGames(GameObject root)
    {
        Chapter1Control chapter = GameObject.Find("GameManager").GetComponent<Chapter1Control>();
        InformationManager information = GameObject.Find("Information").GetComponent<InformationManager>();

        // J20: the control room console, opened by the room's computer spot (shown at step 31);
        // when solved, "MainComputerNext" takes its place.
        MainComputerInControlRoom computer = MiniPanel<MainComputerInControlRoom>("MainComputer", root).GetComponent<MainComputerInControlRoom>();
        computer.miniGamePanel = computer.GetComponent<UIPanel>();
        chapter.script = computer;
        chapter.mainComputerSpot = Build.OnClick(Build.Button<UISprite>("mainComputerSpot", GameObject.Find("Room" + (int)Room.Control_Room)), computer.OpenMiniGame);
        chapter.mainComputerSpot.SetActive(false);
        computer.sprite = Sprites(Blocks<Chapter1MiniGameBlock>(9, computer.gameObject, computer));
        computer.next = Build.Obj("MainComputerNext", root);
        computer.next.SetActive(false);
        Close(computer.gameObject, computer.CloseMiniGame);

        MiniGameSelect select = MiniPanel<MiniGameSelect>("MiniGameSelect", root).GetComponent<MiniGameSelect>();
        select.miniGamePanel = select.GetComponent<UIPanel>();
        select.sprite = Sprites(Blocks<MiniGameSelectBlock>(9, select.gameObject, select));
        Close(select.gameObject, select.CloseMiniGame);

        // J22, J23: the boards are read from their JSON files into tiles named <row><col>.
        MiniGameRotate rotate = MiniPanel<MiniGameRotate>("MiniGameRotate", root).GetComponent<MiniGameRotate>();
        rotate.miniGamePanel = rotate.GetComponent<UIPanel>();
        rotate.file = Build.Text("MiniGameRotate");
        rotate.box = Build.Obj("Box", rotate.gameObject);
        Blocks<Chapter2MiniGameBlock>(36, rotate.box, rotate, 6);
        rotate.blocks = new Chapter2MiniGameBlock[0];
        Close(rotate.gameObject, rotate.CloseMiniGame);

        MiniGameRotateB rotateB = MiniPanel<MiniGameRotateB>("MiniGameRotateB", root).GetComponent<MiniGameRotateB>();
        rotateB.miniGamePanel = rotateB.GetComponent<UIPanel>();
        rotateB.file = Build.Text("MiniGameRotateB");
        rotateB.box = Build.Obj("Box", rotateB.gameObject);
        foreach (MiniGameRotateBlock b in Blocks<MiniGameRotateBlock>(54, rotateB.box, rotateB, 6)) b.isRotateB = true;
        rotateB.blocks = new MiniGameRotateBlock[0];
        rotateB.information = Instructions(rotateB, rotateB.HideInformation);
        chapter.miniGameRotateB = rotateB;

        // J24: ten dots to paint black (red when the language is Japanese); pallets by colour name.
        MiniGameColor color = MiniPanel<MiniGameColor>("MiniGameColor", root).GetComponent<MiniGameColor>();
        color.game = new int[40];
        color.papers = Blocks<ColorPaper>(40, Build.Obj("Paper", color.gameObject), color);
        for (int i = 0; i < 10; i++)
        {
            color.papers[i].asnwerType = ColorValueInMiniGame.Black;
            color.papers[i].answerTypeInJapan = ColorValueInMiniGame.Red;
        }
        foreach (ColorValueInMiniGame c in System.Enum.GetValues(typeof(ColorValueInMiniGame)))
            Build.Button<ColorPallet>(c.ToString(), color.gameObject).type = c;
        color.script = rotateB;
        Close(color.gameObject, color.ClosePanel);
        information.colorGame = color;

        // J25: the first layer's five finds, the second layer's ten, then the poison; the later
        // layers start hidden and MiniGameFind fades each in.
        MiniGameFind find = MiniPanel<MiniGameFind>("MiniGameFind", root).GetComponent<MiniGameFind>();
        find.layer = new TweenAlpha[] { Build.Make<TweenAlpha>("Layer2", find.gameObject), Build.Make<TweenAlpha>("Layer3", find.gameObject) };
        foreach (TweenAlpha t in find.layer) { Build.Hidden(t.GetComponent<UIPanel>()); t.from = 0f; t.to = 1f; }
        string[] finds = { "Shoes0", "Shoes1", "Label0", "Label1", "Mask", "Toy0", "Toy1", "Toy2", "Toy3", "Toy4", "Girl0", "Girl1", "Bird", "Bug", "Air", "Poison" };
        foreach (string name in finds)
        {
            int layer = System.Array.IndexOf(finds, name) < 5 ? -1 : name == "Poison" ? 1 : 0;
            MiniGameFindBlock block = Build.Button<MiniGameFindBlock>(name, layer < 0 ? find.gameObject : find.layer[layer].gameObject);
            block.script = find;
            block.ta = Fade(block.gameObject);
            block.type = (MiniGameFindBlockType)System.Enum.Parse(typeof(MiniGameFindBlockType), name.TrimEnd('0', '1', '2', '3', '4'));
        }
        foreach (string name in new[] { "Toy", "Girl", "Bird", "Air", "Bug", "Poison" })
        {
            UILabel label = Build.Make<UILabel>(name + "Label", find.gameObject);
            typeof(MiniGameFind).GetField(name + "Label").SetValue(find, label);
            label.gameObject.SetActive(false);
        }
        chapter.miniGameFind = find;
        Close(find.gameObject, find.Close);

        // J26: a ten by ten grid whose diagonal is to be filled, under the square and star covers
        // that a tap cleans.
        MiniGameLogic logic = MiniPanel<MiniGameLogic>("MiniGameLogic", root).GetComponent<MiniGameLogic>();
        logic.box = Build.Hidden(Build.Make<UIPanel>("Box", logic.gameObject));
        TweenAlpha show = Build.Add<TweenAlpha>(logic.box.gameObject);
        show.from = 0f;
        logic.square = Build.Button<UISprite>("Square", logic.gameObject);
        logic.star = Build.Button<UISprite>("Star", logic.gameObject);
        foreach (UISprite c in new[] { logic.square, logic.star }) { Fade(c.gameObject); c.depth = 1; }
        Build.OnClick(logic.square, logic.CleanSquare);
        Build.OnClick(logic.star, logic.CleanStar);
        logic.blocks = Blocks<MiniGameLogicBlock>(100, logic.box.gameObject, logic);
        for (int i = 0; i < 100; i += 11) logic.blocks[i].answer = MiniGameLogicBlockType.Slash;
        logic.BaseBlock = logic.blocks[0].gameObject;
        logic.information = Instructions(logic, logic.HideInformation);
        Close(logic.gameObject, logic.ClosePanel);

        // J27, J28, J29: wheels named 0 to 5; the first lock opens at 000000, the box at six triangles.
        MiniGamePassword password = MiniPanel<MiniGamePassword>("MiniGamePassword", root).GetComponent<MiniGamePassword>();
        foreach (MiniGamePasswordBlock b in Blocks<MiniGamePasswordBlock>(6, password.gameObject, password)) b.label = Build.Make<UILabel>("Digit", b.gameObject);
        Close(password.gameObject, password.Hide);
        MiniGamePassword2 password2 = MiniPanel<MiniGamePassword2>("MiniGamePassword2", root).GetComponent<MiniGamePassword2>();
        Blocks<MiniGamePassword2Block>(6, password2.gameObject, password2);
        Close(password2.gameObject, password2.Hide);
        MiniGamePassword3 password3 = MiniPanel<MiniGamePassword3>("MiniGamePassword3", root).GetComponent<MiniGamePassword3>();
        foreach (MiniGamePassword3Block b in Blocks<MiniGamePassword3Block>(6, password3.gameObject, password3)) b.label = Build.Make<UILabel>("Digit", b.gameObject);
        password3.Notice = Build.Make<UISprite>("Notice", password3.gameObject);
        password3.Notice.alpha = 0f;
        password3.label = Build.Make<UILocalize>("label", password3.Notice.gameObject, typeof(UILabel));
        Build.OnClick(password3.SearchBtn = Build.Button<UISprite>("SearchBtn", password3.gameObject), password3.Search);
        Close(password3.gameObject, password3.Hide);

        // J30: the keypad of the D room computer, keys 0 to 4 and ten places.
        MiniGamePeopleSpace people = MiniPanel<MiniGamePeopleSpace>("MiniGamePeopleSpace", root).GetComponent<MiniGamePeopleSpace>();
        people.label = Build.Many<UILabel>("Place", 10, people.gameObject);
        foreach (MiniGamePeopleSpaceBtn b in Blocks<MiniGamePeopleSpaceBtn>(5, people.gameObject, people)) b.master = people;
        Build.OnClick(Build.Button<UISprite>("EraseBtn", people.gameObject), people.Erase);

        // J31: four marks to tap before the panel's button opens it: the marks' panel fades out and the
        // opened panel shows; both are room B's and show only there.
        GameObject roomB = GameObject.Find("Room" + (int)Room.B_Room);
        MiniGamePanel panel = MiniPanel<MiniGamePanel>("MiniGamePanel", roomB).GetComponent<MiniGamePanel>();
        panel.gameObject.AddComponent<BoxCollider>();
        Build.OnClick(panel, panel.OpenPanel);
        panel.ta = Fade(panel.gameObject);
        panel.Game = Build.Hidden(Build.Make<UIPanel>("Game", roomB));
        for (int i = 0; i < 4; i++) Build.Button<MiniGamePanelNasa>("Nasa" + i, panel.gameObject).script = panel;

        // J32: five toys; the first two stand swapped. A toy is in place when its sprite is "t_" + its name.
        MiniGameToy toy = MiniPanel<MiniGameToy>("MiniGameToy", root).GetComponent<MiniGameToy>();
        toy.blocks = Sprites(Blocks<MiniGameToyBlock>(5, toy.gameObject, toy));
        for (int i = 0; i < 5; i++) toy.blocks[i].spriteName = "t_" + (i < 2 ? 1 - i : i);
        Close(toy.gameObject, toy.Hide);

        // J36: four steps of four phrases; the buttons are Btn1 to Btn4.
        MiniGameSentance sentence = MiniPanel<MiniGameSentance>("MiniGameSentance", root).GetComponent<MiniGameSentance>();
        sentence.exampleLabel = Build.Many<UILabel>("Example", 4, sentence.gameObject);
        sentence.masterLabel = Build.Many<UILabel>("Master", 4, sentence.gameObject);
        sentence.Pen = Build.Many<UISprite>("Pen", 4, sentence.gameObject);
        sentence.Label = Build.Many<UISprite>("Label", 4, sentence.gameObject);
        sentence.Frame = new GameObject[4];
        for (int i = 0; i < 4; i++) sentence.Frame[i] = Build.Obj("Frame" + i, sentence.gameObject);
        for (int i = 1; i <= 4; i++) Build.Button<MiniGameSentanceBtn>("Btn" + i, sentence.gameObject).master = sentence;

        // The hotspots open these by their row's pattern (the guitar is 6, the timed games 14 and up).
        information.miniGameList[0] = password.GetComponent<UIPanel>();
        information.miniGameList[1] = password2.GetComponent<UIPanel>();
        information.miniGameList[2] = password3.GetComponent<UIPanel>();
        information.miniGameList[3] = toy.GetComponent<UIPanel>();
        information.miniGameList[4] = panel.GetComponent<UIPanel>();
        information.miniGameList[5] = sentence.GetComponent<UIPanel>();
        information.miniGameList[7] = logic.GetComponent<UIPanel>();
        information.miniGameList[8] = find.GetComponent<UIPanel>();
        information.miniGameList[9] = rotate.GetComponent<UIPanel>();
        information.miniGameList[10] = select.GetComponent<UIPanel>();
        information.miniGameList[11] = rotateB.GetComponent<UIPanel>();
    }
}
