/*
 * Declares the native call that turns a privacy name into its display name. It returns zero on
 * success and puts the name in the out value.
 */
using System.Runtime.InteropServices;

internal static partial class Interop
{
    internal static class PrivilegeInfo
    {
        /// <summary>
        ///  Get Privilege display name
        /// </summary>
        [DllImport(Interop.Libraries.Privilege, EntryPoint = "privilege_info_get_privacy_display")]
        internal static extern int GetPrivacyDisplay(string privacy, out string displayName);
    }
}
