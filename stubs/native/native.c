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

/* The App Store: it answers unpaid, so every payment is refused and nothing downloads. An item is
 * ready (100) only when a bought copy of it lies in the data folder's store/ folder; otherwise its
 * state is the store's last answer, given once (DLC_STATUS: -3 ERROR after a refused payment, else
 * -2 INIT_READY). */
static char s_refused[256];

void MakePayment(const char *item_id)
{
	snprintf(s_refused, sizeof s_refused, "%s", item_id);
}

int ItemPercentReady(const char *item_id)
{
	char data[1024], path[1400];
	struct stat st;
	folder(data, sizeof data, "SNOWBOARDER_DATA", "snowboarder-data");
	snprintf(path, sizeof path, "%s/store/%s", data, item_id);
	if (stat(path, &st) == 0) return 100;
	if (strcmp(s_refused, item_id) != 0) return -2;
	s_refused[0] = 0;
	return -3;
}
