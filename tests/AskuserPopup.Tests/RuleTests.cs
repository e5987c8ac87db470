/*
 * Checks, directly on the program's types, the rules the end-to-end tests rely on: how many
 * requests the queue keeps and in what order, how the answer strings convert, and the label
 * fallback for an unknown package.
 */
using System;
using System.Linq;
using Xunit;
using static Interop.AskUserNotificationClient;

namespace AskuserPopup.Tests;

/// <summary>
/// The rules the jobs rest on: the request queue, the answer mappings and the caller's label.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Removing from an empty list does nothing and First gives null. Of 14 requests added, only
    /// popup ids 1 to 13 come back, in the order added, and the 14th is not kept.
    /// </summary>
    [Fact]
    public void ReqestListIsFirstInFirstOutAndHoldsThirteen()
    {
        ReqestList list = new ReqestList();
        list.RemoveFirst();
        Assert.Null(list.First());

        RequestInfo[] requests = Enumerable.Range(1, 14)
            .Select(popupId => new RequestInfo("org.example.gallery", popupId, new RequestPrivacy[0]))
            .ToArray();
        foreach (RequestInfo request in requests)
        {
            list.Add(request);
        }

        for (int i = 0; i < 13; i++)
        {
            Assert.Same(requests[i], list.First());
            list.RemoveFirst();
        }
        Assert.Null(list.First());
    }

    [Fact]
    public void EveryAnswerMapsToItsStringsAndBack()
    {
        foreach (PopupResponse response in Enum.GetValues<PopupResponse>())
        {
            // For every answer, going through the API string gives the same display string as
            // converting directly, and the display string converts back to the same answer.
            Assert.Equal(EnumToDisplay(response), ApiToDisplay(EnumToApi(response)));
            Assert.Equal(response, DisplayToEnum(EnumToDisplay(response)));
        }

        // A string outside the known answers passes through ApiToDisplay unchanged but makes
        // DisplayToEnum throw.
        Assert.Equal("allow_later", ApiToDisplay("allow_later"));
        Assert.Throws<ArgumentException>(() => DisplayToEnum("allow_later"));
    }

    [Fact]
    public void CallerLabelFallsBackToThePackageIdWhenThePackageIsUnknown()
    {
        RequestInfo request = new RequestInfo("org.example.unknown", 7, new RequestPrivacy[0]);

        Assert.Equal("org.example.unknown", request.GetCallerPkgLabel());
    }
}
