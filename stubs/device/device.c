/*
 * Stand-in for the LED panel's controller. It opens a pseudo-terminal, links it as COM3 in the
 * run folder (where Mono opens a port named COM3), takes each burst of bytes that ends in a
 * short quiet gap as one command, appends it to device.log in that folder as one line, and
 * answers 'E'. A line holds printable text as it is; anything else as its byte count and its
 * bytes in hex.
 *
 * Usage: device [run folder]
 */
#define _XOPEN_SOURCE 600
#define _DEFAULT_SOURCE
#include <fcntl.h>
#include <poll.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

#define QUIET_GAP_MS 50

static volatile sig_atomic_t stop;

static void on_signal(int sig)
{
    (void)sig;
    stop = 1;
}

static void log_command(FILE *log, const unsigned char *buf, size_t n)
{
    size_t i;
    int printable = 1;
    for (i = 0; i < n; i++)
        if (buf[i] < 0x20 || buf[i] > 0x7E)
            printable = 0;
    if (printable) {
        fwrite(buf, 1, n, log);
    } else {
        fprintf(log, "%zu bytes:", n);
        for (i = 0; i < n; i++)
            fprintf(log, " %02X", buf[i]);
    }
    fputc('\n', log);
    fflush(log);
}

int main(int argc, char **argv)
{
    const char *dir = (argc > 1) ? argv[1] : ".";
    static unsigned char buf[1 << 20];
    size_t n = 0;
    struct termios tio;
    struct pollfd pfd;
    int master, slave;
    FILE *log;

    if (chdir(dir) != 0) {
        perror(dir);
        return 1;
    }
    master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0) {
        perror("pseudo-terminal");
        return 1;
    }
    /* The other side stays open here too, so a program closing the port ends nothing. */
    slave = open(ptsname(master), O_RDWR | O_NOCTTY);
    tcgetattr(slave, &tio);
    cfmakeraw(&tio);
    tcsetattr(slave, TCSANOW, &tio);

    unlink("COM3");
    if (symlink(ptsname(master), "COM3") != 0) {
        perror("COM3");
        return 1;
    }
    log = fopen("device.log", "a");
    if (log == NULL) {
        perror("device.log");
        return 1;
    }
    signal(SIGTERM, on_signal);
    signal(SIGINT, on_signal);
    printf("device: COM3 -> %s\n", ptsname(master));
    fflush(stdout);

    pfd.fd = master;
    pfd.events = POLLIN;
    while (!stop) {
        int r = poll(&pfd, 1, n > 0 ? QUIET_GAP_MS : 200);
        if (r > 0 && (pfd.revents & POLLIN)) {
            ssize_t got = read(master, buf + n, sizeof(buf) - n);
            if (got > 0)
                n += (size_t)got;
        } else if (r == 0 && n > 0) {
            log_command(log, buf, n);
            n = 0;
            if (write(master, "E", 1) != 1)
                perror("answer");
        }
    }
    unlink("COM3");
    fclose(log);
    close(slave);
    close(master);
    return 0;
}
