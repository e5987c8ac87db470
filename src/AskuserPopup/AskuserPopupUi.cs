/*
 * Builds and shows one privacy-consent dialog page: a message label above a vertical column of
 * buttons, one for each answer option, all wired to the single click handler the caller passes in.
 * The caller builds it with the page text and options, then calls ShowDialog, which pushes the
 * dialog onto the default window's navigator. This class never pops that page, so removing it is
 * up to the handler.
 */
using System;
using Tizen.Applications;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;
using static Interop.AskUserNotificationClient;

namespace AskuserPopup;

public class AskuserPopupUi
{
    private string title;
    private string message;
    private string[] options;
    private EventHandler<ClickedEventArgs> buttonClicked;

    public AskuserPopupUi(string title, string message, string[] options, EventHandler<ClickedEventArgs> buttonClicked)
    {
        this.title = title;
        this.message = message;
        this.options = options;
        this.buttonClicked = buttonClicked;
    }

    public void ShowDialog()
    {
        View container = new View()
        {
            Layout = new FlexLayout()
            {
                Direction = FlexLayout.FlexDirection.Column,
                Justification = FlexLayout.FlexJustification.SpaceBetween
            },
            WidthSpecification = LayoutParamPolicies.MatchParent,
            HeightSpecification = LayoutParamPolicies.WrapContent
        };

        TextLabel contentText = new TextLabel()
        {
            Text = message,
            MultiLine = true,
            VerticalAlignment = VerticalAlignment.Center,
            HorizontalAlignment = HorizontalAlignment.Begin,
            WidthSpecification = LayoutParamPolicies.WrapContent,
            HeightSpecification = LayoutParamPolicies.WrapContent,
            PixelSize = 20
        };

        View buttonSet = new View()
        {
            Layout = new LinearLayout()
            {
                LinearOrientation = LinearLayout.Orientation.Vertical
            },
            WidthSpecification = LayoutParamPolicies.MatchParent,
            HeightSpecification = LayoutParamPolicies.WrapContent
        };

        // DENY_ONCE button is always existed in privacy popup
        Button denyOnceButton = new Button()
        {
            Text = EnumToDisplay(PopupResponse.DENY_ONCE),
            IsEnabled = true
        };
        // The handler works out the answer from the clicked button's Text, so each label must be a
        // display name that DisplayToEnum can map back to a response.
        denyOnceButton.Clicked += buttonClicked;
        buttonSet.Add(denyOnceButton);

        // Create the privacy consent button UI according to the privacy's response option.
        foreach (var option in options)
        {
            // Options arrive as API strings such as "deny_once", so the check compares against the
            // API form. Without this skip, a request that lists deny once would show that button
            // twice.
            if (option == EnumToApi(PopupResponse.DENY_ONCE))
            {
                // Ignore DENY_ONCE button as it is already exist.
                continue;
            }

            // ApiToDisplay keeps an unknown option string as it is, so that button shows the raw
            // text, and DisplayToEnum rejects that text with an ArgumentException.
            Button button = new Button()
            {
                Text = ApiToDisplay(option),
                IsEnabled = true
            };
            button.Clicked += buttonClicked;
            buttonSet.Add(button);
        }

        container.Add(contentText);
        container.Add(buttonSet);

        AlertDialog dialog = new AlertDialog()
        {
            Title = title,
            Content = container,
            WidthSpecification = LayoutParamPolicies.MatchParent,
            HeightSpecification = LayoutParamPolicies.MatchParent,
            ActionContent = buttonSet,
        };

        // With EnableScrim set to false, no dimming layer is drawn behind the dialog.
        DialogPage dialogPage = new DialogPage()
        {
            Content = dialog,
            EnableScrim = false
        };

        // Each call pushes a new page, so the click handler pops the current page before it asks
        // for the next one.
        NUIWindowExtentions.GetDefaultNavigator(NUIApplication.GetDefaultWindow()).Push(dialogPage);
    }
}
