/* Stand-in for the phone's multiplayer lobby (the GAME_LOBBY_* entry points of ExternFunctions):
 * two copies of the game on this machine meet over 127.0.0.1, on the port SNOWBOARDER_LOBBY_PORT
 * (default 47800). The first one started listens and is the server, the other connects. What one
 * side sets (name, character, score, menu choices, flags, events, messages) goes to the other as a
 * line "key value"; a connection that closes is a disconnect. */
#include <arpa/inet.h>
#include <errno.h>
#include <fcntl.h>
#include <netinet/in.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>

static int s_listen = -1, s_peer = -1, s_server, s_finished;
static char s_in[65536];
static size_t s_in_len;
/* What the opponent told. */
static char s_name[64];
static int s_char = -1, s_score, s_has_score, s_menu_loaded, s_loaded, s_peer_pause;
/* What both share: the server's menu choices. */
static int s_game_type, s_level;
/* This side's own state. */
static int s_own_char = -1, s_own_loaded, s_own_pause;
/* Events: each is true once, at the first query after it came. */
enum { NEXT, PREVIOUS, START, EXIT, RESTART, EVENTS };
static const char *s_event_names[EVENTS] = { "next", "previous", "start", "exit", "restart" };
static int s_events[EVENTS];
/* The opponent's messages, oldest first. */
static char *s_messages[512];
static int s_first, s_count;

static void send_line(const char *key, const char *value)
{
	char line[2048];
	int n = snprintf(line, sizeof line, "%s %s\n", key, value);
	if (s_peer >= 0) send(s_peer, line, n, MSG_NOSIGNAL);
}

static void send_int(const char *key, int value)
{
	char text[16];
	snprintf(text, sizeof text, "%d", value);
	send_line(key, text);
}

static void connected(int fd)
{
	const char *name = getenv("SNOWBOARDER_PLAYER");
	fcntl(fd, F_SETFL, O_NONBLOCK);
	s_peer = fd;
	s_in_len = 0;
	send_line("name", name && *name ? name : "Player");
	/* The server's choices made before the client came. */
	if (s_server) { send_int("type", s_game_type); send_int("level", s_level); }
}

static void receive(const char *key, const char *value)
{
	int i;
	if (!strcmp(key, "name")) snprintf(s_name, sizeof s_name, "%s", value);
	else if (!strcmp(key, "char")) s_char = atoi(value);
	else if (!strcmp(key, "score")) { s_score = atoi(value); s_has_score = 1; }
	else if (!strcmp(key, "type")) s_game_type = atoi(value);
	else if (!strcmp(key, "level")) s_level = atoi(value);
	else if (!strcmp(key, "menu")) s_menu_loaded = 1;
	else if (!strcmp(key, "loaded")) s_loaded = atoi(value);
	else if (!strcmp(key, "pause")) s_peer_pause = atoi(value);
	else if (!strcmp(key, "info") && s_count < 512) s_messages[(s_first + s_count++) % 512] = strdup(value);
	else for (i = 0; i < EVENTS; i++) if (!strcmp(key, s_event_names[i])) s_events[i] = 1;
}

/* Takes the connection if there is one to take, and reads what has come. */
static void pump(void)
{
	char *line, *end;
	ssize_t n = 1;
	if (s_peer < 0 && s_listen >= 0)
	{
		int fd = accept(s_listen, NULL, NULL);
		if (fd >= 0) connected(fd);
	}
	if (s_peer < 0) return;
	/* A full buffer is read on at the next call (not taken for a closed connection). */
	while (s_in_len < sizeof s_in - 1 && (n = recv(s_peer, s_in + s_in_len, sizeof s_in - 1 - s_in_len, 0)) > 0) s_in_len += n;
	if (n == 0 || (n < 0 && errno != EAGAIN && errno != EWOULDBLOCK))
	{
		close(s_peer);
		s_peer = -1;
		s_finished = 1;
	}
	s_in[s_in_len] = 0;
	for (line = s_in; (end = strchr(line, '\n')); line = end + 1)
	{
		char *space = strchr(line, ' ');
		*end = 0;
		if (space && space < end) { *space = 0; receive(line, space + 1); }
	}
	s_in_len -= line - s_in;
	memmove(s_in, line, s_in_len);
}

static int take(int event)
{
	int was;
	pump();
	was = s_events[event];
	s_events[event] = 0;
	return was;
}

static void tell(int event, int self)
{
	pump();
	send_line(s_event_names[event], "1");
	if (self) s_events[event] = 1;
}

void GAME_LOBBY_Start(void)
{
	const char *setting = getenv("SNOWBOARDER_LOBBY_PORT");
	struct sockaddr_in address;
	int one = 1, fd;
	if (s_listen >= 0 || s_peer >= 0) return;
	memset(&address, 0, sizeof address);
	address.sin_family = AF_INET;
	address.sin_port = htons(setting && *setting ? atoi(setting) : 47800);
	address.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
	s_finished = 0;
	fd = socket(AF_INET, SOCK_STREAM, 0);
	setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
	if (bind(fd, (struct sockaddr *)&address, sizeof address) == 0 && listen(fd, 1) == 0)
	{
		fcntl(fd, F_SETFL, O_NONBLOCK);
		s_listen = fd;
		s_server = 1;
		return;
	}
	close(fd);
	fd = socket(AF_INET, SOCK_STREAM, 0);
	s_server = 0;
	if (connect(fd, (struct sockaddr *)&address, sizeof address) == 0) connected(fd);
	else close(fd);
}

void GAME_LOBBY_Stop(void)
{
	if (s_peer >= 0) close(s_peer);
	s_peer = -1;
	if (s_listen >= 0) close(s_listen);
	s_listen = -1;
	s_char = s_own_char = -1;
	s_has_score = s_menu_loaded = s_loaded = s_own_loaded = s_peer_pause = s_own_pause = 0;
	memset(s_events, 0, sizeof s_events);
	while (s_count > 0) { free(s_messages[s_first]); s_first = (s_first + 1) % 512; s_count--; }
}

double GAME_LOBBY_GetTime(void)
{
	struct timeval now;
	gettimeofday(&now, NULL);
	return now.tv_sec + now.tv_usec / 1e6;
}

int GAME_LOBBY_IsInitialized(void) { pump(); return s_peer >= 0; }
int GAME_LOBBY_IsSessionFinished(void) { pump(); return s_finished; }
void GAME_LOBBY_PlayerHasManagedSessionFinishing(void) { s_finished = 0; }
void GAME_LOBBY_EnterPause(void) { s_own_pause = 1; send_int("pause", 1); }
int GAME_LOBBY_IsInPause(void) { pump(); return s_own_pause || s_peer_pause; }
void GAME_LOBBY_ExitPause(void) { s_own_pause = 0; send_int("pause", 0); }

void GAME_LOBBY_SendPlayerInformations(const char *data, int length, int is_reliable)
{
	char text[1024];
	(void)is_reliable;
	snprintf(text, sizeof text, "%.*s", length, data);
	send_line("info", text);
}

/* The opponent's oldest message not yet read, or NULL. */
char *GAME_LOBBY_GetNextPlayerInformations(void)
{
	char *message;
	pump();
	if (!s_count) return NULL;
	message = s_messages[s_first];
	s_first = (s_first + 1) % 512;
	s_count--;
	return message;
}

int GAME_LOBBY_IsServer(void) { return s_server; }
void GAME_LOBBY_SetMenuGameType(int new_type) { s_game_type = new_type; send_int("type", new_type); }
int GAME_LOBBY_GetMenuGameType(void) { pump(); return s_game_type; }
void GAME_LOBBY_SetMenuLevel(int level) { s_level = level; send_int("level", level); }
int GAME_LOBBY_GetMenuLevel(void) { pump(); return s_level; }
void GAME_LOBBY_ServerHasSwitchedToNextPage(void) { tell(NEXT, 0); }
int GAME_LOBBY_HasServerSwitchedToNextPage(void) { return take(NEXT); }
void GAME_LOBBY_ServerHasSwitchedToPreviousPage(void) { tell(PREVIOUS, 0); }
int GAME_LOBBY_HasServerSwitchedToPreviousPage(void) { return take(PREVIOUS); }
void GAME_LOBBY_SetCharacterIndex(int index) { s_own_char = index; send_int("char", index); }
int GAME_LOBBY_BothPlayersAreReadyToLoadLevel(void) { pump(); return s_own_char >= 0 && s_char >= 0; }
void GAME_LOBBY_SetLevelLoadingIsFinished(void) { s_own_loaded = 1; send_int("loaded", 1); }
int GAME_LOBBY_BothPlayersHasFinishedToLoadLevel(void) { pump(); return s_own_loaded && s_loaded; }
void GAME_LOBBY_SetRaceMustStart(void) { tell(START, 1); }
int GAME_LOBBY_RaceMustStart(void) { return take(START); }
void GAME_LOBBY_SetRaceMustExit(void) { tell(EXIT, 1); }
int GAME_LOBBY_RaceMustExit(void) { return take(EXIT); }
void GAME_LOBBY_SendScore(int score) { send_int("score", score); }
int GAME_LOBBY_OpponentHasFinishedRace(void) { pump(); return s_has_score; }
void GAME_LOBBY_SetRaceMustRestart(void) { tell(RESTART, 1); }
int GAME_LOBBY_RaceMustRestart(void) { return take(RESTART); }
void GAME_LOBBY_ResetScores(void) { s_has_score = 0; s_score = 0; }
char *GAME_LOBBY_GetOpponentName(void) { pump(); return strdup(s_name); }
int GAME_LOBBY_GetOpponentScore(void) { pump(); return s_score; }
int GAME_LOBBY_GetOpponentCharacter(void) { pump(); return s_char; }

/* Back to the menu: the level's flags start anew. */
void GAME_LOBBY_ExitLevel(void)
{
	s_own_loaded = 0;
	send_int("loaded", 0);
	s_own_char = s_char = -1;
	GAME_LOBBY_ResetScores();
}

int GAME_LOBBY_OpponentMenuIsLoaded(void) { pump(); return s_menu_loaded; }
void GAME_LOBBY_SetMenuIsLoaded(void) { send_int("menu", 1); }
