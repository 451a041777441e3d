// The rooms' part of the game scene: hotspots named by their information codes, the doors and map
// buttons, the tutorial computer popup and the checkpoint item places.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static partial void Rooms(GameObject root)
    {
        InformationManager information = GameObject.Find("Information").GetComponent<InformationManager>();
        string[] codes = information.informationDataAsset.text.Split('\n').Where(l => l.Trim().Length > 0).Select(l => l.Split(',')[0]).ToArray();
        // Each hotspot lies in its room's panel (the rooms' panels sit under Information, which collects
        // the hotspots among its children), so it takes taps only while its room is shown.
        MapManager map = GameObject.Find("Map").GetComponent<MapManager>();
        foreach (UIPanel r in map.RoomPanel) r.transform.parent = information.transform;
        map.RoomPanel[(int)Room.Control_Room].alpha = 1f; // MapManager's first position, shown until a move
        foreach (string code in codes) Build.Button<InformationControl>(code, map.RoomPanel[RoomOf(code)].gameObject);

        // The tutorial's computer (a popup that types its text once opened), the diary, and the
        // popups of the items that have one, each with pages and dots.
        GameObject popups = Build.Obj("Popups", root);
        Build.Make<HiddenEndingProcess>("HiddenEndingProcess", root);
        PopupControl computer = Popup("0000", 2, popups);
        computer.CloseBtn.SetActive(false);
        computer.module = computer.gameObject.AddComponent<TypingEffectModule>();
        computer.module.control = computer;
        information.Popup = new UIPanel[] { computer.GetComponent<UIPanel>(), Popup("4604", 4, popups).GetComponent<UIPanel>() };
        computer.gameObject.SetActive(false);
        // The diary's last page, new at step 2005, holds the button that writes the profile.
        ButtonMessage.Add(Build.Button<UISprite>("Write", information.Popup[1].GetComponent<PopupControl>().Page[3]).gameObject, GameObject.Find("GameManager"), "WriteProfile");
        GameObject.Find("PopupManager").GetComponent<PopupManager>().Popup = new[] { "1002", "1004", "1103", "1204", "1205", "1303", "1501" }
            .Select(c => Popup(c, 2, popups).GetComponent<UIPanel>()).ToArray();
        foreach (UISprite slot in GameObject.Find("Inventory").GetComponent<InventoryManager>().uiInventory)
            slot.transform.parent.gameObject.AddComponent<InventoryItem>();

        // Doors in the rooms and the room buttons on the map, one for each room.
        GameObject doors = Build.Obj("Doors", root);
        for (Room r = Room.My_Room; r <= Room.AirLock; r++)
        {
            Build.Button<MoveRoom>(r.ToString(), doors).type = r;
            MoveDirect go = Build.Button<MoveDirect>("Go" + r, map.mapPanel.gameObject);
            go.RoomIndex = r;
            Build.OnClick(go, go.Select);
            go.transform.localPosition = new Vector3(2 * (int)r, 0, 0);
        }

        // Pan and zoom: the scene camera and each room's background, which takes the finger's press and
        // release (the drag) and a tap on nothing; it lies no deeper than the hotspots, which stay tappable.
        Camera camera = GameObject.Find("Camera").GetComponent<Camera>();
        camera.gameObject.AddComponent<CameraControl>();
        map.cam = camera;
        for (int i = 0; i < map.RoomPanel.Length; i++)
        {
            RoomManager rm = map.RoomPanel[i].gameObject.AddComponent<RoomManager>();
            rm.BG = map.roomBG[i].gameObject;
            rm.sprite = map.roomBG[i].GetComponent<UISprite>();
            rm.uiCamera = camera;
            rm.sprite.width = 2000;
            rm.BG.AddComponent<BoxCollider>();
            rm.BG.AddComponent<RoomDrag>().room = rm;
            Build.OnClick(rm.sprite, rm.ClickEmprty);
        }

        // The evidence panel and the pick-up alarm hold their picture and texts; the detail view
        // lies on the evidence panel.
        EvidenceManager evidence = GameObject.Find("Evidence").GetComponent<EvidenceManager>();
        GameObject panel = (evidence.panel = Build.Hidden(Build.Make<UIPanel>("panel", evidence.gameObject))).gameObject;
        evidence.sprite = Build.Make<UISprite>("sprite", panel);
        evidence.name = Build.Make<UILabel>("name", panel);
        evidence.description = Build.Make<UILabel>("description", panel);
        evidence.viewBtn = Build.Button<UIButton>("viewBtn", panel);
        evidence.returnBtn = Build.Button<UIButton>("returnBtn", panel);
        Build.OnClick(evidence.viewBtn, evidence.ShowDetail);
        Build.OnClick(evidence.returnBtn, evidence.Return);
        Build.OnClick(Build.Button<UISprite>("closeBtn", panel), evidence.HidePanel);
        evidence.Detail = Build.Make<UISprite>("Detail", panel);
        evidence.Detail.alpha = 0;
        evidence.DetailSprite = Build.Make<UISprite>("DetailSprite", evidence.Detail.gameObject);
        EvidenceAlarmManager alarm = GameObject.Find("EvidenceAlarm").GetComponent<EvidenceAlarmManager>();
        panel = (alarm.panel = Build.Hidden(Build.Make<UIPanel>("panel", alarm.gameObject, typeof(BoxCollider)))).gameObject;
        ButtonMessage.Add(panel, alarm.gameObject, "TouchBG");
        alarm.sprite = Build.Make<UISprite>("sprite", panel);
        alarm.name = Build.Make<UILabel>("name", panel);
        alarm.description = Build.Make<UILabel>("description", panel);

        // A document lying in the lab, picked up through its message.
        evidence.EvidenceList = new Item[] { Build.Button<Item>("evidence1004", map.RoomPanel[5].gameObject) };

        // The quest's text shows on a label in the quest panel, which its icon opens and closes.
        UIManager ui = GameObject.Find("UIManager").GetComponent<UIManager>();
        ui.questPanel = Build.Hidden(Build.Make<UIPanel>("questPanel", ui.gameObject));
        ui.quest = Build.Make<UILocalize>("quest", ui.questPanel.gameObject, typeof(UILabel));
        ui.QuestIcon = Build.Button<UISprite>("QuestIcon", ui.gameObject);
        Build.OnClick(ui.QuestIcon, ui.ShowQuestPanel);

        // The lab's camera (the card key at step 13) and room C's computer: a tap shows its panel, whose
        // close button hides it.
        Build.Button<CCTVInLab>("CCTV", map.RoomPanel[5].gameObject);
        UIPanel pc = Build.Hidden(Build.Make<UIPanel>("PC", map.RoomPanel[3].gameObject));
        Build.OnClick(Build.Button<UISprite>("PCBtn", map.RoomPanel[3].gameObject), () => pc.alpha = 1f);
        Build.OnClick(Build.Button<UISprite>("CloseBtn", pc.gameObject), pc.gameObject.AddComponent<RoomCBookCaseClose>().Hide);

        // The tutorial pointers (made by the story's part) wait hidden for a move and the map touch.
        Chapter1Control chapter = GameObject.Find("GameManager").GetComponent<Chapter1Control>();
        chapter.inventorySpot = Build.Make<UIAnchor>("inventorySpot", root).gameObject;
        chapter.inventorySpot.SetActive(false);
        foreach (TweenAlpha t in chapter.ta) t.gameObject.SetActive(false);

        // Five places a room for the checkpoint item, by the rooms' code ranges.
        CheckPointItemControl check = Build.Make<CheckPointItemControl>("CheckPointItem", root);
        System.Func<string, InformationControl[]> room = p => codes.Where(c => c.StartsWith(p)).Take(5)
            .Select(c => map.RoomPanel[RoomOf(c)].transform.FindChild(c).GetComponent<InformationControl>()).ToArray();
        check.dRoom = room("46"); check.aRoom = room("43"); check.bRoom = room("44"); check.cRoom = room("45");
        check.jRoom = room("42"); check.labRoom = room("41"); check.controlRoom = room("40"); check.garden = room("50");
    }

    /// <summary>
    /// A hotspot's room by its code's range, as the checkpoint places read them (46 D's own room, 43 A,
    /// 44 B, 45 C, 42 J, 41 lab, 40 control room, 50 garden, 49 warehouse); the tutorial's lie in the
    /// control room where the game starts, and route D's tasks of B and J in the room each one starts.
    /// </summary>
    static int RoomOf(string code)
    {
        if (code == "4019") return (int)Room.B_Room;
        if (code == "4110") return (int)Room.J_Room;
        int room = System.Array.IndexOf(new[] { "46", "43", "44", "45", "42", "41", "40", "50", "", "49" }, code.Substring(0, 2));
        return room < 0 ? (int)Room.Control_Room : room;
    }

    /// <summary>A hidden popup of some pages, the first one showing, with a dot for each.</summary>
    static PopupControl Popup(string name, int pages, GameObject parent)
    {
        GameObject popup = Build.Obj(name, parent);
        Build.Hidden(popup.AddComponent<UIPanel>());
        PopupControl control = popup.AddComponent<PopupControl>();
        control.Page = Enumerable.Range(0, pages).Select(i => Build.Obj("Page" + i, popup)).ToArray();
        control.Navi = Enumerable.Range(0, pages).Select(i => Build.Make<UISprite>("Dot" + i, popup)).ToArray();
        for (int i = 1; i < pages; i++) control.Page[i].SetActive(false);
        control.Left = Build.Button<UISprite>("Left", popup);
        control.Left.alpha = 0;
        control.Right = Build.Button<UISprite>("Right", popup);
        Build.OnClick(control.Left, control.ClickLeft);
        Build.OnClick(control.Right, control.ClickRight);
        control.CloseBtn = Build.OnClick(Build.Button<UISprite>("CloseBtn", popup), control.Close);
        return control;
    }
}

/// <summary>NGUI's UIEventTrigger on a room's background: the finger's press and release run the room's drag.</summary>
public class RoomDrag : MonoBehaviour
{
    public RoomManager room;
    void OnPress() { room.Press(); }
    void OnRelease() { room.Release(); }
}
