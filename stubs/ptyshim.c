/* Stands in for a real serial line's modem-control lines.
 * Mono's SerialPort.Open() reads and sets DTR/RTS with ioctl(TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC);
 * a pseudo-terminal answers those with ENOTTY, so Open() throws. Preloaded (LD_PRELOAD) into the
 * Mono process, this answers them with success (no lines set) when the real call fails with ENOTTY.
 * Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
	static int (*real)(int, unsigned long, void *);
	va_list ap;
	void *arg;
	int r;
	va_start(ap, req);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	r = real(fd, req, arg);
	if (r == -1 && errno == ENOTTY &&
	    (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
		if (req == TIOCMGET && arg)
			*(int *)arg = 0;
		errno = 0;
		return 0;
	}
	return r;
}
