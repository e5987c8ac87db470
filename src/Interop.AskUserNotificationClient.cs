/*
 * Binds the native popup reply call and maps each PopupResponse to two strings: its API form, sent
 * by clients, and its button label. A static constructor builds two lookups from one switch, which
 * keeps the three forms in step. One lookup goes from API string to label and is used to label
 * option buttons. The other goes from label to enum and is used to read a clicked button back. An
 * unknown API string passes through unchanged, while an unknown label throws.
 */
using System.Runtime.InteropServices;

internal static partial class Interop
{
    internal static class AskUserNotificationClient
    {
        /// <summary>
        /// The responses array is marshalled as the enum's int values, and privacyCount gives the
        /// shared length of privileges and responses.
        /// </summary>
        [DllImport(Libraries.AskUserNotificationClient, EntryPoint = "ppm_popup_send_response")]
        internal static extern ErrorCode SendResponse(int popupId, string[] privileges, PopupResponse[] responses, uint privacyCount);

        internal enum ErrorCode
        {
            None = 0,
            IoError = -5,
            InvalidParameter = -22,
            AlreadyInProgress = -114,
            OutOfMemory = -12,
            PermissionDenied = -13,
            /// <summary>
            /// This value does not fit a positive int, so unchecked reinterprets its bits as a
            /// negative number.
            /// </summary>
            Unknown = unchecked((int)0xC0000000)
        }

        // Do not modify this order.
        // It should be same with
        // native privacy_privilege_manager_client_ppm_popup_response_e
        internal enum PopupResponse
        {
            ALLOW_FOREVER,
            DENY_FOREVER,
            DENY_ONCE,
            ALLOW_SESSION,
            DENY_SESSION,
            ALLOW_IN_USE
        };

        // Maintain a consistent mapping between each enum value, API string identifier, and user-facing display name.
        private static (string api, string display) GetPopupResponseMapping(PopupResponse response) => response switch
        {
            PopupResponse.ALLOW_FOREVER   => ("allow_forever",   "Allow forever"),
            PopupResponse.DENY_FOREVER    => ("deny_forever",    "Deny forever"),
            PopupResponse.DENY_ONCE       => ("deny_once",       "Deny once"),
            PopupResponse.ALLOW_SESSION   => ("allow_session",   "Allow session"),
            PopupResponse.DENY_SESSION    => ("deny_session",    "Deny session"),
            PopupResponse.ALLOW_IN_USE    => ("allow_in_use",    "Allow in use")
        };

        /// <summary>
        /// Both lookups are filled once, when the type is first used. A duplicate API string or
        /// label would make Add throw and leave the type unusable.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> DisplayNameByAPIString = new();
        private static readonly System.Collections.Generic.Dictionary<string, PopupResponse> PopupResponseByDisplayName = new();
        static AskUserNotificationClient()
        {
            // GetValues walks every enum member and the switch has a case for each, so both
            // dictionaries cover all six responses.
            foreach (PopupResponse response in System.Enum.GetValues<PopupResponse>())
            {
                (string apiID, string displayName) = GetPopupResponseMapping(response);
                DisplayNameByAPIString.Add(apiID, displayName);
                PopupResponseByDisplayName.Add(displayName, response);
            }
        }
        
        internal static string EnumToApi(PopupResponse response)     => GetPopupResponseMapping(response).api;
        internal static string EnumToDisplay(PopupResponse response) => GetPopupResponseMapping(response).display;
        /// <summary>
        /// For example, "deny_forever" gives "Deny forever", while "foo" comes back as "foo".
        /// </summary>
        internal static string ApiToDisplay(string apiString)
        {
            if (DisplayNameByAPIString.TryGetValue(apiString, out string displayName))
                return displayName;
            return apiString;
        }
        /// <summary>
        /// The match is exact and case-sensitive: "Deny once" gives DENY_ONCE, but "deny once"
        /// throws.
        /// </summary>
        internal static PopupResponse DisplayToEnum(string displayName)
        {
            if (PopupResponseByDisplayName.TryGetValue(displayName, out PopupResponse response))
                return response;
            else
                throw new System.ArgumentException("Unknown PopupResponse display name: " + displayName);
        }
    }
}
