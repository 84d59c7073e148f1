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

/* The path of a file in the server folder. */
static void server_file(char *out, size_t size, const char *name)
{
	char dir[1024];
	folder(dir, sizeof dir, "SNOWBOARDER_SERVER", "snowboarder-server");
	snprintf(out, size, "%s/%s", dir, name);
}

static const char *player_name(void)
{
	const char *name = getenv("SNOWBOARDER_PLAYER");
	return name && *name ? name : "Player";
}

/* Appends one line to a file of the server folder; 0 when it can't be written. */
static int append_line(const char *name, const char *line)
{
	char path[1200];
	FILE *f;
	server_file(path, sizeof path, name);
	if (!(f = fopen(path, "a"))) return 0;
	fprintf(f, "%s\n", line);
	fclose(f);
	return 1;
}

/* Prints a file of the server folder as a page, under its title. */
static void print_page(const char *title, const char *name)
{
	char path[1200], line[512];
	FILE *f;
	server_file(path, sizeof path, name);
	printf("  * %s\n", title);
	if ((f = fopen(path, "r")))
	{
		while (fgets(line, sizeof line, f)) printf("  *   %s", line);
		fclose(f);
	}
	fflush(stdout);
}

/* Copies a file; 0 when it can't be read or written. */
static int copy_file(const char *from, const char *to)
{
	char buffer[4096];
	size_t n;
	FILE *in = fopen(from, "rb"), *out = in ? fopen(to, "wb") : NULL;
	if (out)
	{
		while ((n = fread(buffer, 1, sizeof buffer, in)) > 0) fwrite(buffer, 1, n, out);
		fclose(out);
	}
	if (in) fclose(in);
	return out != NULL;
}

/* ---- the game's server ---- */

char *GetOpenFeintPlayerName(void) { return strdup(player_name()); }

int ServerRequest_HiScore(int level, int score)
{
	char line[300];
	snprintf(line, sizeof line, "%d\t%d\t%s", level, score, player_name());
	return append_line("hiscores.txt", line);
}

/* A ghost file, by its name: sent from the data folder to the server folder, downloaded back. */
static int copy_ghost(const char *file, int send)
{
	char data[1024], here[1200], there[1200];
	folder(data, sizeof data, "SNOWBOARDER_DATA", "snowboarder-data");
	snprintf(here, sizeof here, "%s/%s", data, file);
	server_file(there, sizeof there, file);
	return send ? copy_file(here, there) : copy_file(there, here);
}

int ServerRequest_SendGhost(const char *file, int level, int score) { return copy_ghost(file, 1); }

int ServerRequest_DownloadGhost(const char *file) { return copy_ghost(file, 0); }

/* A challenge: the level, the score to beat and a ghost of the phone, on the server as the level's friend ghost. */
void CreateChallenge(int level, int score, const char *filename)
{
	char name[64], line[300], path[1200];
	snprintf(name, sizeof name, "ghost_level%d_friend.txt", level);
	snprintf(line, sizeof line, "%d\t%d\t%s\t%s", level, score, player_name(), name);
	append_line("challenges.txt", line);
	server_file(path, sizeof path, name);
	copy_file(filename, path);
	printf("  * OpenFeint: challenge on level %d, score %d\n", level, score);
	fflush(stdout);
}

void CreateChallengeFromMenu(int level, int score, const char *filename) { CreateChallenge(level, score, filename); }

/* The level of the challenges, kept in the server folder from one start to the next (0 at first). */
static int challenge_level(int set, int index)
{
	char path[1200];
	FILE *f;
	server_file(path, sizeof path, "challenge_level.txt");
	if ((f = fopen(path, set ? "w" : "r")))
	{
		if (set) fprintf(f, "%d\n", index);
		else if (fscanf(f, "%d", &index) != 1) index = 0;
		fclose(f);
	}
	return index;
}

int GetChallengeLevelIndex(void) { return challenge_level(0, 0); }

void SetChallengeLevelIndex(int index) { challenge_level(1, index); }

/* ---- Game Center ---- */

/* An achievement is unlocked once: its id is added to achievements.txt unless already there. */
void UnlockAchievement(const char *id)
{
	char path[1200], line[300];
	FILE *f;
	server_file(path, sizeof path, "achievements.txt");
	if ((f = fopen(path, "r")))
	{
		while (fgets(line, sizeof line, f))
		{
			line[strcspn(line, "\n")] = 0;
			if (!strcmp(line, id)) { fclose(f); return; }
		}
		fclose(f);
	}
	append_line("achievements.txt", id);
	printf("  * Game Center: achievement unlocked %s\n", id);
	fflush(stdout);
}

/* ---- OpenFeint ---- */

void OpenFeint_SubmitHighscore(int score, const char *leaderboard_id)
{
	char name[300], line[600];
	snprintf(name, sizeof name, "leaderboard_%s.txt", leaderboard_id);
	snprintf(line, sizeof line, "%d\t%s\t%d", score, player_name(), score);
	append_line(name, line);
}

void OpenFeint_LaunchLeaderboard(const char *leaderboard_id)
{
	char name[300], title[300];
	snprintf(name, sizeof name, "leaderboard_%s.txt", leaderboard_id);
	snprintf(title, sizeof title, "OpenFeint leaderboard %s:", leaderboard_id);
	print_page(title, name);
}

/* ---- the App Store ---- */

/* It answers unpaid: every payment is refused and nothing downloads. Only a test's own call to
 * Store_TestAnswerPaid, a function of this stand-in alone, makes it answer paid (0 forgets what was
 * paid); a paid item's bundle is put in the data folder. An item's state
 * (DLC_STATUS) is 100 once paid; otherwise the store's last answer, given once: -3 ERROR after a
 * refused payment, else -2 INIT_READY. */
static int s_answer_paid;
static char s_refused[256], s_paid[256], s_products[512], s_store[512];

void Store_TestAnswerPaid(int paid) { s_answer_paid = paid; if (!paid) s_paid[0] = 0; }

/* The products asked about, a space after each. */
int AddProductInfoNeeded(const char *item_id)
{
	int fits = !strstr(s_products, item_id) && strlen(s_products) + strlen(item_id) + 2 <= sizeof s_products;
	if (fits) strcat(strcat(s_products, item_id), " ");
	return fits;
}

int RequestProductInfo(void)
{
	printf("  * App Store: product info of %s\n", s_products);
	fflush(stdout);
	return s_products[0] != 0;
}

/* The address of the server that delivers the paid items. */
void PreparePayment(const char *server_address) { snprintf(s_store, sizeof s_store, "%s", server_address); }

/* A paid item is delivered: its bundle, a blank placeholder, in the data folder. */
static void deliver(const char *item_id)
{
	char data[1024], path[1400];
	FILE *f;
	folder(data, sizeof data, "SNOWBOARDER_DATA", "snowboarder-data");
	snprintf(path, sizeof path, "%s/%s.bundle", data, item_id);
	if ((f = fopen(path, "wb"))) fclose(f);
}

void MakePayment(const char *item_id)
{
	snprintf(s_answer_paid ? s_paid : s_refused, sizeof s_paid, "%s", item_id);
	if (s_answer_paid) deliver(item_id);
	printf(s_answer_paid ? "  * App Store: %s paid, delivered by %s\n" : "  * App Store: payment of %s refused\n", item_id, s_store);
	fflush(stdout);
}

void RestoreTransaction(void) { if (s_paid[0]) deliver(s_paid); }

int ItemPercentReady(const char *item_id)
{
	if (!strcmp(s_paid, item_id)) return 100;
	if (strcmp(s_refused, item_id) != 0) return -2;
	s_refused[0] = 0;
	return -3;
}
