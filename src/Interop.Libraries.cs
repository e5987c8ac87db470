internal static partial class Interop
{
    /// <summary>
    /// Names the native shared libraries that the DllImport declarations load.
    /// </summary>
    internal static class Libraries
    {
        internal const string AskUserNotificationClient = "libcapi-privacy-privilege-manager.so.0";
        internal const string Privilege = "libprivilege-info.so.1";
    }
}
