// The host's game scene (build index 3): the story, the managers GameManager holds and the interface
// they drive. The rooms, minigames and endings add their parts in their own files.
using UnityEngine;

public static partial class Scenes
{
    // Each part of the scene is built in its own file.
    static partial void Story(GameObject root);
    static partial void Rooms(GameObject root);
    static partial void Mail(GameObject root);
    static partial void MiniGames(GameObject root);
    static partial void TimedMiniGames(GameObject root);
    static partial void Endings(GameObject root);

    /// <summary>A message box: panel, fade, the manager and its label; shown, it takes every tap, which goes to TouchBG.</summary>
    static T MessageBox<T>(string name, GameObject root) where T : TextManager
    {
        GameObject box = Build.Obj(name, root);
        Build.Hidden(box.AddComponent<UIPanel>());
        Build.Add<TweenAlpha>(box);
        Build.Cover(box, 10);
        T manager = box.AddComponent<T>();
        manager.typingSpeed = 0.15f;
        manager.textLabel = Build.Make<UILabel>("Label", box);
        return manager;
    }

    /// <summary>A room's padlock on the map, drawn over the room's button (both at x = 2 * room): shown, it takes the tap.</summary>
    static GameObject Padlock(int room, GameObject mapPanel)
    {
        UISprite s = Build.Button<UISprite>("Lock" + room, mapPanel);
        s.depth = 1;
        s.transform.localPosition = new Vector3(2 * room, 0, 0);
        return s.gameObject;
    }

    static void Game()
    {
        GameObject root = Build.Obj("UI Root", null);
        Common(root);
        Camera camera = Build.Make<Camera>("Camera", root);
        camera.tag = "MainCamera";

        // The inventory and map wake before GameManager, whose Awake loads a saved game into them.
        InventoryManager inventory = Build.Make<InventoryManager>("Inventory", root);
        inventory.uiInventory = new UISprite[10];
        inventory.InventoryLabel = new UILabel[10];
        for (int i = 0; i < 10; i++)
        {
            GameObject frame = Build.Button<UISprite>("Slot" + i, inventory.gameObject).gameObject;
            Build.Make<UISprite>("Base", frame);
            inventory.uiInventory[i] = Build.Make<UISprite>("Item", frame);
            inventory.InventoryLabel[i] = Build.Make<UILabel>("Count", frame);
        }

        MapManager map = Build.Make<MapManager>("Map", root);
        map.mapPanel = Build.Hidden(Build.Make<UIPanel>("MapPanel", map.gameObject));
        map.textLabel = Build.Make<UILocalize>("RoomName", map.gameObject, typeof(UILabel));
        map.RoomPanel = new UIPanel[10];
        map.roomBG = new Transform[10];
        map.LockRoomSprite = new GameObject[10];
        map.CheckCurrentPosition = new GameObject[10];
        map.APosition = new GameObject[2];
        for (int i = 0; i < 10; i++)
        {
            map.RoomPanel[i] = Build.Hidden(Build.Make<UIPanel>("Room" + i, root));
            map.roomBG[i] = Build.Make<UISprite>("BG", map.RoomPanel[i].gameObject).transform;
            map.LockRoomSprite[i] = Padlock(i, map.mapPanel.gameObject);
            map.CheckCurrentPosition[i] = Build.Obj("Position" + i, map.mapPanel.gameObject);
        }
        for (int i = 0; i < 2; i++) map.APosition[i] = Build.Obj("APosition" + i, map.RoomPanel[1].gameObject);

        // Chapter1Control wakes first: GameManager's Awake starts the chapter through its instance.
        GameObject gm = Build.Obj("GameManager", root);
        Chapter1Control chapter = gm.AddComponent<Chapter1Control>();
        GameManager game = gm.AddComponent<GameManager>();
        Build.Make<FlagManager>("FlagManager", root);
        Build.Make<AchievementManager>("AchievementManager", root);
        Build.Make<GoogleAnalyticsV3>("GAv3", root);
        Build.Make<GAv3Control>("GAv3Control", root);

        ItemManager items = Build.Make<ItemManager>("ItemManager", root);
        items.ItemDataAsset = Build.Text("ItemData");

        game._guideMessageManager = MessageBox<GuideMessageManager>("GuideMessage", root);
        game._systemMessageManager = MessageBox<SystemMessageManager>("SystemMessage", root);

        game._inventoryManager = inventory;

        game._mapManager = map;
        Build.OnClick(Build.Button<UISprite>("CloseBtn", map.mapPanel.gameObject), map.CloseMap).transform.localPosition = new Vector3(0, 2, 0);

        // The option panel (opened by the pause icon) holds the sound switches; the back key closes it.
        game.optionPanel = Build.Hidden(Build.Make<UIPanel>("optionPanel", gm));
        game.sfxOnOff = Build.Button<UISprite>("sfxOnOff", game.optionPanel.gameObject);
        game.bgmOnOff = Build.Button<UISprite>("bgmOnOff", game.optionPanel.gameObject);
        Build.OnClick(game.sfxOnOff, game.ClickSFXBtn);
        Build.OnClick(game.bgmOnOff, game.ClickBGMBtn);
        Build.Make<EscapeManager>("EscapeManager", root);

        DialogDataLoader dialog = Build.Make<DialogDataLoader>("Dialog", root);
        dialog.file = Build.Text("DialogData");
        dialog.panel = Build.Hidden(Build.Make<UIPanel>("DialogPanel", dialog.gameObject));
        Build.Add<TweenAlpha>(dialog.panel.gameObject);
        dialog.bar = Build.Make<UIScrollBar>("Bar", dialog.panel.gameObject, typeof(UIPanel));
        dialog.table = Build.Obj("Table", dialog.panel.gameObject);
        dialog.dialogBlock = Build.Obj("DialogBlockPrefab", root);
        Build.Fill(dialog.dialogBlock.AddComponent<DialogBlock>());
        dialog.dialogBlock.SetActive(false);
        dialog.Blocks = new System.Collections.Generic.List<DialogBlock>();
        game._dialogManager = dialog;

        InformationManager information = Build.Make<InformationManager>("Information", root);
        information.informationDataAsset = Build.Text("InformationData");
        information.miniGameList = new UIPanel[20];
        information.Popup = new UIPanel[0];
        game._informationManager = information;
        game._popupManager = Build.Make<PopupManager>("PopupManager", root);
        game._popupManager.Popup = new UIPanel[0];
        game._achievementManager = GameObject.Find("AchievementManager").GetComponent<AchievementManager>();

        UIManager ui = Build.Make<UIManager>("UIManager", root);
        ui.mapPanel = Build.Make<UIPanel>("MapButton", root);
        Build.OnClick(Build.Button<UISprite>("MapIcon", ui.mapPanel.gameObject), map.ShowMap);
        ui.optionPanel = Build.Make<UIPanel>("OptionButton", root);
        Build.OnClick(Build.Button<UISprite>("OptionIcon", ui.optionPanel.gameObject), game.Pause);
        Build.OnClick(Build.Button<UISprite>("OptionCloseBtn", game.optionPanel.gameObject), ui.HideOptionPanel);
        // The back key's exit panel: to the title (saving first) or back to the game.
        ui.exitPanel = Build.Hidden(Build.Make<UIPanel>("exitPanel", ui.gameObject));
        Build.OnClick(Build.Button<UISprite>("ExitYes", ui.exitPanel.gameObject), ui.GoTitle);
        Build.OnClick(Build.Button<UISprite>("ExitNo", ui.exitPanel.gameObject), ui.HideExitPanel);
        // Drawn over the messages, the dialog and the skip offer, so it is answered while they are shown.
        foreach (UISprite s in ui.exitPanel.GetComponentsInChildren<UISprite>()) s.depth = 20;
        // The hint button opens the hint panel (the hint page on the web, the diamond offer, close).
        Build.OnClick(ui.HinBtn = Build.Button<UIPanel>("HinBtn", ui.gameObject), ui.ShowHintPanel);
        ui.HintPanel = Build.Hidden(Build.Make<UIPanel>("HintPanel", ui.gameObject));
        Build.OnClick(Build.Button<UISprite>("HintLinkBtn", ui.HintPanel.gameObject), ui.ConnectHintPanel);
        Build.OnClick(Build.Button<UISprite>("HintBicBtn", ui.HintPanel.gameObject), ui.ShowHintBicPanel);
        Build.OnClick(Build.Button<UISprite>("HintCloseBtn", ui.HintPanel.gameObject), ui.CloseHintPanel);
        ui.HintBicPanel = Build.Hidden(Build.Make<UIPanel>("HintBicPanel", ui.gameObject));
        Build.OnClick(Build.Button<UISprite>("HintBicCloseBtn", ui.HintBicPanel.gameObject), ui.HideHintBicPanel);
        EvidenceManager evidence = Build.Make<EvidenceManager>("Evidence", root);
        evidence.EvidenceList = new Item[0];
        Build.Make<EvidenceAlarmManager>("EvidenceAlarm", root);

        chapter.tutorials = new GameObject[0];
        chapter.ta = new TweenAlpha[0];
        chapter.miniGameList = new UIPanel[0];
        chapter.DRoomTutorial = new GameObject[] { Build.Obj("DRoomTutorial0", root), Build.Obj("DRoomTutorial1", root) };
        foreach (GameObject t in chapter.DRoomTutorial) t.SetActive(false);

        Story(root);
        Rooms(root);
        Mail(root);
        MiniGames(root);
        TimedMiniGames(root);
        Endings(root);
        // The checkpoint item's evidence panel holds the button that spends it on a checkpoint.
        Build.OnClick(Build.Button<UISprite>("saveBtn", evidence.panel.gameObject), root.GetComponentInChildren<GlobalMethod>().TempSave);
        Build.FillAll();
    }
}
