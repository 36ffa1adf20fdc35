/*
 * Stand-in for a serial port's line settings: an LD_PRELOAD library that lets Mono's SerialPort
 * open the simulated PLC's pseudo-terminal (stubs/plc/fatek_sim.py). A pty refuses the
 * modem-line ioctls (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) that set DTR/RTS, and it keeps
 * 8 data bits without parity where 7E1 is asked, so tcsetattr reports EINVAL. Here the
 * modem-line calls and tcsetattr succeed, and a pty reports the character size and parity last
 * set on it.
 * Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

#define MAX_FD 1024
static tcflag_t saved_cflag[MAX_FD];
static char saved[MAX_FD];

static int is_pty(int fd)
{
    char *name = ttyname(fd);
    return fd >= 0 && fd < MAX_FD && name && strncmp(name, "/dev/pts/", 9) == 0;
}

int tcsetattr(int fd, int actions, const struct termios *t)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    int result;

    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    result = real_tcsetattr(fd, actions, t);
    if (result < 0 && errno == EINVAL && is_pty(fd))
        result = 0;
    if (result == 0 && is_pty(fd)) {
        saved_cflag[fd] = t->c_cflag;
        saved[fd] = 1;
    }
    return result;
}

int tcgetattr(int fd, struct termios *t)
{
    static int (*real_tcgetattr)(int, struct termios *);
    int result;

    if (!real_tcgetattr)
        real_tcgetattr = (int (*)(int, struct termios *))dlsym(RTLD_NEXT, "tcgetattr");
    result = real_tcgetattr(fd, t);
    if (result == 0 && saved[fd] && is_pty(fd))
        t->c_cflag = saved_cflag[fd];
    return result;
}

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
    if (result < 0 && (errno == ENOTTY || errno == EINVAL)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;
        return 0;
    }
    return result;
}
