/*
 * Stand-in for the RS485 test relay board that src/Test_devices.cs drives on serial port COM21;
 * not the real board.
 *
 * Opens a pseudo-terminal, links argv[1] (default ./COM21) to its slave side, and appends each
 * command line it receives to argv[2] (default ./relay.log) with a time stamp:
 *   2024-03-15 10:20:30.123 #6464#(01)1C addr=0x64 type=0x64 value=1 checksum=ok
 * The checksum is the XOR of the characters before it, sent as two hex digits. SIGTERM or
 * SIGINT ends the relay and removes the link.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/time.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

static volatile sig_atomic_t stop;

static void on_signal(int sig)
{
    (void)sig;
    stop = 1;
}

static void log_line(FILE *log, const char *line)
{
    struct timeval tv;
    struct tm tm;
    char stamp[32];
    unsigned addr, type, value, crc, sum = 0;
    const char *p;

    gettimeofday(&tv, NULL);
    localtime_r(&tv.tv_sec, &tm);
    strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", &tm);
    fprintf(log, "%s.%03ld %s", stamp, (long)(tv.tv_usec / 1000), line);
    /* "#AATT#(VV)CC": address, type, value and checksum as hex digits */
    if (sscanf(line, "#%2x%2x#(%2x)%2x", &addr, &type, &value, &crc) == 4 && (p = strchr(line, ')'))) {
        for (const char *c = line; c <= p; c++)
            sum ^= (unsigned char)*c;
        fprintf(log, " addr=0x%02X type=0x%02X value=%u checksum=%s", addr, type, value,
                sum == crc ? "ok" : "bad");
    }
    fputc('\n', log);
    fflush(log);
}

int main(int argc, char **argv)
{
    const char *link_path = argc > 1 ? argv[1] : "./COM21";
    const char *log_path = argc > 2 ? argv[2] : "./relay.log";
    struct sigaction sa;
    struct termios tio;
    char buf[256], line[256];
    size_t used = 0;
    int master, slave;
    FILE *log;

    master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) || unlockpt(master)) {
        perror("relay: pty");
        return 1;
    }
    /* Holding the slave open keeps the pty alive while the program opens and closes the port */
    slave = open(ptsname(master), O_RDWR | O_NOCTTY);
    if (slave < 0 || tcgetattr(slave, &tio) < 0) {
        perror("relay: pty slave");
        return 1;
    }
    cfmakeraw(&tio);
    cfsetspeed(&tio, B115200);
    tcsetattr(slave, TCSANOW, &tio);

    unlink(link_path);
    if (symlink(ptsname(master), link_path) < 0) {
        perror("relay: symlink");
        return 1;
    }
    if (!(log = fopen(log_path, "a"))) {
        perror("relay: log");
        unlink(link_path);
        return 1;
    }
    memset(&sa, 0, sizeof sa);
    sa.sa_handler = on_signal;               /* no SA_RESTART: read() returns on a signal */
    sigaction(SIGTERM, &sa, NULL);
    sigaction(SIGINT, &sa, NULL);
    printf("relay: %s -> %s, log %s\n", link_path, ptsname(master), log_path);
    fflush(stdout);

    while (!stop) {
        ssize_t n = read(master, buf, sizeof buf);
        if (n < 0 && (errno == EINTR || errno == EIO))
            continue;
        if (n <= 0)
            break;
        for (ssize_t i = 0; i < n; i++) {
            if (buf[i] == '\n' || buf[i] == '\r') {
                line[used] = 0;
                if (used)
                    log_line(log, line);
                used = 0;
            } else if (used < sizeof line - 1) {
                line[used++] = buf[i];
            }
        }
    }
    unlink(link_path);
    fclose(log);
    close(slave);
    close(master);
    return 0;
}
