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
        foreach (string code in codes) Build.Button<InformationControl>(code, information.gameObject);

        // The tutorial's computer: a popup that types its text once it is opened.
        GameObject popup = Build.Obj("0000", Build.Obj("Popups", root));
        Build.Hidden(popup.AddComponent<UIPanel>());
        PopupControl control = popup.AddComponent<PopupControl>();
        control.Page = new GameObject[] { Build.Obj("Page0", popup), Build.Obj("Page1", popup) };
        control.Page[1].SetActive(false);
        control.Navi = new UISprite[0];
        control.module = popup.AddComponent<TypingEffectModule>();
        control.module.control = control;
        popup.SetActive(false);
        information.Popup = new UIPanel[] { popup.GetComponent<UIPanel>() };

        // Doors in the rooms and the room buttons on the map, one for each room.
        MapManager map = GameObject.Find("Map").GetComponent<MapManager>();
        GameObject doors = Build.Obj("Doors", root);
        for (Room r = Room.My_Room; r <= Room.AirLock; r++)
        {
            Build.Button<MoveRoom>(r.ToString(), doors).type = r;
            Build.Button<MoveDirect>("Go" + r, map.mapPanel.gameObject).RoomIndex = r;
        }

        // Pan and zoom: the scene camera and each room's background.
        Camera camera = GameObject.Find("Camera").GetComponent<Camera>();
        if (camera.GetComponent<CameraControl>() == null) camera.gameObject.AddComponent<CameraControl>();
        map.cam = camera;
        for (int i = 0; i < map.RoomPanel.Length; i++)
        {
            RoomManager rm = map.RoomPanel[i].gameObject.AddComponent<RoomManager>();
            rm.BG = map.roomBG[i].gameObject;
            rm.sprite = map.roomBG[i].GetComponent<UISprite>();
            rm.uiCamera = camera;
        }

        // The tutorial pointers a move and the map touch, unless the story's part made them.
        Chapter1Control chapter = GameObject.Find("GameManager").GetComponent<Chapter1Control>();
        if (chapter.ta.Length < 3) chapter.ta = Build.Many<TweenAlpha>("Pointer", 3, root);
        if (chapter.tutorials.Length < 7) chapter.tutorials = Enumerable.Range(0, 7).Select(i => Build.Obj("Tutorial" + i, root)).ToArray();
        foreach (TweenAlpha t in chapter.ta) t.gameObject.SetActive(false);
        foreach (GameObject t in chapter.tutorials) t.SetActive(false);

        // Five places a room for the checkpoint item, by the rooms' code ranges.
        CheckPointItemControl check = Build.Make<CheckPointItemControl>("CheckPointItem", root);
        System.Func<string, InformationControl[]> room = p => codes.Where(c => c.StartsWith(p)).Take(5)
            .Select(c => information.transform.FindChild(c).GetComponent<InformationControl>()).ToArray();
        check.dRoom = room("46"); check.aRoom = room("43"); check.bRoom = room("44"); check.cRoom = room("45");
        check.jRoom = room("42"); check.labRoom = room("41"); check.controlRoom = room("40"); check.garden = room("50");
    }
}
