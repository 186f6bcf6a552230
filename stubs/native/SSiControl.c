/* Stand-in for SSiControl.dll, the SimpleServo (SSi) serial driver (a device that cannot be had here): the
 * functions ControllerSimpleServo calls.  A bound drive keeps its numbered variables. */
#include <stdlib.h>
#include <string.h>

#define VARS 4096

typedef struct { int port, baud; } Port;
typedef struct { Port *port; unsigned char address[4]; double vars[VARS]; } Drive;

void *SSi_OpenSerialInterface(int port, int baudrate)
{
	Port *p = calloc(1, sizeof(Port));
	p->port = port;
	p->baud = baudrate;
	return p;
}

void *SSi_BindInterface(void *handle, unsigned char *address)
{
	if (!handle) return NULL;
	Drive *d = calloc(1, sizeof(Drive));
	d->port = handle;
	memcpy(d->address, address, 4);
	return d;
}

/* The caller closes the drive and then its port; nothing is released, so no handle is freed twice. */
int SSi_CloseInterface(void *handle) { return handle ? 0 : -1; }

int SSi_SetVar(void *handle, int varnum, double value)
{
	Drive *d = handle;
	if (!d || varnum < 0 || varnum >= VARS) return -1;
	d->vars[varnum] = value;
	return 0;
}

int SSi_GetVar(void *handle, int varnum, double *value)
{
	Drive *d = handle;
	if (!d || varnum < 0 || varnum >= VARS) return -1;
	*value = d->vars[varnum];
	return 0;
}
