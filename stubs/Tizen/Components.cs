// Stand-in for the Tizen NUI components: dialogs and buttons hold what is set on them, and the navigator
// prints each page pushed on it to standard output and clicks the buttons of the page on top.
using System;
using System.Collections.Generic;
using Tizen.NUI.BaseComponents;

namespace Tizen.NUI.Components;

public class ClickedEventArgs : EventArgs
{
}

public class Button : View
{
    public string Text { get; set; }

    public bool IsEnabled { get; set; }

    public event EventHandler<ClickedEventArgs> Clicked;

    internal void Click()
    {
        Clicked?.Invoke(this, new ClickedEventArgs());
    }
}

public class ButtonStyle
{
    public Selector<Color> BackgroundColor { get; set; }

    public TextLabelStyle Text { get; set; }

    public Vector4 CornerRadius { get; set; }

    public Extents Padding { get; set; }
}

public class AlertDialog : View
{
    public string Title { get; set; }

    public View Content { get; set; }

    public View ActionContent { get; set; }

    internal override IEnumerable<View> Parts => new[] { Content, ActionContent };
}

public class Page : View
{
}

public class DialogPage : Page
{
    public View Content { get; set; }

    public bool EnableScrim { get; set; }

    internal override IEnumerable<View> Parts => new[] { Content };
}

public static class NUIWindowExtentions
{
    public static Navigator GetDefaultNavigator(Window window)
    {
        return window.Navigator ??= new Navigator(window);
    }
}

/// <summary>
/// A stack of pages on a window.
/// </summary>
public class Navigator
{
    private readonly Window window;
    private readonly List<Page> pages = new List<Page>();

    internal Navigator(Window window)
    {
        this.window = window;
    }

    /// <summary>
    /// Puts the page on top and prints the window, the dialog's title, each label's text and the buttons
    /// numbered from 1.
    /// </summary>
    public void Push(Page page)
    {
        pages.Add(page);

        List<string> texts = new List<string>();
        List<Button> buttons = new List<Button>();
        Read(page, new HashSet<View>(), texts, buttons);

        Console.WriteLine("--- window " + window.WindowSize.Width + "x" + window.WindowSize.Height
                          + " at " + window.WindowPosition.X + "," + window.WindowPosition.Y);
        texts.ForEach(Console.WriteLine);
        for (int i = 0; i < buttons.Count; i++)
        {
            Console.WriteLine("[" + (i + 1) + "] " + buttons[i].Text);
        }
    }

    public void Pop()
    {
        if (pages.Count > 0)
            pages.RemoveAt(pages.Count - 1);
    }

    /// <summary>
    /// Clicks the page's Nth button, counted from 1 as printed.
    /// </summary>
    internal void Click(int number)
    {
        List<Button> buttons = new List<Button>();
        if (pages.Count > 0)
            Read(pages[^1], new HashSet<View>(), new List<string>(), buttons);

        if (number < 1 || number > buttons.Count)
            Console.Error.WriteLine("input: no button " + number + " on the page on top");
        else
            buttons[number - 1].Click();
    }

    /// <summary>
    /// Walks the views in the order they are shown, each view once, since one view may be placed twice.
    /// </summary>
    private static void Read(View view, HashSet<View> seen, List<string> texts, List<Button> buttons)
    {
        if (view == null || !seen.Add(view))
            return;

        if (view is AlertDialog dialog)
            texts.Add(dialog.Title);
        else if (view is TextLabel label)
            texts.Add(label.Text);
        else if (view is Button button)
            buttons.Add(button);

        foreach (View part in view.Parts)
        {
            Read(part, seen, texts, buttons);
        }
    }
}
