/*
 * Stand-in for the advapi32.dll calls of the installer library (001 Utility.RebootPC) under Mono on
 * Linux, loaded as libadvapi32.so beside the program: the shutdown privilege is looked up and granted
 * to the process token, and InitiateSystemShutdownEx records the restart it was asked for (it does
 * not restart this machine): one line appended to the file named by WIN32_STANDIN_SHUTDOWN_LOG
 * (default /tmp/win32-standin-shutdown.log). Errors are reported through errno, which Mono returns
 * from Marshal.GetLastWin32Error.
 */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define ERROR_INVALID_HANDLE 6
#define ERROR_NO_SUCH_PRIVILEGE 1313
#define ERROR_WRITE_FAULT 29

static const struct { const char *name; long long luid; } privileges[] = {
    { "SeShutdownPrivilege", 19 }, { "SeRemoteShutdownPrivilege", 24 }, { "SeDebugPrivilege", 20 },
    { "SeBackupPrivilege", 17 }, { "SeRestorePrivilege", 18 }, { "SeSystemtimePrivilege", 12 },
};
static long long granted[sizeof privileges / sizeof privileges[0]];
static int ngranted;

int OpenProcessToken(void *process, int access, void **token)
{
    (void)process;
    if (!token) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    *token = (void *)(long)(getpid() | ((long)access << 32));
    return 1;
}

int LookupPrivilegeValue(const char *system, const char *name, long long *luid)
{
    (void)system;
    for (size_t i = 0; name && i < sizeof privileges / sizeof privileges[0]; i++) {
        if (strcmp(privileges[i].name, name) == 0) {
            *luid = privileges[i].luid;
            return 1;
        }
    }
    errno = ERROR_NO_SUCH_PRIVILEGE;
    return 0;
}

/* TOKEN_PRIVILEGES with one entry: Count, then LUID and Attributes (packed as 001's TokPriv1Luid). */
#pragma pack(push, 1)
typedef struct { int count; long long luid; int attr; } TokPriv1Luid;
#pragma pack(pop)

int AdjustTokenPrivileges(void *token, int disableAll, TokPriv1Luid *state, int len, void *prev, void *retLen)
{
    (void)len; (void)prev; (void)retLen;
    if (!token) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    if (disableAll) {
        ngranted = 0;
        return 1;
    }
    for (int i = 0; state && i < state->count && i < 1; i++) {
        int known = 0;
        for (size_t p = 0; p < sizeof privileges / sizeof privileges[0]; p++)
            known |= privileges[p].luid == state->luid;
        if (!known) {
            errno = ERROR_NO_SUCH_PRIVILEGE;
            return 0;
        }
        if ((state->attr & 2) && ngranted < (int)(sizeof granted / sizeof granted[0]))
            granted[ngranted++] = state->luid;
    }
    return 1;
}

int InitiateSystemShutdownEx(const char *machine, const char *message, long long grace, int forceClose,
                             int reboot, long long reason)
{
    int allowed = 0;
    for (int i = 0; i < ngranted; i++)
        allowed |= granted[i] == 19;
    if (!allowed) {
        errno = 1314; /* ERROR_PRIVILEGE_NOT_HELD */
        return 0;
    }
    const char *path = getenv("WIN32_STANDIN_SHUTDOWN_LOG");
    FILE *f = fopen(path && *path ? path : "/tmp/win32-standin-shutdown.log", "a");
    if (!f) {
        errno = ERROR_WRITE_FAULT;
        return 0;
    }
    fprintf(f, "%ld machine=%s message=%s grace=%lld force=%d reboot=%d reason=0x%llx\n", (long)time(NULL),
            machine ? machine : "(local)", message ? message : "", grace, forceClose, reboot, reason);
    fclose(f);
    return 1;
}
