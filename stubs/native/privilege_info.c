/*
 * Stand-in for the host's privilege information library (libprivilege-info.so.1): a privacy's display
 * name is the last segment of its name with the first letter upper-cased.
 */
#include <ctype.h>
#include <stdlib.h>
#include <string.h>

int privilege_info_get_privacy_display(const char *privacy, char **display_name)
{
    if (privacy == NULL || privacy[0] == '\0' || display_name == NULL)
        return -22;

    const char *slash = strrchr(privacy, '/');
    char *name = strdup(slash != NULL ? slash + 1 : privacy);
    if (name == NULL)
        return -12;

    name[0] = (char)toupper((unsigned char)name[0]);
    *display_name = name;
    return 0;
}
