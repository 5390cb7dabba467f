/*
 * Checks the viewer end to end by running the host through Viewer.Run with scripted commands and
 * inspecting each printed page. Each page is a dictionary from element name to that element's
 * line. Pages[0] is the state after start, and pages[n] is the state after the n-th command.
 * Assertions match fragments of those lines, such as visibility, opacity, enabled state, content,
 * child count or the trailing picture value.
 */
namespace PPTViewer.Tests;

using System.IO;
using Xunit;

/// <summary>
/// The viewer's jobs, on the sample of three slides unless a test makes its own.
/// </summary>
public class PageTests
{
    /// <summary>
    /// Expected trailing picture text of each slide in the sample; tests compare it with EndsWith,
    /// so the rest of an element's line does not matter.
    /// </summary>
    private const string Slide1 = "picture=276:178bd171", Slide2 = "picture=275:6281b121", Slide3 = "picture=276:20834d64";

    [Fact]
    public void StartShowsThePageWithPreviousDisabledAndLoadsAThumbnailPerSlideAndSlideOne()
    {
        // A null folder runs the sample, and with no commands only the start page is printed.
        var page = Viewer.Run(null, null).Pages[0];

        Assert.Contains("pageHeader", page.Keys);
        Assert.StartsWith("imgGARTADEXLogo Image opacity=1 ", page["imgGARTADEXLogo"]);
        Assert.StartsWith("imgGartadexLogoText Image opacity=1 ", page["imgGartadexLogoText"]);
        Assert.Contains(" disabled content=3", page["btnPrevious"]);
        Assert.Contains(" content=4", page["btnPlay"]);
        Assert.EndsWith(" children=3", page["StkImages"]);
        // Thumbnails are looked up by slide id, so "3" is the third slide's thumbnail.
        Assert.EndsWith(Slide3, page["3"]);
        Assert.EndsWith(Slide1, page["ImageBox"]);
    }

    [Fact]
    public void PickShowsTheSlideAndEnablesPreviousPastSlideOne()
    {
        // "click 3" picks a thumbnail by that name; pages[1] follows it and pages[2] follows
        // "click 1".
        var pages = Viewer.Run(null, null, "click 3", "click 1").Pages;

        Assert.EndsWith(Slide3, pages[1]["ImageBox"]);
        Assert.DoesNotContain("disabled", pages[1]["btnPrevious"]);
        Assert.EndsWith(Slide1, pages[2]["ImageBox"]);
        Assert.Contains("disabled", pages[2]["btnPrevious"]);
    }

    [Fact]
    public void NextStepsOnAndWrapsToSlideOneAfterTheLast()
    {
        // From slide one of three, three steps give 2, then 3, then 1 again.
        var pages = Viewer.Run(null, null, "click btnPlay", "click btnPlay", "click btnPlay").Pages;

        Assert.EndsWith(Slide2, pages[1]["ImageBox"]);
        Assert.EndsWith(Slide3, pages[2]["ImageBox"]);
        Assert.EndsWith(Slide1, pages[3]["ImageBox"]);
    }

    [Fact]
    public void PreviousStepsBackAndIsDisabledAtSlideOne()
    {
        // Starting on slide three, two steps back reach 2 and then 1.
        var pages = Viewer.Run(null, null, "click 3", "click btnPrevious", "click btnPrevious").Pages;

        Assert.EndsWith(Slide2, pages[2]["ImageBox"]);
        Assert.EndsWith(Slide1, pages[3]["ImageBox"]);
        Assert.Contains("disabled", pages[3]["btnPrevious"]);
    }

    [Fact]
    public void FullScreenHidesTheStripAndLogosAndDimsTheButtonsUntilHovered()
    {
        // Pages 1 to 4 follow entering full screen, hovering Play, leaving it and leaving full
        // screen.
        var pages = Viewer.Run(null, null, "click btnFullScreen", "enter btnPlay", "leave btnPlay", "click btnFullScreen").Pages;

        Assert.All(new[] { "StkLeft", "imgGARTADEXLogo", "imgGartadexLogoText" }, name => Assert.Contains(" collapsed ", pages[1][name]));
        Assert.All(new[] { "btnPrevious", "btnPlay", "btnFullScreen" }, name => Assert.Contains(" opacity=0.2 ", pages[1][name]));
        Assert.EndsWith(" margin=0,0,0,0", pages[1]["CenterImageBorder"]);
        Assert.Contains(" opacity=1 ", pages[2]["btnPlay"]);
        Assert.Contains(" opacity=0.2 ", pages[3]["btnPlay"]);
        // Comparing whole dictionaries shows every element returns exactly to its start state.
        Assert.Equal(pages[0], pages[4]);
    }

    [Fact]
    public void ASlideMissingFromThePackageIsReportedToThePageAndTheViewerGoesOn()
    {
        // Three slides are listed but only the first is packed.
        var run = Viewer.Run(Viewer.MakeSlideShow(3, 1), null);

        // The error text is what the host wrote to standard error.
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application ", run.Script);
        Assert.EndsWith(" children=1", run.Pages[0]["StkImages"]);
        Assert.EndsWith(" picture=0:e3b0c442", run.Pages[0]["ImageBox"]);
    }

    [Fact]
    public void AFailedDownloadLeavesThePageAsItIsWithNoError()
    {
        // With nothing packed, no package file exists.
        var run = Viewer.Run(Viewer.MakeSlideShow(3, 0), null);
        // Made before the run so the callback below can delete its package.
        string folder = Viewer.MakeSlideShow(3, 3);

        Assert.Empty(run.Script);
        Assert.EndsWith(" children=0", run.Pages[0]["StkImages"]);
        Assert.Contains(" collapsed ", run.Pages[0]["ImageBox"]);
        // A folder without the listing also produces no script output.
        Assert.Empty(Viewer.Run(Directory.CreateTempSubdirectory().FullName, null).Script);
        // The callback runs after Run has peeked at the host's first output and before the
        // commands are sent, so navigating after the package disappears must raise no error.
        Assert.Empty(Viewer.Run(folder, () => File.Delete(Path.Combine(folder, "s.zip")), "click btnPlay", "click 3").Script);
    }
}
