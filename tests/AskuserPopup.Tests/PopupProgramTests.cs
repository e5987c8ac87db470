/*
 * Runs the built program end to end through PopupProgram.Run. Each test passes a request as
 * key=value arguments and types button numbers, launch lines or Escape as input. It then checks
 * the pages and responses printed to standard output and the warnings on standard error. Each run
 * has to end by the program's own Exit, so every test answers each page or sends Escape.
 */
using System;
using System.Linq;
using Xunit;

namespace AskuserPopup.Tests;

/// <summary>
/// The jobs, run through the built program as it is started from the command line.
/// </summary>
public class PopupProgramTests
{
    private const string Camera = "http://example.org/privacy/camera";
    private const string Location = "http://example.org/privacy/location";

    private static string[] Lines(string output)
    {
        // Empty entries are dropped, so blank lines in the output never count as lines.
        return output.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void ShowsEachPageAndSendsTheAnswersForThePopupId()
    {
        // Camera has its own key listing the answers offered for it, expected as Deny once, Allow
        // forever, Allow in use. Location has no such key and is expected to get Deny once, Allow
        // forever, Deny forever.
        string[] request =
        {
            "caller=org.example.maps.viewer", "popup_id=7", "launch_type=x", "privacy_list=" + Camera + "," + Location,
            Camera + "=allow_forever,deny_once,allow_in_use"
        };

        (string output, _) = PopupProgram.Run(request, "2", "1");

        // Input 2 picks Allow forever on page 1 of 2, and then 1 picks Deny once on page 2. Both
        // responses are expected only after the last page has been shown.
        string[] expected =
        {
            "--- window 640x540 at 640,270", "Privacy request", "1 / 2", "Allow Maps access to Camera permission.",
            "[1] Deny once", "[2] Allow forever", "[3] Allow in use",
            "--- window 640x540 at 640,270", "Privacy request", "2 / 2", "Allow Maps access to Location permission.",
            "[1] Deny once", "[2] Allow forever", "[3] Deny forever",
            "response popup_id=7 " + Camera + " ALLOW_FOREVER",
            "response popup_id=7 " + Location + " DENY_ONCE"
        };
        Assert.Equal(expected, Lines(output));
    }

    [Fact]
    public void QueuedRequestsAreAnsweredInOrder()
    {
        string[] first = { "caller=org.example.gallery", "popup_id=7", "launch_type=x", "privacy_list=" + Camera };
        // The second request arrives as a launch line while the first page is up. Input 1 then
        // answers popup 7 with DENY_ONCE and input 2 answers popup 8 with ALLOW_FOREVER.
        string second = "launch caller=org.example.notes popup_id=8 launch_type=x privacy_list=" + Location;

        (string output, _) = PopupProgram.Run(first, second, "1", "2");

        // The first page must be printed only once, even though a new request arrived while it was
        // shown.
        Assert.Single(Lines(output), line => line == "Allow Gallery access to Camera permission.");
        Assert.Equal(
            new[] { "response popup_id=7 " + Camera + " DENY_ONCE", "response popup_id=8 " + Location + " ALLOW_FOREVER" },
            Lines(output).Where(line => line.StartsWith("response")));
        int secondPage = output.IndexOf("Allow Quick Notes access to Location permission.");
        // The queued page must appear after the first response and before its own, so a second
        // request waits until the first is answered.
        Assert.InRange(secondPage, output.IndexOf("response popup_id=7"), output.IndexOf("response popup_id=8"));
    }

    [Fact]
    public void EscapeExitsWithoutAnAnswer()
    {
        string[] request = { "caller=org.example.gallery", "popup_id=7", "launch_type=x", "privacy_list=" + Camera };

        (string output, _) = PopupProgram.Run(request, "Escape");

        Assert.Contains("Allow Gallery access to Camera permission.", output);
        Assert.DoesNotContain("response", output);
    }

    /// <summary>
    /// org.example.unknown is expected to be absent from installed_apps.txt, so its package id is
    /// null. In every case the typed Escape must still end the program with no page printed.
    /// </summary>
    [Theory]
    [InlineData("CallerApplicationId is null", "popup_id=7", "launch_type=x", "privacy_list=" + Camera)]
    [InlineData("CallerPackageId is null", "caller=org.example.unknown", "popup_id=7", "launch_type=x", "privacy_list=" + Camera)]
    [InlineData("popupId is null", "caller=org.example.gallery", "launch_type=x", "privacy_list=" + Camera)]
    [InlineData("Invalid popupId : seven", "caller=org.example.gallery", "popup_id=seven", "launch_type=x", "privacy_list=" + Camera)]
    [InlineData("launch_type is null", "caller=org.example.gallery", "popup_id=7", "privacy_list=" + Camera)]
    [InlineData("privacyList is empty", "caller=org.example.gallery", "popup_id=7", "launch_type=x")]
    public void BadRequestIsLoggedAndIgnored(string warning, params string[] request)
    {
        (string output, string log) = PopupProgram.Run(request, "Escape");

        // W/ followed by the tag is how the Log stub marks a warning on standard error.
        Assert.Contains("W/ASKUSER_POPUP: App Control: " + warning, log);
        Assert.Equal("", output);
    }
}
