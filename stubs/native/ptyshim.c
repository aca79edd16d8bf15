/*
 * Stand-in for the modem-control lines of a serial port, for a pseudo-terminal used as one.
 * LD_PRELOAD shim: Mono's SerialPort.Open sets DTR/RTS through TIOCMGET/TIOCMSET, which a pty
 * refuses with ENOTTY, so Open fails with "Inappropriate ioctl for device". When the real
 * ioctl fails with ENOTTY, TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC are answered from a modem-bits
 * word kept per file descriptor; every other call and every real serial port is untouched.
 * A pty also drops PARENB from c_cflag, and glibc's tcsetattr then fails with EINVAL (Mono's
 * SerialPort: setting Handshake at 1200 baud odd parity throws "Invalid argument"), so on a pty
 * tcsetattr passes c_cflag on without PARENB, and tcgetattr reports back the parity bits last set.
 * Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

#define FDS 1024
#define PARITY (PARENB | PARODD)

static int modem_bits[FDS];
static tcflag_t parity[FDS];
static char parity_set[FDS];
static int (*real_ioctl)(int, unsigned long, ...);

int ioctl(int fd, unsigned long request, ...)
{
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

/* a pty: the real modem-control ioctl says ENOTTY (errno is kept) */
static int is_pty(int fd)
{
    int bits, e = errno, r;

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = fd >= 0 && fd < FDS && real_ioctl(fd, TIOCMGET, &bits) == -1 && errno == ENOTTY;
    errno = e;
    return r;
}

int tcsetattr(int fd, int action, const struct termios *t)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    struct termios pty;
    int r;

    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    if (!is_pty(fd))
        return real_tcsetattr(fd, action, t);
    pty = *t;
    pty.c_cflag &= ~PARENB;
    r = real_tcsetattr(fd, action, &pty);
    if (r == 0) {
        parity[fd] = t->c_cflag & PARITY;
        parity_set[fd] = 1;
    }
    return r;
}

int tcgetattr(int fd, struct termios *t)
{
    static int (*real_tcgetattr)(int, struct termios *);
    int r;

    if (!real_tcgetattr)
        real_tcgetattr = (int (*)(int, struct termios *))dlsym(RTLD_NEXT, "tcgetattr");
    r = real_tcgetattr(fd, t);
    if (r == 0 && fd >= 0 && fd < FDS && parity_set[fd] && is_pty(fd))
        t->c_cflag = (t->c_cflag & ~PARITY) | parity[fd];
    return r;
}
