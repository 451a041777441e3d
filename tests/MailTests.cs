using UnityEngine;
using Xunit;

public class MailTests
{
    /// <summary>A new game from the title, with the inquiry's address and text typed in.</summary>
    static void Inquiry(string address)
    {
        Play.ToTitle();
        Play.Tap("New", "TitleButtonClick");
        // Four seconds after New is the same wait StartTests uses, by which the game scene is
        // loaded and its option icon can be tapped.
        Host.Wait(4);
        Ask(address, "Where is the key?");
    }

    /// <summary>The shown messages cleared, the option panel's mail button, the address and text typed in, then the send button.</summary>
    static void Ask(string address, string text)
    {
        // Clearing first lets the later Host.Show() checks see only what this send produced.
        Play.Clear();
        Play.Tap("OptionIcon", "OnClick");
        Play.Tap("EmailBtn", "OnClick");
        Play.Tap("emailLabel", "Type", address);
        Play.Tap("sentenceLabel", "Type", text);
        Play.Tap("EmailSendBtn", "OnClick");
    }

    [Fact]
    public void InquiryReachesTheMailServer()
    {
        using (SmtpStandIn server = new SmtpStandIn())
        {
            Inquiry("player@example.com");
            // The send press does not mail yet: it opens a confirm panel, and No closes that panel
            // without sending.
            Assert.Contains("panel UI Root/UIManager/EmailConfirmPanel", Host.Show());
            Play.Tap("EmailNoBtn", "OnClick");
            Assert.DoesNotContain("EmailConfirmPanel", Host.Show());
            Play.Steps("EmailSendBtn OnClick;EmailYesBtn OnClick");
            Host.Wait(1);
            Assert.Equal("sender@studio.example", server.From);
            Assert.Equal("support@publisher.example", server.To);
            Assert.Equal("질문입니다", server.Subject);
            // The body is the typed address after a "User Email : " prefix, then a blank line, the
            // "[ Body ]" marker and another blank line, then the typed text, all joined with \n.
            Assert.Equal("User Email : player@example.com\n\n[ Body ]\n\nWhere is the key?", server.Body);
            // After a successful send the whole mail UI is gone and the address field is emptied,
            // so a later Ask starts from a blank form.
            Assert.DoesNotContain("Email", Host.Show());
            Assert.Equal("", GameObject.Find("emailLabel").GetComponent<UILabel>().text);
        }
    }

    [Fact]
    public void TwoInquiriesInOneRunBothArriveAndKoreanReads()
    {
        using (SmtpStandIn server = new SmtpStandIn())
        {
            Inquiry("player@example.com");
            // The first inquiry is confirmed and sent before the second form is filled in the same
            // run.
            Play.Tap("EmailYesBtn", "OnClick");
            Host.Wait(1);
            Ask("player@example.com", "안녕하세요");
            Play.Tap("EmailYesBtn", "OnClick");
            Host.Wait(1);
            // The second mail's Korean text must arrive unchanged at the end of the body, with no
            // error label shown.
            Assert.EndsWith("안녕하세요", server.Body);
            Assert.DoesNotContain("Email_Error", Host.Show());
        }
    }

    [Fact]
    public void BadAddressOfflineAndFailedSendShowErrors()
    {
        // An empty address is refused at the send press with Email_Error1, and an address without
        // an @ gets the same error and no confirm panel.
        Inquiry("");
        Assert.Contains("EmailSendErrorLabel: Email_Error1", Host.Show());
        Play.Tap("EmailErrorOkBtn", "OnClick");
        Play.Tap("emailLabel", "Type", "player.example.com");
        Play.Tap("EmailSendBtn", "OnClick");
        Assert.Contains("EmailSendErrorLabel: Email_Error1", Host.Show());
        Assert.DoesNotContain("EmailConfirmPanel", Host.Show());

        Play.Tap("emailLabel", "Type", "player@example.com");
        // With reachability set to NotReachable, Yes reports Email_Error3 instead of sending;
        // reachability is restored before the assert, so the later sends run online.
        Application.internetReachability = NetworkReachability.NotReachable;
        Play.Steps("EmailSendBtn OnClick;EmailYesBtn OnClick");
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Assert.Contains("EmailSendErrorLabel: Email_Error3", Host.Show());

        // Nothing listens on 127.0.0.1:587: the send fails.
        Play.Steps("EmailSendBtn OnClick;EmailYesBtn OnClick");
        Host.Wait(1);
        string shown = Host.Show();
        // A failed send shows Email_Error4, takes the loading indicator away and keeps the typed
        // address in its field.
        Assert.Contains("EmailSendErrorLabel: Email_Error4", shown);
        Assert.DoesNotContain("Loading", shown);
        Assert.Contains("emailLabel: player@example.com", shown);
        // Clearing before OK and close lets the final check see that both the error and the form
        // have gone.
        Play.Steps("clear;EmailErrorOkBtn OnClick;EmailCloseBtn OnClick");
        Assert.DoesNotContain("Email", Host.Show());
    }
}
