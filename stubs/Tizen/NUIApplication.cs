// Stand-in for the Tizen NUI application host: it runs the app on standard input and output instead of a
// display. Input lines: a number N clicks the Nth button of the page on top, Escape or XF86Back is a key
// press, and "launch key=value ..." hands the running app one more app control.
using System;
using System.Linq;
using Tizen.Applications;
using Tizen.NUI.Components;

namespace Tizen.NUI;

public class NUIApplication
{
    private static readonly Window defaultWindow = new Window();
    private bool exitRequested;

    public static bool IsUsingXaml { get; set; }

    public static Window GetDefaultWindow() => defaultWindow;

    protected virtual void OnCreate()
    {
    }

    protected virtual void OnAppControlReceived(AppControlReceivedEventArgs e)
    {
    }

    public void Exit()
    {
        exitRequested = true;
    }

    /// <summary>
    /// Creates the app, hands it the app control made from args, then reads input lines until Exit is
    /// called or the input ends.
    /// </summary>
    public void Run(string[] args)
    {
        OnCreate();
        OnAppControlReceived(new AppControlReceivedEventArgs(new ReceivedAppControl(args)));

        string line;
        while (!exitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 1 && int.TryParse(words[0], out int number))
                NUIWindowExtentions.GetDefaultNavigator(defaultWindow).Click(number);
            else if (words.Length == 1 && (words[0] == "Escape" || words[0] == "XF86Back"))
                defaultWindow.PressKey(words[0]);
            else if (words.Length > 0 && words[0] == "launch")
                OnAppControlReceived(new AppControlReceivedEventArgs(new ReceivedAppControl(words.Skip(1))));
            else
                Console.Error.WriteLine("input: ignored " + line);
        }
    }
}

/// <summary>
/// The app's window, 1920x1080 at 0,0 until the app sets its size and position.
/// </summary>
public class Window
{
    public Size2D WindowSize { get; set; } = new Size2D(1920, 1080);

    public Position2D WindowPosition { get; set; } = new Position2D(0, 0);

    internal Navigator Navigator { get; set; }

    public event EventHandler<KeyEventArgs> KeyEvent;

    internal void PressKey(string keyName)
    {
        KeyEvent?.Invoke(this, new KeyEventArgs { Key = new Key { State = Key.StateType.Down, KeyPressedName = keyName } });
    }

    public class KeyEventArgs : EventArgs
    {
        public Key Key { get; init; }
    }
}

public class Key
{
    public enum StateType
    {
        Down
    }

    public StateType State { get; init; }

    public string KeyPressedName { get; init; }
}
