/*
 * Runs the consent popup application. Each app-control launch carries a popup id and a list of
 * privacies, each with its allowed answers, and becomes a RequestInfo queued in a ReqestList. Only
 * the queue head is on screen, one privacy page at a time. A button click stores the answer, pops
 * the page and calls DisplayUserConsentPopup to show the next page. When the head has no pages
 * left, its answers are sent back and the next request takes over. The app exits when the queue
 * empties or the back or escape key is pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Tizen;
using Tizen.Applications;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;

using static Interop.AskUserNotificationClient;

namespace AskuserPopup;

class Program : NUIApplication
{
    public const string POPUP_APP_TAG = "ASKUSER_POPUP";
    /// <summary>
    /// This queue is shared by the launch path and the click path. The Synchronized methods lock on
    /// this instance while they read or change it.
    /// </summary>
    private ReqestList reqs = new ReqestList();

    // This value is used when client doesn't pass options for privileges.
    private static List<string> defaultOptions = new List<string>
    {
        Interop.AskUserNotificationClient.EnumToApi(Interop.AskUserNotificationClient.PopupResponse.ALLOW_FOREVER),
        Interop.AskUserNotificationClient.EnumToApi(Interop.AskUserNotificationClient.PopupResponse.DENY_FOREVER)
    };
    
    protected override void OnCreate()
    {
        base.OnCreate();
        Initialize();
    }

    /// <summary>
    /// The lock is reentrant for the same thread, so calling DisplayUserConsentPopup from inside
    /// this method does not block.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected override void OnAppControlReceived(AppControlReceivedEventArgs e)
    {
        Log.Debug(POPUP_APP_TAG, "OnAppControlReceived() called");

        base.OnAppControlReceived(e);
        ReceivedAppControl appControl = e.ReceivedAppControl;

        string callerApplicationId = appControl.CallerApplicationId;
        if (String.IsNullOrEmpty(callerApplicationId))
        {
            Log.Warn(POPUP_APP_TAG, "App Control: CallerApplicationId is null. Ignore.");
            return;
        }
        Log.Debug(POPUP_APP_TAG, "OnAppControlReceived() : callerApplicationId = " + callerApplicationId);

        // The ?. handles a null lookup result. A null or empty package id then ends handling, just
        // as a missing caller id does.
        ApplicationInfo callerApplicationInfo = ApplicationManager.GetInstalledApplication(callerApplicationId);
        string callerPackageId = callerApplicationInfo?.PackageId;

        if (String.IsNullOrEmpty(callerPackageId))
        {
            Log.Warn(POPUP_APP_TAG, "App Control: CallerPackageId is null. Ignore.");
            return;
        }
        Log.Debug(POPUP_APP_TAG, "OnAppControlReceived() : callerPackageId = " + callerPackageId);

        if (!appControl.ExtraData.TryGet("popup_id", out string popupId))
        {
            Log.Warn(POPUP_APP_TAG, "App Control: popupId is null. Ignore.");
            return;
        }
        Log.Debug(POPUP_APP_TAG, "OnAppControlReceived() : popupId = " + popupId);

        // popup_id arrives as text and must parse as an int. For example, "12" gives 12, while
        // "12a" makes the whole launch be ignored.
        if (!int.TryParse(popupId, out int popupIdentifier))
        {
            Log.Warn(POPUP_APP_TAG, "App Control: Invalid popupId : " + popupId + ". Ignore.");
            return;
        }

        // launch_type must be present, but its value is only logged and is not used afterwards.
        if (!appControl.ExtraData.TryGet("launch_type", out string launchType))
        {
            Log.Warn(POPUP_APP_TAG, "App Control: launch_type is null. Ignore.");
            return;
        }
        Log.Debug(POPUP_APP_TAG, "OnAppControlReceived() : launchType = " + launchType);

        
        // Each privacy name listed here is also a key in ExtraData, and its value holds that
        // privacy's options.
        if (!appControl.ExtraData.TryGet("privacy_list", out IEnumerable<string> privacyList))
        {
            Log.Warn(POPUP_APP_TAG, "App Control: privacyList is empty. Ignore.");
            return;
        }

        List<RequestPrivacy> requestPrivacyList = new List<RequestPrivacy>();

        foreach (string privacy in privacyList)
        {
            Log.Debug(POPUP_APP_TAG, "OnAppControlReceived() : privacy = " + privacy);

            if (!appControl.ExtraData.TryGet(privacy, out IEnumerable<string> privacyOptions))
            {
                Log.Warn(POPUP_APP_TAG, "App Control: " + privacy + " options is null, using the defaults.");
                // When options are missing, the page offers allow forever and deny forever, and
                // the UI still adds deny once.
                privacyOptions = defaultOptions;
            }

            foreach (string privacyOption in privacyOptions)
            {
                Log.Debug(POPUP_APP_TAG, "OnAppControlReceived() :    -> " + privacyOption);
            }

            requestPrivacyList.Add(new RequestPrivacy(privacy, privacyOptions.ToArray()));
        }

        // The check comes after parsing, and a full queue drops the whole request without any
        // reply. With 13 requests queued, a 14th is ignored.
        if (reqs.IsFull())
        {
            Log.Warn(POPUP_APP_TAG, "App Control: Requested popup num exceed MAX_POPUP_NUM. Ignore.");
            return;
        }

        // The package id supplies the caller label shown on each page, and the popup id addresses
        // the reply.
        RequestInfo req = new RequestInfo(callerPackageId, popupIdentifier, requestPrivacyList.ToArray());
        reqs.Add(req);

        // Only a request that is now the queue head gets a dialog. A request queued behind others
        // waits its turn, as the head's dialog is already shown.
        if (reqs.First() == req)
            DisplayUserConsentPopup();

        Log.Debug(POPUP_APP_TAG, "OnAppControlReceived() ended");
    }

    /// <summary>
    /// Shows the current page of the head request. If the head has answered every page, it is sent
    /// and removed, and the new head's current page is shown instead. An empty queue at either
    /// point exits the app.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    private void DisplayUserConsentPopup()
    {
        Log.Debug(POPUP_APP_TAG, "DisplayUserConsentPopup() called");
        RequestInfo req = reqs.First();
        if (req == null)
        {
            Exit();
            return;
        }

        // For example, a request with 2 privacies reaches index 2 after two clicks. That is when
        // it gets sent and dropped.
        if (req.GetCurrentIdx() >= req.TotalCount())
        {
            req.SendResponse();
            reqs.RemoveFirst();
            req = reqs.First();
            if (req == null)
            {
                Exit();
                return;
            }
        }

        // Page numbers start at one, so index 0 of 3 privacies shows "1 / 3".
        int pageNum = req.GetCurrentIdx() + 1;
        int totalPageCount = req.TotalCount();
        string privilege = req.GetCurrentPrivacyDisplayName();
        string callerPkgLabel = req.GetCallerPkgLabel();
        string[] privilegeOptions = req.GetCurrentPrivacy().Options;

        string title = "Privacy request";
        string message = pageNum + " / " + totalPageCount + Environment.NewLine
                       + "Allow " + callerPkgLabel + " access to " + privilege + " permission.";

        // OnButtonClicked handles every button on the page, and it tells the answers apart only by
        // the button text.
        AskuserPopupUi askuserPopupUi = new AskuserPopupUi(title, message, privilegeOptions, OnButtonClicked);
        askuserPopupUi.ShowDialog();
        Log.Debug(POPUP_APP_TAG, "DisplayUserConsentPopup() ended");
    }

    private void Initialize()
    {
        // The window shrinks to a third of its width and half its height, then is centered. For
        // example, 1920x1080 becomes 640x540 placed at (640, 270).
        var parentSize = NUIApplication.GetDefaultWindow().WindowSize;
        var windowSize = new Size2D(parentSize.Width/3, parentSize.Height/2);

        NUIApplication.GetDefaultWindow().WindowSize = windowSize;
        var windowPos = new Position2D((parentSize.Width - windowSize.Width)/2, (parentSize.Height-windowSize.Height)/2);

        NUIApplication.GetDefaultWindow().WindowPosition = windowPos;

        // Register a key event handler
        NUIApplication.GetDefaultWindow().KeyEvent += OnKeyEvent;
    }

    public void OnKeyEvent(object sender, Window.KeyEventArgs e)
    {
        // Back or escape exits at once, and this handler sends no response for any queued request.
        if (e.Key.State == Key.StateType.Down && (e.Key.KeyPressedName == "XF86Back" || e.Key.KeyPressedName == "Escape"))
        {
            Exit();
        }
    }

    private void OnButtonClicked(object sender, ClickedEventArgs e)
    {
        Log.Debug(POPUP_APP_TAG, "Called OnButtonClicked()");

        // The click applies to the queue head, because only the head's page is on screen.
        RequestInfo req = reqs.First();
        if (req == null) return;

        if (sender is not Button button || button == null) return;

        // The answer is recovered from the button label, so labels must match the display names in
        // the mapping exactly.
        PopupResponse response = Interop.AskUserNotificationClient.DisplayToEnum(button.Text);
        Log.Debug(POPUP_APP_TAG, $"OnButtonClicked() response: {response}");

        // AddResponse moves the page index forward, so the following DisplayUserConsentPopup call
        // either shows the next page or finishes the request.
        req.AddResponse(response);

        // The page is popped before the next one is shown, so only one dialog page stays on the
        // navigator.
        NUIWindowExtentions.GetDefaultNavigator(NUIApplication.GetDefaultWindow()).Pop();
        DisplayUserConsentPopup();
    }

    static void Main(string[] args)
    {
        NUIApplication.IsUsingXaml = false;

        Program app = new Program();
        app.Run(args);
    }

}
