/* Stand-in for the phone's native code behind [DllImport("__Internal")]: the game's server, Game
 * Center, OpenFeint, the App Store and the multiplayer lobby. The server is a folder on this machine
 * (SNOWBOARDER_SERVER), the data folder is SNOWBOARDER_DATA. Strings handed to C# are malloc'd:
 * the marshaller frees them. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

/* A folder from its setting, or the default under the system temp folder; created if missing. */
static void folder(char *out, size_t size, const char *setting, const char *fallback)
{
	const char *path = getenv(setting);
	const char *tmp = getenv("TMPDIR");
	if (path && *path) snprintf(out, size, "%s", path);
	else snprintf(out, size, "%s/%s", tmp && *tmp ? tmp : "/tmp", fallback);
	mkdir(out, 0755);
}
