/*
 * Stand-in for a serial port's modem-control lines, as libttyshim.so (LD_PRELOAD) for Mono.
 * The controller's COM ports are pseudo-terminals here (stubs/gsm-modem); a pty has no modem
 * lines, so Linux refuses TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC with ENOTTY and Mono's SerialPort
 * fails to open it. This lets those requests succeed on a pty: the lines keep the last set state.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    static int lines;
    va_list args;
    void *arg;
    int result;
    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && arg) {
        switch (request) {
        case TIOCMGET: *(int *)arg = lines; return 0;
        case TIOCMSET: lines = *(int *)arg; return 0;
        case TIOCMBIS: lines |= *(int *)arg; return 0;
        case TIOCMBIC: lines &= ~*(int *)arg; return 0;
        }
    }
    return result;
}
