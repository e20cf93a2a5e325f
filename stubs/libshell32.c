/*
 * Stand-in, not part of the program: the Windows shell's SHGetSpecialFolderPath, which
 * LZ6.Helper.Path and SerialCode call. It answers writable folders under $HOME and creates them:
 * the application data folders (CSIDL 26, 28, 35) are $HOME/.local/share, the documents folder
 * (CSIDL 5) is $HOME/Documents, every other folder is $HOME.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

int SHGetSpecialFolderPath(void *owner, char *path, int folder, int create)
{
    const char *home = getenv("HOME");
    const char *sub = "";
    if (home == NULL)
        home = "/tmp";
    if (folder == 26 || folder == 28 || folder == 35)
        sub = "/.local/share";
    else if (folder == 5)
        sub = "/Documents";
    snprintf(path, 260, "%s%s", home, sub);
    for (char *p = path + 1; *p; p++) {
        if (*p == '/') {
            *p = 0;
            mkdir(path, 0777);
            *p = '/';
        }
    }
    mkdir(path, 0777);
    return 1;
}
