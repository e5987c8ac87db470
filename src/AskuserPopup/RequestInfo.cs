/*
 * Tracks one caller's request across its privacy pages: the privacies and their options, the
 * answer chosen for each, and the index of the page now shown. Each AddResponse stores an answer
 * and moves the index on. Once the index reaches the count, SendResponse passes the names and
 * answers to the native reply call under the stored popup id. The caller label and privacy display
 * name fall back to the raw ids when their lookups fail.
 */
using System;
using Tizen;
using Tizen.Applications;
using static Interop;

using static Interop.AskUserNotificationClient;

namespace AskuserPopup;

internal class RequestInfo
{
    private string callerPkgId;
    private string callerPkgLabel;
    private int popupId;
    private int currentIdx;
    private RequestPrivacy[] privacies;
    private PopupResponse[] responses;

    public RequestInfo(string pkgId, int popupIdentifier, RequestPrivacy[] privacyList)
    {
        callerPkgId = pkgId;
        popupId = popupIdentifier;
        privacies = privacyList;
        // Every answer starts as deny once, so a privacy that never gets a click is reported as
        // denied once.
        responses = new PopupResponse[privacies.Length];
        for (int i = 0; i < responses.Length; i++)
        {
            responses[i] = PopupResponse.DENY_ONCE;
        }
        currentIdx = 0;
    }

    public string GetCallerPkgId()
    {
        return callerPkgId;
    }

    public string GetCallerPkgLabel()
    {
        
        // The label is cached only after a successful lookup. A failed lookup is retried on the
        // next call and shows the package id meanwhile.
        if (!string.IsNullOrEmpty(callerPkgLabel))
            return callerPkgLabel;
        else
        {
            try
            {
                Package callerPackage = PackageManager.GetPackage(callerPkgId);
                callerPkgLabel = callerPackage.Label;
                return callerPkgLabel;
            }
            catch (Exception ex)
            {
                Log.Debug(Program.POPUP_APP_TAG, "An exception happended while getting package information for " + callerPkgId);
                return callerPkgId;
            }
        }
    }

    public int TotalCount()
    {
        return privacies.Length;
    }

    public int GetCurrentIdx()
    {
        return currentIdx;
    }

    public int GetPopupId()
    {
        return popupId;
    }

    public RequestPrivacy GetCurrentPrivacy()
    {
        return privacies[currentIdx];
    }

    public string GetCurrentPrivacyDisplayName()
    {
        try
        {
            string displayName = string.Empty;
            // If this returns non-zero or throws, the raw name is shown instead.
            int ret = Interop.PrivilegeInfo.GetPrivacyDisplay(privacies[currentIdx].Name, out displayName);
            if (ret != 0)
            {
                Log.Error(Program.POPUP_APP_TAG, "Interop.PrivilegeInfo.GetPrivacyDisplay(() failed. error=" + ret);
                return privacies[currentIdx].Name;
            }
            return displayName;
        } catch (Exception e)
        {
            Log.Error(Program.POPUP_APP_TAG, "An exception happended while getting privacy display name for " + privacies[currentIdx].Name);
            return privacies[currentIdx].Name;
        }
    }

    public string[] GetPrivacyNames()
    {
        string[] names = new string[privacies.Length];
        for (int i = 0; i < privacies.Length; i++)
        {
            names[i] = privacies[i].Name;
        }
        return names;
    }

    public void AddResponse(PopupResponse response)
    {
        // The post-increment stores the answer at the current page and then advances. For example,
        // at index 1 the answer lands in slot 1 and the index becomes 2.
        responses[currentIdx++] = response;
    }

    public void SendResponse()
    {
        Log.Debug(Program.POPUP_APP_TAG, "SendResponse() called");

        try
        {
            // Names and responses are parallel arrays, so slot i answers privacy i. A failure is
            // only logged, and the caller removes the request afterwards either way.
            var error = Interop.AskUserNotificationClient.SendResponse(popupId, GetPrivacyNames(), responses, (uint)privacies.Length);
            if (error != ErrorCode.None)
                Log.Error(Program.POPUP_APP_TAG, "SendResponse() failed. error=" + error);
        }
        catch (Exception ex)
        {
            Log.Error(Program.POPUP_APP_TAG, "An exception happended while sending response to AskUserNotification.");
            Log.Error(Program.POPUP_APP_TAG, ex.StackTrace);
        }

        Log.Debug(Program.POPUP_APP_TAG, "SendResponse() ended");
    }
}
