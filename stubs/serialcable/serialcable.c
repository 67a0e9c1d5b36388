/*
 * Part of the device stand-in: plays the serial cable. Loaded with LD_PRELOAD into Mono, it lets
 * SerialPort work on a pseudo-terminal as it does on a Windows COM port:
 * - the modem-line and custom-baud ioctls that a pty answers with ENOTTY (DTR/RTS, and the
 *   non-standard 115000 baud) are taken as done, and the port's descriptor is remembered;
 * - on such a port, a read that finds nothing waiting returns at once (ReadExisting gives "" on
 *   Windows, where Mono would wait for ReadTimeout and throw): an empty read returns 0, and a
 *   read of bytes waits up to the read timeout itself.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <linux/serial.h>
#include <poll.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define MAX_FD 1024

static char serial_port[MAX_FD];
static __thread int read_timeout;

static int is_port(int fd)
{
    return fd >= 0 && fd < MAX_FD && serial_port[fd];
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY) {
        switch (request) {
        case TIOCMGET:
            *(int *)arg = 0;
            break;
        case TIOCGSERIAL:
            memset(arg, 0, sizeof(struct serial_struct));
            break;
        case TIOCMSET:
        case TIOCMBIS:
        case TIOCMBIC:
        case TIOCSSERIAL:
            break;
        default:
            return result;
        }
        if (fd >= 0 && fd < MAX_FD)
            serial_port[fd] = 1;
        return 0;
    }
    return result;
}

static int real_poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    static int (*next_poll)(struct pollfd *, nfds_t, int);

    if (!next_poll)
        next_poll = (int (*)(struct pollfd *, nfds_t, int))dlsym(RTLD_NEXT, "poll");
    return next_poll(fds, nfds, timeout);
}

int poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    int result;

    if (nfds != 1 || !is_port(fds[0].fd) || !(fds[0].events & POLLIN))
        return real_poll(fds, nfds, timeout);
    result = real_poll(fds, nfds, 0);
    if (result != 0)
        return result;
    read_timeout = timeout;
    fds[0].revents = POLLIN;
    return 1;
}

ssize_t read(int fd, void *buf, size_t count)
{
    static ssize_t (*real_read)(int, void *, size_t);
    struct pollfd waiting = { fd, POLLIN, 0 };

    if (!real_read)
        real_read = (ssize_t (*)(int, void *, size_t))dlsym(RTLD_NEXT, "read");
    if (is_port(fd)) {
        if (count == 0)
            return 0;
        if (real_poll(&waiting, 1, read_timeout) == 0) {
            errno = EAGAIN;
            return -1;
        }
    }
    return real_read(fd, buf, count);
}

int close(int fd)
{
    static int (*real_close)(int);

    if (!real_close)
        real_close = (int (*)(int))dlsym(RTLD_NEXT, "close");
    if (fd >= 0 && fd < MAX_FD)
        serial_port[fd] = 0;
    return real_close(fd);
}
