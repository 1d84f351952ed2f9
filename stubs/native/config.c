/* Stand-in for the label program's sign-in, config.dll TValidateUser. It reads lines of
   "user password permission-bits" from the users file that the setting PHC_USERS_FILE names and
   returns the bits of the line that matches both, 0 when none does. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

int TValidateUser(const char *username, const char *password)
{
    const char *path = getenv("PHC_USERS_FILE");
    char line[512], user[256], pass[256];
    int bits, result = 0;
    FILE *file = path ? fopen(path, "r") : NULL;
    if (!file)
        return 0;
    while (fgets(line, sizeof line, file))
        if (sscanf(line, "%255s %255s %i", user, pass, &bits) == 3 && strcmp(user, username) == 0 && strcmp(pass, password) == 0)
        {
            result = bits;
            break;
        }
    fclose(file);
    return result;
}
