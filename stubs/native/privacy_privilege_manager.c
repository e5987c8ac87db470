/*
 * Stand-in for the host's privacy privilege manager client library (libcapi-privacy-privilege-manager.so.0):
 * instead of handing the popup's answers back to the platform, it prints them to standard output.
 */
#include <stdio.h>

/* In the order of Interop.AskUserNotificationClient.PopupResponse. */
static const char *response_names[] = {
    "ALLOW_FOREVER", "DENY_FOREVER", "DENY_ONCE", "ALLOW_SESSION", "DENY_SESSION", "ALLOW_IN_USE"
};

int ppm_popup_send_response(int popup_id, const char **privileges, const int *responses, unsigned int count)
{
    if (privileges == NULL || responses == NULL || count == 0)
        return -22;

    for (unsigned int i = 0; i < count; i++)
        printf("response popup_id=%d %s %s\n", popup_id, privileges[i], response_names[responses[i]]);
    fflush(stdout);
    return 0;
}
