/*
 * Two test classes build the hot-spot map scene and the office scene and drive them with click,
 * enter and wait commands. The first checks the info panel's texts and paging, the fly-in of the
 * hot spots and the triggers recorded on their animators, and that hover and clicks are ignored
 * while a panel is open. The second checks the fade into an office room, that one room or preview
 * replaces another, and that a hotspot clicked while another is still opening leaves that other
 * closed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HotSpotsTests
{
    public HotSpotsTests()
    {
        Host.Build("hotspots");
    }

    private static bool Shown(string name)
    {
        return Scene.Find(name).activeInHierarchy;
    }

    [Fact]
    public void ClickingAHotSpotOpensThePanelWithItsLocation()
    {
        Host.Run("click HotSpotB");
        Assert.True(Shown("MainInfoContent"));
        Assert.Equal("Factory Floor", Scene.Find<Text>("InfoTitle").text);
        Assert.Equal("The factory floor runs the belts and machines that make the products.", Scene.Find<Text>("InfoBody").text);

        Host.Run("click CloseInfo");
        Assert.False(Shown("MainInfoContent"));
        Host.Run("click HotSpotC");
        Assert.Equal("Warehouse", Scene.Find<Text>("InfoTitle").text);
    }

    [Fact]
    public void HotSpotsFlyInAndWobbleOnLanding()
    {
        // At 0.1 s the icon is still above 1000; after 1.1 s in total it is expected at y = 100 to
        // three decimal places, with Wobble among its animator's recorded triggers.
        Host.Run("wait 0.1");
        Assert.True(Scene.Find("IconC").transform.localPosition.y > 1000);

        Host.Run("wait 1");
        Assert.Equal(100, Scene.Find("IconC").transform.localPosition.y, 3);
        Assert.Contains("Wobble", Scene.Find<Animator>("IconC").Triggers);
    }

    [Fact]
    public void PagingWrapsBothWays()
    {
        // From page 1, previous is expected to wrap to page 3 and next from page 3 back to 1,
        // showing only the current page.
        Host.Run("click HotSpotA");
        Host.Run("click PreviousPage");
        Assert.Equal("PAGE: 3", Scene.Find<Text>("PageNumber").text);
        Assert.True(Shown("Page3") && !Shown("Page1"));

        Host.Run("click NextPage");
        Assert.Equal("PAGE: 1", Scene.Find<Text>("PageNumber").text);
        Assert.True(Shown("Page1") && !Shown("Page3"));
    }

    [Fact]
    public void HoverAndClicksAreIgnoredWhileThePanelIsOpen()
    {
        // Counts triggers after the landing so the hover trigger stands apart: one enter adds one,
        // but with HotSpotA's panel open, entering and clicking HotSpotB add none and the title
        // stays HotSpotA's.
        var triggers = Scene.Find<Animator>("IconB").Triggers;
        Host.Run("wait 1");
        var landed = triggers.Count;
        Host.Run("enter HotSpotB");
        Assert.Equal(landed + 1, triggers.Count);

        Host.Run("click HotSpotA");
        Host.Run("enter HotSpotB");
        Host.Run("click HotSpotB");
        Assert.Equal(landed + 1, triggers.Count);
        Assert.Equal("Reception", Scene.Find<Text>("InfoTitle").text);
    }

    [Fact]
    public void ThePreviewEventOpensABubbleAndOpeningOneClosesTheOthers()
    {
        Host.Run("wait 1");
        // PreviewAll is expected to open A's bubble with its title; opening B's then closes A's.
        Host.Run("click PreviewAll");
        Assert.True(Shown("PeekContentA"));
        Assert.Equal("Reception", Scene.Find<Text>("PreviewTitleA").text);

        Host.Run("click PreviewB");
        Assert.False(Shown("PeekContentA"));
        Assert.True(Shown("PeekContentB"));
    }
}

public class OfficeHotSpotsTests
{
    public OfficeHotSpotsTests()
    {
        Host.Build("office");
    }

    private static bool Shown(string name)
    {
        return Scene.Find(name).activeInHierarchy;
    }

    [Fact]
    public void VisitingARoomShowsItAfterTheFadeAndReturningHidesIt()
    {
        var fade = Scene.Find<Image>("Fader");
        // The visit is started by a direct call after the click; at 0.25 s the fader is over 0.4
        // opaque and the room hidden, and by 1.25 s it is clear and the room and its conversation
        // are shown.
        Host.Run("click ReceptionSpot");
        Scene.Find<OfficeHotspot>("ReceptionSpot").VisitLocation();
        Host.Run("wait 0.25");
        Assert.True(fade.color.a > 0.4f);
        Assert.False(Shown("ReceptionScreen"));

        Host.Run("wait 1");
        Assert.Equal(0, fade.color.a);
        Assert.True(Shown("ReceptionScreen") && Shown("ConversationUi"));

        Host.Run("click ReturnToMap");
        Assert.False(Shown("ReceptionScreen") || Shown("ConversationUi"));
    }

    [Fact]
    public void ASecondRoomReplacesTheFirstAndItsPreviewClosesTheOther()
    {
        Host.Run("click ReceptionSpot");
        Host.Run("click VisitReception");
        Host.Run("click MeetingRoomSpot");
        Assert.False(Shown("ReceptionPeekContent"));

        Host.Run("click VisitMeetingRoom");
        Assert.True(Shown("MeetingRoomScreen"));
        Assert.False(Shown("ReceptionScreen"));
    }

    [Fact]
    public void ClickingAHotspotWhileAnotherOpensLeavesThatOneClosed()
    {
        // A 0.2 s expand time on the reception spot keeps the timing short; the meeting room is
        // clicked by a direct call, 0.3 s pass, and clicking reception must then leave the meeting
        // room's preview closed.
        Scene.Find<OfficeHotspot>("ReceptionSpot").Options.ExpandTime = 0.2f;
        Scene.Find<OfficeHotspot>("MeetingRoomSpot").HotspotClicked();
        Host.Run("wait 0.3");
        Host.Run("click ReceptionSpot");

        Assert.False(Shown("MeetingRoomPeekContent"));
        Assert.True(Shown("ReceptionPeekContent"));
    }
}
