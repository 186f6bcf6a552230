/* Stand-in for PComm32.dll, the PMAC communication driver (a device that cannot be had here): the functions
 * ControllerPMAC calls.  Each of eight devices keeps a table of P, Q, M and I variables and X/Y memory words and
 * answers PMAC commands from it: "P12=3.5" stores, "P12" answers "3.5", several commands share a line,
 * "WX:$addr,val" / "WY:" / "WL:" write memory and "RHX:$addr" / "RHY:" / "RHL:" read it in hex
 * (24-bit X and Y words, 48-bit L = X:Y).  Any other command is taken without an answer.
 * The robot's motion program is stood in for too: a command written to a mailbox slot (P3100, P3125, P3150, P3175)
 * is taken at once, its arguments (P3101..) staying, and the slot is cleared again; command 7 (wait for moves)
 * finds the moves done and clears its flag (P3103..). */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define DEVICES 8
#define VARS 8192
#define WORDS 0x80000

static double vars[DEVICES][4][VARS];        /* P, Q, M, I */
static unsigned int mem[DEVICES][2][WORDS];  /* X, Y */
static int open_[DEVICES];

static int var_kind(char c) { const char *k = "PQMI", *p = strchr(k, toupper((unsigned char)c)); return c && p ? (int)(p - k) : -1; }

static double value_of(const char *s) { return *s == '$' ? (double)strtoll(s + 1, NULL, 16) : atof(s); }

static void append(char *out, unsigned int max, const char *text)
{
	size_t n = strlen(out);
	if (n + strlen(text) + 2 > max) return;
	strcat(out, text);
	strcat(out, "\r");
}

/* Executes one whitespace-free command, adding its answer, if any, to out. */
static void command(unsigned int dev, char *c, char *out, unsigned int max)
{
	char buf[64];
	int k = var_kind(c[0]);
	if (k >= 0 && isdigit((unsigned char)c[1])) {
		char *end;
		long n = strtol(c + 1, &end, 10);
		if (n < 0 || n >= VARS) return;
		int mailbox = k == 0 && n >= 3100 && n < 3200 && (n - 3100) % 25 == 0;
		if (*end == '=' && mailbox && value_of(end + 1) == 7) vars[dev][0][n + 3] = 0;
		if (*end == '=') vars[dev][k][n] = mailbox ? 0 : value_of(end + 1);
		else if (*end == 0) { snprintf(buf, sizeof buf, "%.10g", vars[dev][k][n]); append(out, max, buf); }
		return;
	}
	int read = toupper((unsigned char)c[0]) == 'R' && toupper((unsigned char)c[1]) == 'H';
	int write = toupper((unsigned char)c[0]) == 'W';
	char *m = c + (read ? 2 : write ? 1 : 0);
	if ((read || write) && strchr("XYLxyl", m[0]) && m[1] == ':' && m[2] == '$') {
		char *end;
		long a = strtol(m + 3, &end, 16) % WORDS;
		int space = toupper((unsigned char)m[0]);
		if (read) {
			if (space == 'L') snprintf(buf, sizeof buf, "%06X%06X", mem[dev][0][a], mem[dev][1][a]);
			else snprintf(buf, sizeof buf, "%06X", mem[dev][space == 'Y'][a]);
			append(out, max, buf);
		} else if (*end == ',') {
			long long v = (long long)value_of(end + 1);
			if (space == 'L') { mem[dev][0][a] = (v >> 24) & 0xFFFFFF; mem[dev][1][a] = v & 0xFFFFFF; }
			else mem[dev][space == 'Y'][a] = v & 0xFFFFFF;
		}
	}
}

static void line(unsigned int dev, const char *text, char *out, unsigned int max)
{
	char *copy = strdup(text), *save = NULL;
	for (char *c = strtok_r(copy, " \t\r\n", &save); c; c = strtok_r(NULL, " \t\r\n", &save)) command(dev, c, out, max);
	free(copy);
}

int OpenPmacDevice(unsigned int dev) { if (dev >= DEVICES) return 0; open_[dev] = 1; return 1; }
int ClosePmacDevice(unsigned int dev) { if (dev >= DEVICES) return 0; open_[dev] = 0; return 1; }

int PmacGetResponseA(unsigned int dev, char *response, unsigned int max, const char *cmd)
{
	if (max == 0) return 0;
	response[0] = 0;
	if (dev >= DEVICES || !open_[dev]) return 0;
	line(dev, cmd, response, max);
	return (int)strlen(response);
}

/* Sends each line of a file as commands; 0 when the file cannot be read. */
int PmacDownloadA(unsigned int dev, void *msg, void *ln, void *progress, const char *file, int macro, int map, int log, int download)
{
	char text[1024], answer[4096];
	FILE *f = dev < DEVICES && open_[dev] ? fopen(file, "r") : NULL;
	if (!f) return 0;
	while (fgets(text, sizeof text, f)) { answer[0] = 0; line(dev, text, answer, sizeof answer); }
	fclose(f);
	return 1;
}
