/* Stands in for a serial port's modem-control lines (DTR, RTS, CTS, DSR, CD) on a
   pseudo-terminal. Loaded with LD_PRELOAD: Mono's SerialPort sets DTR/RTS with
   TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, which a pty refuses (ENOTTY). When the real
   ioctl refuses, the lines are kept here per file descriptor instead. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

#define MAXFD 4096
static int lines[MAXFD];

int ioctl(int fd, unsigned long req, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int r, *p, cur;

	va_start(ap, req);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	r = real(fd, req, arg);
	if (r == 0 || (errno != ENOTTY && errno != EINVAL) || fd < 0 || fd >= MAXFD)
		return r;
	if (req != TIOCMGET && req != TIOCMSET && req != TIOCMBIS && req != TIOCMBIC)
		return r;
	p = arg;
	cur = lines[fd] | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
	switch (req) {
	case TIOCMGET: *p = cur; break;
	case TIOCMSET: lines[fd] = *p; break;
	case TIOCMBIS: lines[fd] |= *p; break;
	case TIOCMBIC: lines[fd] &= ~*p; break;
	}
	return 0;
}
