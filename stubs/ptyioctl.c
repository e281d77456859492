/*
 * Stand-in for the modem-control lines of a serial port, loaded with LD_PRELOAD.
 * Mono 6.8's SerialPort.Open() sets DTR and RTS with TIOCMGET/TIOCMSET, which a pseudo-terminal
 * refuses with ENOTTY ("Inappropriate ioctl for device"), so the program cannot open the board's
 * pseudo-terminal. Where the real call fails so, these requests succeed here: TIOCMGET reports
 * no lines set, and setting or clearing lines does nothing. Every other call is the real one.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY)
    {
        switch (request)
        {
        case TIOCMGET:
            *(int *)arg = 0;
            return 0;
        case TIOCMSET:
        case TIOCMBIS:
        case TIOCMBIC:
            return 0;
        }
    }
    return result;
}
