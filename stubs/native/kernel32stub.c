/*
 * Stand-in for the operating system's part that Mono lacks here (loaded with LD_PRELOAD):
 *  - kernel32's QueryPerformanceFrequency / QueryPerformanceCounter (Mono resolves
 *    DllImport("kernel32.dll") to the process itself): a monotonic clock in nanoseconds;
 *  - the modem-line ioctls (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC) on a pseudo terminal, which has
 *    no modem lines: where the real ioctl fails with ENOTTY, they succeed and keep the lines'
 *    bits for that descriptor, so Mono's SerialPort can open a pty.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stdint.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <time.h>

int QueryPerformanceFrequency(int64_t *frequency)
{
    *frequency = 1000000000LL;
    return 1;
}

int QueryPerformanceCounter(int64_t *counter)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    *counter = (int64_t)now.tv_sec * 1000000000LL + now.tv_nsec;
    return 1;
}

#define MAX_FD 1024
static int modem_lines[MAX_FD];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *argp;
    int result;

    va_start(args, request);
    argp = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, argp);
    if (result == -1 && errno == ENOTTY && fd >= 0 && fd < MAX_FD &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        int *bits = (int *)argp;
        if (request == TIOCMGET) *bits = modem_lines[fd];
        else if (request == TIOCMSET) modem_lines[fd] = *bits;
        else if (request == TIOCMBIS) modem_lines[fd] |= *bits;
        else modem_lines[fd] &= ~*bits;
        errno = 0;
        return 0;
    }
    return result;
}
