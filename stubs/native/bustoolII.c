/* Stand-in for bustoolII.dll, the Cognex bus driver (a device that cannot be had here): the functions
 * ControllerCognexCP calls, over a table of integers by offset. */
#define WORDS 65536

static int words[WORDS];

short writeInteger(int offset, int data)
{
	if (offset < 0 || offset >= WORDS) return -1;
	words[offset] = data;
	return 0;
}

int readInteger(int offset) { return offset < 0 || offset >= WORDS ? 0 : words[offset]; }
