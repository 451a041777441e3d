// The game scene's e-mail inquiry: UIManager's panels and labels, the mail server it sends to (the
// SMTP stand-in on this machine, started for a run by the variable SMTP_STANDIN) and typing.
using System;
using UnityEngine;

public static partial class Scenes
{
    static partial void Mail(GameObject root)
    {
        UIManager ui = root.GetComponentInChildren<UIManager>();
        ui.smtpHost = "127.0.0.1";
        if (Environment.GetEnvironmentVariable("SMTP_STANDIN") != null) SmtpStandIn.Run();
        ui.EmailPanel = Build.Hidden(Build.Make<UIPanel>("EmailPanel", root));
        ui.emailLabel = Build.Make<UILabel>("emailLabel", ui.EmailPanel.gameObject, typeof(TextInput), typeof(BoxCollider));
        ui.sentenceLabel = Build.Make<UILabel>("sentenceLabel", ui.EmailPanel.gameObject, typeof(TextInput), typeof(BoxCollider));
        ui.EmailSendErrorPanel = Build.Hidden(Build.Make<UIPanel>("EmailSendErrorPanel", root));
        ui.EmailSendErrorLabel = Build.Make<UILabel>("EmailSendErrorLabel", ui.EmailSendErrorPanel.gameObject, typeof(UILocalize));
        // The option panel's mail button opens the inquiry; its send button asks (its close hides it), the confirm panel sends or not.
        Build.OnClick(Build.Button<UISprite>("EmailBtn", root.GetComponentInChildren<GameManager>().optionPanel.gameObject), ui.ShowEmailPanel);
        Build.OnClick(Build.Button<UISprite>("EmailSendBtn", ui.EmailPanel.gameObject), ui.ReadySendMail);
        Build.OnClick(Build.Button<UISprite>("EmailCloseBtn", ui.EmailPanel.gameObject), ui.HideEmailPanel);
        ui.EmailConfirmPanel = Build.Hidden(Build.Make<UIPanel>("EmailConfirmPanel", ui.gameObject));
        ButtonMessage.Add(Build.Button<UISprite>("EmailYesBtn", ui.EmailConfirmPanel.gameObject).gameObject, ui.gameObject, "SendMail");
        Build.OnClick(Build.Button<UISprite>("EmailNoBtn", ui.EmailConfirmPanel.gameObject), ui.HideSendEmailConfirmPanel);
        Build.OnClick(Build.Button<UISprite>("EmailErrorOkBtn", ui.EmailSendErrorPanel.gameObject), ui.HideSendEmailErrorPanel);
        ui.loading = Build.Make<UIPanel>("Loading", root).gameObject;
        ui.loading.SetActive(false);
    }
}

/// <summary>Stands in for NGUI's UIInput on a label (with its collider): the line `emailLabel Type a@b.c` types the text.</summary>
public class TextInput : MonoBehaviour
{
    void Type(string text) { GetComponent<UILabel>().text = text; }
}
