/*
 * Stand-in for the modem-control lines of a serial port, for a pseudo-terminal used as one.
 * LD_PRELOAD shim: Mono's SerialPort.Open sets DTR/RTS through TIOCMGET/TIOCMSET, which a pty
 * refuses with ENOTTY, so Open fails with "Inappropriate ioctl for device". When the real
 * ioctl fails with ENOTTY, TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC are answered from a modem-bits
 * word kept per file descriptor; every other call and every real serial port is untouched.
 * Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

#define FDS 1024

static int modem_bits[FDS];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r, *bits;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = real_ioctl(fd, request, arg);
    if (r != -1 || errno != ENOTTY || fd < 0 || fd >= FDS || !arg)
        return r;
    bits = &modem_bits[fd];
    switch (request) {
    case TIOCMGET: *(int *)arg = *bits; break;
    case TIOCMSET: *bits = *(int *)arg; break;
    case TIOCMBIS: *bits |= *(int *)arg; break;
    case TIOCMBIC: *bits &= ~*(int *)arg; break;
    default: return r;
    }
    errno = 0;
    return 0;
}
