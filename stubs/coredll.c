/*
 * Stand-in for coredll.dll, the Windows CE system library, as libcoredll.so for Mono.
 * Only the calls the controller makes: named events (CreateEvent, SetEvent, WaitForSingleObject,
 * CloseHandle), the real time clock (GetLocalTime, SetLocalTime: the controller's own clock, kept
 * as an offset to this machine's clock), memory status (GlobalMemoryStatus,
 * GetSystemMemoryDivision) and KernelIoControl's reboot request, which restarts the process.
 */
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/sysinfo.h>
#include <time.h>
#include <unistd.h>

#define MAX_EVENTS 64
#define WAIT_OBJECT_0 0x00000000u
#define WAIT_TIMEOUT 0x00000102u
#define INFINITE 0xFFFFFFFFu
#define IOCTL_HAL_REFLECT_POWER_BUTTON 0x0101003Cu

typedef struct {
    char name[64];
    int manual_reset;
    int signaled;
    pthread_mutex_t lock;
    pthread_cond_t cond;
} event_t;

static event_t events[MAX_EVENTS];
static int event_count;
static pthread_mutex_t table_lock = PTHREAD_MUTEX_INITIALIZER;

/* Named events stay in the table after CloseHandle, so a restarted driver opens the same one. */
void *CreateEvent(void *attributes, int manual_reset, int initial_state, const char *name)
{
    event_t *ev = NULL;
    pthread_mutex_lock(&table_lock);
    for (int i = 0; name && i < event_count; i++)
        if (strcmp(events[i].name, name) == 0)
            ev = &events[i];
    if (!ev && event_count < MAX_EVENTS) {
        pthread_condattr_t attr;
        ev = &events[event_count++];
        snprintf(ev->name, sizeof ev->name, "%s", name ? name : "");
        ev->manual_reset = manual_reset;
        ev->signaled = initial_state;
        pthread_mutex_init(&ev->lock, NULL);
        pthread_condattr_init(&attr);
        pthread_condattr_setclock(&attr, CLOCK_MONOTONIC);
        pthread_cond_init(&ev->cond, &attr);
    }
    pthread_mutex_unlock(&table_lock);
    return ev;
}

int SetEvent(void *handle)
{
    event_t *ev = handle;
    if (!ev)
        return 0;
    pthread_mutex_lock(&ev->lock);
    ev->signaled = 1;
    pthread_cond_broadcast(&ev->cond);
    pthread_mutex_unlock(&ev->lock);
    return 1;
}

uint32_t WaitForSingleObject(void *handle, uint32_t milliseconds)
{
    event_t *ev = handle;
    struct timespec deadline;
    uint32_t result = WAIT_OBJECT_0;
    if (!ev)
        return 0xFFFFFFFFu;
    clock_gettime(CLOCK_MONOTONIC, &deadline);
    deadline.tv_sec += milliseconds / 1000;
    deadline.tv_nsec += (long)(milliseconds % 1000) * 1000000L;
    if (deadline.tv_nsec >= 1000000000L) {
        deadline.tv_sec++;
        deadline.tv_nsec -= 1000000000L;
    }
    pthread_mutex_lock(&ev->lock);
    while (!ev->signaled) {
        int rc = milliseconds == INFINITE ? pthread_cond_wait(&ev->cond, &ev->lock)
                                          : pthread_cond_timedwait(&ev->cond, &ev->lock, &deadline);
        if (rc == ETIMEDOUT) {
            result = WAIT_TIMEOUT;
            break;
        }
    }
    if (result == WAIT_OBJECT_0 && !ev->manual_reset)
        ev->signaled = 0;
    pthread_mutex_unlock(&ev->lock);
    return result;
}

int CloseHandle(void *handle)
{
    return handle != NULL;
}

typedef struct {
    uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

static int64_t clock_offset_ms;

static int64_t host_ms(void)
{
    struct timespec now;
    clock_gettime(CLOCK_REALTIME, &now);
    return (int64_t)now.tv_sec * 1000 + now.tv_nsec / 1000000;
}

void GetLocalTime(SYSTEMTIME *st)
{
    int64_t ms = host_ms() + clock_offset_ms;
    time_t seconds = (time_t)(ms / 1000);
    struct tm tm;
    localtime_r(&seconds, &tm);
    st->wYear = (uint16_t)(tm.tm_year + 1900);
    st->wMonth = (uint16_t)(tm.tm_mon + 1);
    st->wDayOfWeek = (uint16_t)tm.tm_wday;
    st->wDay = (uint16_t)tm.tm_mday;
    st->wHour = (uint16_t)tm.tm_hour;
    st->wMinute = (uint16_t)tm.tm_min;
    st->wSecond = (uint16_t)tm.tm_sec;
    st->wMilliseconds = (uint16_t)(ms % 1000);
}

int SetLocalTime(const SYSTEMTIME *st)
{
    struct tm tm = {0};
    time_t seconds;
    if (st->wMonth < 1 || st->wMonth > 12 || st->wDay < 1 || st->wDay > 31 || st->wHour > 23 ||
        st->wMinute > 59 || st->wSecond > 59 || st->wMilliseconds > 999)
        return 0;
    tm.tm_year = st->wYear - 1900;
    tm.tm_mon = st->wMonth - 1;
    tm.tm_mday = st->wDay;
    tm.tm_hour = st->wHour;
    tm.tm_min = st->wMinute;
    tm.tm_sec = st->wSecond;
    tm.tm_isdst = -1;
    seconds = mktime(&tm);
    if (seconds == (time_t)-1)
        return 0;
    clock_offset_ms = (int64_t)seconds * 1000 + st->wMilliseconds - host_ms();
    return 1;
}

typedef struct {
    uint32_t dwLength, dwMemoryLoad, dwTotalPhys, dwAvailPhys;
    uint32_t dwTotalPageFile, dwAvailPageFile, dwTotalVirtual, dwAvailVirtual;
} MEMORYSTATUS;

static uint32_t clamp32(unsigned long long value)
{
    return value > 0xFFFFFFFFull ? 0xFFFFFFFFu : (uint32_t)value;
}

void GlobalMemoryStatus(MEMORYSTATUS *ms)
{
    struct sysinfo info;
    unsigned long long total, avail;
    if (sysinfo(&info) != 0)
        return;
    total = (unsigned long long)info.totalram * info.mem_unit;
    avail = (unsigned long long)(info.freeram + info.bufferram) * info.mem_unit;
    ms->dwMemoryLoad = total ? (uint32_t)(100 - avail * 100 / total) : 0;
    ms->dwTotalPhys = clamp32(total);
    ms->dwAvailPhys = clamp32(avail);
    ms->dwTotalPageFile = clamp32((unsigned long long)info.totalswap * info.mem_unit);
    ms->dwAvailPageFile = clamp32((unsigned long long)info.freeswap * info.mem_unit);
    ms->dwTotalVirtual = ms->dwTotalPhys;
    ms->dwAvailVirtual = ms->dwAvailPhys;
}

int GetSystemMemoryDivision(uint32_t *store_pages, uint32_t *ram_pages, uint32_t *page_size)
{
    long size = sysconf(_SC_PAGESIZE);
    *page_size = (uint32_t)size;
    *ram_pages = clamp32((unsigned long long)sysconf(_SC_PHYS_PAGES));
    *store_pages = 0;
    return 1;
}

/* The reboot request starts the program again in this process, with its command line and environment;
 * every descriptor above stderr closes on the exec, as the old program's would on a real reboot. */
uint32_t KernelIoControl(uint32_t code, void *in, uint32_t in_size, void *out, uint32_t out_size, uint32_t *returned)
{
    static char cmdline[8192];
    char *argv[256];
    int argc = 0;
    size_t length;
    FILE *f;
    if (returned)
        *returned = 0;
    if (code != IOCTL_HAL_REFLECT_POWER_BUTTON)
        return 0;
    f = fopen("/proc/self/cmdline", "rb");
    if (!f)
        return 0;
    length = fread(cmdline, 1, sizeof cmdline - 1, f);
    fclose(f);
    for (size_t i = 0; i < length && argc < 255; i += strlen(cmdline + i) + 1)
        argv[argc++] = cmdline + i;
    argv[argc] = NULL;
    fprintf(stderr, "coredll stand-in: reboot\n");
    for (long fd = 3; fd < sysconf(_SC_OPEN_MAX); fd++)
        fcntl((int)fd, F_SETFD, FD_CLOEXEC);
    execv("/proc/self/exe", argv);
    return 0;
}
