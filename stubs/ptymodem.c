/* Stands in for the modem-control lines of a real serial port (LD_PRELOAD for the program's Mono process).
   On a pty, TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC fail with ENOTTY and Mono's SerialPort.Open gives up;
   here they succeed on a per-fd copy of the lines (CTS, DSR and CD always on), and every DTR change,
   including the drop when the port is closed, is appended as "DTR=0"/"DTR=1" to $PTYMODEM_LOG, where the
   GSM terminal stand-in (DeviceStandIn) sees it.
   Build: gcc -shared -fPIC -o libptymodem.so ptymodem.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/ioctl.h>

static int lines[1024];

static void note(int old, int now)
{
    const char *p = getenv("PTYMODEM_LOG");
    if (!p || !((old ^ now) & TIOCM_DTR))
        return;
    FILE *f = fopen(p, "a");
    if (!f)
        return;
    fprintf(f, "DTR=%d\n", (now & TIOCM_DTR) ? 1 : 0);
    fclose(f);
}

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, ...) = 0;
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    int r = real(fd, req, arg);
    if (r == -1 && (errno == ENOTTY || errno == EINVAL) && fd >= 0 && fd < 1024 &&
        (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC))
    {
        int *v = (int *)arg, old = lines[fd];
        if (req == TIOCMGET)
            *v = lines[fd] | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        else if (req == TIOCMSET)
            lines[fd] = *v;
        else if (req == TIOCMBIS)
            lines[fd] |= *v;
        else
            lines[fd] &= ~*v;
        note(old, lines[fd]);
        errno = 0;
        return 0;
    }
    return r;
}

int close(int fd)
{
    static int (*real)(int) = 0;
    if (!real)
        real = (int (*)(int))dlsym(RTLD_NEXT, "close");
    if (fd >= 0 && fd < 1024 && lines[fd])
    {
        int old = lines[fd];
        lines[fd] = 0;
        note(old, 0);
    }
    return real(fd);
}
