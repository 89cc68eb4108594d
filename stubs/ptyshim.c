/*
 * ptyshim.c - part of the device stand-in (stubs/), a stand-in for the hardware
 * devices so the forms can be run without one.
 *
 * Mono's SerialPort.Open sets the modem lines (DTR/RTS) with ioctls that a
 * pseudo-terminal refuses with ENOTTY. Loaded with LD_PRELOAD, this wraps ioctl:
 * when the real call fails with ENOTTY, TIOCMBIS/TIOCMBIC/TIOCMSET succeed and
 * TIOCMGET reports CTS|DSR|CD. Every other call passes through unchanged.
 *
 * Build: gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    rc = real_ioctl(fd, request, arg);
    if (rc == -1 && errno == ENOTTY)
    {
        switch (request)
        {
        case TIOCMBIS:
        case TIOCMBIC:
        case TIOCMSET:
            return 0;
        case TIOCMGET:
            *(int *)arg = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
            return 0;
        }
    }
    return rc;
}
