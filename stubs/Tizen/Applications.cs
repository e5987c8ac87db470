// Stand-in for the Tizen application framework: app controls made from command-line arguments, and the
// application and package managers reading the installed_apps.txt list beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Tizen.Applications;

public class AppControlReceivedEventArgs : EventArgs
{
    public AppControlReceivedEventArgs(ReceivedAppControl receivedAppControl)
    {
        ReceivedAppControl = receivedAppControl;
    }

    public ReceivedAppControl ReceivedAppControl { get; }
}

/// <summary>
/// An app control made from key=value arguments: the key caller gives the caller's application id,
/// every other key is extra data.
/// </summary>
public class ReceivedAppControl
{
    internal ReceivedAppControl(IEnumerable<string> arguments)
    {
        foreach (string argument in arguments)
        {
            int split = argument.IndexOf('=');
            if (split < 0)
            {
                Console.Error.WriteLine("app control: ignored " + argument + ", not key=value");
                continue;
            }

            string key = argument.Substring(0, split);
            string value = argument.Substring(split + 1);
            if (key == "caller")
                CallerApplicationId = value;
            else
                ExtraData.Values[key] = value;
        }
    }

    public string CallerApplicationId { get; }

    public ExtraDataCollection ExtraData { get; } = new ExtraDataCollection();
}

public class ExtraDataCollection
{
    internal Dictionary<string, string> Values { get; } = new Dictionary<string, string>();

    public bool TryGet(string key, out string value)
    {
        return Values.TryGetValue(key, out value);
    }

    /// <summary>
    /// A list value is written with its items separated by commas.
    /// </summary>
    public bool TryGet(string key, out IEnumerable<string> value)
    {
        value = Values.TryGetValue(key, out string text) ? text.Split(',') : null;
        return value != null;
    }
}

public class ApplicationInfo
{
    public string PackageId { get; init; }
}

public class Package
{
    public string Label { get; init; }
}

public static class ApplicationManager
{
    /// <summary>
    /// Gives null for an application that is not installed.
    /// </summary>
    public static ApplicationInfo GetInstalledApplication(string applicationId)
    {
        string[] entry = InstalledApplications.Find(0, applicationId);
        return entry == null ? null : new ApplicationInfo { PackageId = entry[1] };
    }
}

public static class PackageManager
{
    /// <summary>
    /// Throws for a package that is not installed.
    /// </summary>
    public static Package GetPackage(string packageId)
    {
        string[] entry = InstalledApplications.Find(1, packageId)
            ?? throw new ArgumentException("Package not installed: " + packageId);
        return new Package { Label = entry[2] };
    }
}

/// <summary>
/// Reads installed_apps.txt: a line per application with its id, its package id and the package label.
/// </summary>
internal static class InstalledApplications
{
    internal static string[] Find(int column, string value)
    {
        return File.ReadLines(Path.Combine(AppContext.BaseDirectory, "installed_apps.txt"))
            .Where(line => line.Length > 0 && !line.StartsWith('#'))
            .Select(line => line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries))
            .FirstOrDefault(entry => entry[column] == value);
    }
}
