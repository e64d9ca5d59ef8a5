/*
 * Stand-in for kernel32.dll (the Win32 calls Mono lacks), for the meter link in 003's UsbSniffer.
 * Built by gcc into libkernel32.so beside each program, where Mono finds it for
 * [DllImport("kernel32.dll")]. Errors go to errno, which Mono hands to Marshal.GetLastWin32Error
 * under SetLastError = true.
 *
 * - Events: CreateEvent with a name already open returns a new handle to the SAME event.
 *   Set/ResetEvent, WaitForSingleObject, WaitForMultipleObjects (lowest signalled index first).
 * - CreateFile on a device path (\\.\...) opens a TCP connection to the meter stand-in on
 *   127.0.0.1, port METER_STANDIN_PORT (default 45700). Anything else: ERROR_FILE_NOT_FOUND.
 * - The meter stand-in ends each message with a NUL byte. ReadFile always pends (FALSE, 997) and
 *   resets the OVERLAPPED's event; once data is there, the event is set. A read delivers at most
 *   its buffer size; the last read of a message is shorter (0 bytes when the message filled the
 *   reads before it), as a USB short packet ends a transfer.
 * - GetOverlappedResult copies the data into the reader's buffer (inside the caller's pinning) and
 *   fills Internal/InternalHigh. When it is woken while the read still pends (someone else set the
 *   read's event), it returns TRUE with 0 bytes, as Windows does, and the read
 *   is dropped then, so nothing is written into a buffer its owner has let go; data that comes
 *   later waits for the next read. CancelIo drops the pending read and keeps the data.
 * - WriteFile sends the bytes and finishes at once (TRUE). A closed connection gives
 *   ERROR_DEVICE_NOT_CONNECTED on read and write.
 */
#include <errno.h>
#include <netinet/in.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <time.h>
#include <arpa/inet.h>
#include <unistd.h>

#define STATUS_PENDING 0x103
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_ALREADY_EXISTS 183
#define ERROR_OPERATION_ABORTED 995
#define ERROR_IO_INCOMPLETE 996
#define ERROR_IO_PENDING 997
#define ERROR_DEVICE_NOT_CONNECTED 1167
#define WAIT_TIMEOUT 258
#define WAIT_FAILED 0xFFFFFFFFu

typedef struct {
    uintptr_t Internal;
    uintptr_t InternalHigh;
    uint32_t Offset;
    uint32_t OffsetHigh;
    intptr_t hEvent;
} OVERLAPPED;

enum { KIND_EVENT = 1, KIND_DEVICE = 2 };

/* Objects are never freed (a few per connection), so a late lookup never touches freed memory. */
typedef struct obj {
    int kind;
    int refs;
    /* event */
    char *name;
    int manual, signaled;
    /* device */
    int fd, eof;
    char *data;
    size_t len, cap;
    int pending;          /* a ReadFile waits */
    char *rbuf;
    uint32_t rlen;
    OVERLAPPED *rov;
    struct obj *revent;
    long ready;           /* bytes the pending read gets, -1 while none */
    size_t consume;       /* bytes taken off the data when it is delivered */
} obj;

typedef struct { intptr_t value; obj *o; } handle;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cv = PTHREAD_COND_INITIALIZER;
static handle *handles;
static size_t nhandles, caphandles;
static obj **objects;
static size_t nobjects, capobjects;
static intptr_t next_value = 0x1000;

static intptr_t add_handle(obj *o)
{
    if (nhandles == caphandles) {
        caphandles = caphandles ? caphandles * 2 : 16;
        handles = realloc(handles, caphandles * sizeof(handle));
    }
    handles[nhandles].value = next_value;
    handles[nhandles].o = o;
    nhandles++;
    o->refs++;
    next_value += 4;
    return next_value - 4;
}

static obj *new_obj(int kind)
{
    obj *o = calloc(1, sizeof(obj));
    o->kind = kind;
    o->ready = -1;
    if (nobjects == capobjects) {
        capobjects = capobjects ? capobjects * 2 : 16;
        objects = realloc(objects, capobjects * sizeof(obj *));
    }
    objects[nobjects++] = o;
    return o;
}

static obj *lookup(intptr_t value, int kind)
{
    for (size_t i = 0; i < nhandles; i++)
        if (handles[i].value == value)
            return (kind == 0 || handles[i].o->kind == kind) ? handles[i].o : NULL;
    return NULL;
}

static void set_event(obj *e)
{
    if (e) {
        e->signaled = 1;
        pthread_cond_broadcast(&cv);
    }
}

/* Decides what the pending read gets from the data received so far (mu held). */
static void try_complete(obj *d)
{
    if (!d->pending || d->ready >= 0)
        return;
    char *nul = memchr(d->data, 0, d->len);
    if (nul) {
        size_t msg = (size_t)(nul - d->data);
        if (msg >= d->rlen) { d->ready = d->rlen; d->consume = d->rlen; }
        else { d->ready = (long)msg; d->consume = msg + 1; }
    } else if (d->len >= d->rlen) {
        d->ready = d->rlen;
        d->consume = d->rlen;
    } else if (d->eof) {
        d->ready = -2;    /* the read fails */
    } else {
        return;
    }
    set_event(d->revent);
}

static void *receive_thread(void *arg)
{
    obj *d = arg;
    char buf[4096];
    for (;;) {
        ssize_t n = recv(d->fd, buf, sizeof buf, 0);
        pthread_mutex_lock(&mu);
        if (n <= 0) {
            d->eof = 1;
            try_complete(d);
            pthread_mutex_unlock(&mu);
            break;
        }
        if (d->len + (size_t)n > d->cap) {
            d->cap = (d->len + (size_t)n) * 2;
            d->data = realloc(d->data, d->cap);
        }
        memcpy(d->data + d->len, buf, (size_t)n);
        d->len += (size_t)n;
        try_complete(d);
        pthread_mutex_unlock(&mu);
    }
    close(d->fd);
    return NULL;
}

intptr_t CreateFile(const char *name, uint32_t access, uint32_t share, void *sa, uint32_t disposition,
                    uint32_t flags, intptr_t tmpl)
{
    if (name == NULL || strncmp(name, "\\\\.\\", 4) != 0) {
        errno = ERROR_FILE_NOT_FOUND;
        return -1;
    }
    const char *port = getenv("METER_STANDIN_PORT");
    struct sockaddr_in addr;
    memset(&addr, 0, sizeof addr);
    addr.sin_family = AF_INET;
    addr.sin_port = htons((uint16_t)(port && *port ? atoi(port) : 45700));
    addr.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    int fd = socket(AF_INET, SOCK_STREAM, 0);
    if (fd < 0 || connect(fd, (struct sockaddr *)&addr, sizeof addr) != 0) {
        if (fd >= 0) close(fd);
        errno = ERROR_FILE_NOT_FOUND;
        return -1;
    }
    pthread_mutex_lock(&mu);
    obj *d = new_obj(KIND_DEVICE);
    d->fd = fd;
    d->refs = 1;    /* held by the receive thread */
    intptr_t h = add_handle(d);
    pthread_t t;
    pthread_create(&t, NULL, receive_thread, d);
    pthread_detach(t);
    pthread_mutex_unlock(&mu);
    return h;
}

intptr_t CreateEvent(void *sa, int manualReset, int initialState, const char *name)
{
    pthread_mutex_lock(&mu);
    obj *e = NULL;
    int existed = 0;
    if (name != NULL)
        for (size_t i = 0; i < nobjects && !e; i++)
            if (objects[i]->kind == KIND_EVENT && objects[i]->refs > 0 && objects[i]->name &&
                strcmp(objects[i]->name, name) == 0)
                e = objects[i];
    if (e) {
        existed = 1;
    } else {
        e = new_obj(KIND_EVENT);
        e->name = name ? strdup(name) : NULL;
        e->manual = manualReset;
        e->signaled = initialState;
    }
    intptr_t h = add_handle(e);
    pthread_mutex_unlock(&mu);
    errno = existed ? ERROR_ALREADY_EXISTS : 0;
    return h;
}

static int event_call(intptr_t h, int value)
{
    pthread_mutex_lock(&mu);
    obj *e = lookup(h, KIND_EVENT);
    if (e) {
        e->signaled = value;
        if (value) pthread_cond_broadcast(&cv);
    }
    pthread_mutex_unlock(&mu);
    if (!e) errno = ERROR_INVALID_HANDLE;
    return e != NULL;
}

int SetEvent(intptr_t h) { return event_call(h, 1); }
int ResetEvent(intptr_t h) { return event_call(h, 0); }

int CloseHandle(intptr_t h)
{
    pthread_mutex_lock(&mu);
    size_t i;
    for (i = 0; i < nhandles && handles[i].value != h; i++)
        ;
    if (i == nhandles) {
        pthread_mutex_unlock(&mu);
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    obj *o = handles[i].o;
    handles[i] = handles[--nhandles];
    o->refs--;
    if (o->kind == KIND_DEVICE && o->refs == 1) {
        o->pending = 0;
        shutdown(o->fd, SHUT_RDWR);
    }
    pthread_cond_broadcast(&cv);    /* a wait on the closed handle fails */
    pthread_mutex_unlock(&mu);
    return 1;
}

int CancelIo(intptr_t h)
{
    pthread_mutex_lock(&mu);
    obj *d = lookup(h, KIND_DEVICE);
    if (d) {
        d->pending = 0;
        d->ready = -1;
    }
    pthread_mutex_unlock(&mu);
    if (!d) errno = ERROR_INVALID_HANDLE;
    return d != NULL;
}

int WriteFile(intptr_t h, const void *buf, uint32_t n, uint32_t *written, OVERLAPPED *ov)
{
    pthread_mutex_lock(&mu);
    obj *d = lookup(h, KIND_DEVICE);
    int fd = d ? d->fd : -1, eof = d ? d->eof : 1;
    pthread_mutex_unlock(&mu);
    *written = 0;
    if (!d) { errno = ERROR_INVALID_HANDLE; return 0; }
    size_t done = 0;
    while (!eof && done < n) {
        ssize_t k = send(fd, (const char *)buf + done, n - done, MSG_NOSIGNAL);
        if (k <= 0) eof = 1; else done += (size_t)k;
    }
    if (eof) { errno = ERROR_DEVICE_NOT_CONNECTED; return 0; }
    *written = n;
    if (ov) { ov->Internal = 0; ov->InternalHigh = n; }
    return 1;
}

int ReadFile(intptr_t h, void *buf, uint32_t n, uint32_t *read, OVERLAPPED *ov)
{
    *read = 0;
    pthread_mutex_lock(&mu);
    obj *d = lookup(h, KIND_DEVICE);
    if (!d || (d->eof && d->len == 0)) {
        pthread_mutex_unlock(&mu);
        errno = d ? ERROR_DEVICE_NOT_CONNECTED : ERROR_INVALID_HANDLE;
        return 0;
    }
    d->pending = 1;
    d->rbuf = buf;
    d->rlen = n;
    d->rov = ov;
    d->revent = lookup(ov->hEvent, KIND_EVENT);
    d->ready = -1;
    ov->Internal = STATUS_PENDING;
    ov->InternalHigh = 0;
    if (d->revent) d->revent->signaled = 0;
    try_complete(d);
    pthread_mutex_unlock(&mu);
    errno = ERROR_IO_PENDING;
    return 0;
}

/* Waits until one (or all) of the objects is signalled; mu held. */
static uint32_t wait_objects(int n, const intptr_t *hs, int waitAll, int ms)
{
    struct timespec until;
    clock_gettime(CLOCK_REALTIME, &until);
    if (ms > 0) {
        until.tv_sec += ms / 1000;
        until.tv_nsec += (long)(ms % 1000) * 1000000L;
        if (until.tv_nsec >= 1000000000L) { until.tv_sec++; until.tv_nsec -= 1000000000L; }
    }
    for (;;) {
        int all = 1;
        for (int i = 0; i < n; i++) {
            obj *e = lookup(hs[i], KIND_EVENT);
            if (!e) { errno = ERROR_INVALID_HANDLE; return WAIT_FAILED; }
            if (e->signaled && !waitAll) {
                if (!e->manual) e->signaled = 0;
                return (uint32_t)i;
            }
            all = all && e->signaled;
        }
        if (waitAll && all) {
            for (int i = 0; i < n; i++) {
                obj *e = lookup(hs[i], KIND_EVENT);
                if (!e->manual) e->signaled = 0;
            }
            return 0;
        }
        if (ms == 0) return WAIT_TIMEOUT;
        if (ms < 0) pthread_cond_wait(&cv, &mu);
        else if (pthread_cond_timedwait(&cv, &mu, &until) == ETIMEDOUT) return WAIT_TIMEOUT;
    }
}

uint32_t WaitForMultipleObjects(int n, const intptr_t *hs, int waitAll, int ms)
{
    pthread_mutex_lock(&mu);
    uint32_t r = wait_objects(n, hs, waitAll, ms);
    pthread_mutex_unlock(&mu);
    if (r == WAIT_FAILED) errno = ERROR_INVALID_HANDLE;
    return r;
}

uint32_t WaitForSingleObject(intptr_t h, int ms)
{
    return WaitForMultipleObjects(1, &h, 0, ms);
}

int GetOverlappedResult(intptr_t h, OVERLAPPED *ov, uint32_t *n, int wait)
{
    *n = 0;
    pthread_mutex_lock(&mu);
    obj *d = lookup(h, KIND_DEVICE);
    if (!d) {
        pthread_mutex_unlock(&mu);
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    if (d->pending && d->rov == ov) {
        if (d->ready == -1) {
            if (!wait) {
                pthread_mutex_unlock(&mu);
                errno = ERROR_IO_INCOMPLETE;
                return 0;
            }
            if (d->revent)
                wait_objects(1, &ov->hEvent, 0, -1);
        }
        d->pending = 0;
        if (d->ready == -2) {
            pthread_mutex_unlock(&mu);
            errno = ERROR_DEVICE_NOT_CONNECTED;
            return 0;
        }
        if (d->ready >= 0) {
            memcpy(d->rbuf, d->data, (size_t)d->ready);
            memmove(d->data, d->data + d->consume, d->len - d->consume);
            d->len -= d->consume;
            ov->Internal = 0;
            ov->InternalHigh = (uintptr_t)d->ready;
            *n = (uint32_t)d->ready;
        }
        d->ready = -1;
        pthread_mutex_unlock(&mu);
        return 1;
    }
    pthread_mutex_unlock(&mu);
    if (ov->Internal == STATUS_PENDING) return 1;   /* dropped after an early wake: 0 bytes */
    if (ov->Internal != 0) { errno = ERROR_OPERATION_ABORTED; return 0; }
    *n = (uint32_t)ov->InternalHigh;
    return 1;
}

/* Mono looks for the A-suffixed names of calls that take ANSI strings too. */
intptr_t CreateFileA(const char *name, uint32_t access, uint32_t share, void *sa, uint32_t disposition,
                     uint32_t flags, intptr_t tmpl)
{
    return CreateFile(name, access, share, sa, disposition, flags, tmpl);
}

intptr_t CreateEventA(void *sa, int manualReset, int initialState, const char *name)
{
    return CreateEvent(sa, manualReset, initialState, name);
}
