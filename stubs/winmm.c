/*
 * Stand-in for winmm.dll, the Windows sound device, built as libwinmm.so for NAudio's WaveOut
 * under Mono on Linux. It holds only the waveOut calls NAudio makes on Form1's paths. A device
 * plays each written buffer by waiting its duration in real time on a thread of its own, then
 * marks it done and reports WOM_DONE through the function callback. No sound is made; when
 * WINMM_DUMP names a path prefix, each opened device appends the bytes it plays to
 * <prefix><n>.raw, n counting opens from 0.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <time.h>

#define WOM_DONE 0x3BD
#define MMSYSERR_INVALHANDLE 5
#define WHDR_DONE 0x1
#define WHDR_PREPARED 0x2
#define WHDR_INQUEUE 0x10

typedef struct wavehdr
{
    char *lpData;
    uint32_t dwBufferLength;
    uint32_t dwBytesRecorded;
    uintptr_t dwUser;
    uint32_t dwFlags;
    uint32_t dwLoops;
    struct wavehdr *lpNext;
    uintptr_t reserved;
} WAVEHDR;

typedef void (*wave_callback)(void *hwo, uint32_t msg, uintptr_t inst, WAVEHDR *hdr, uintptr_t reserved);

typedef struct node
{
    WAVEHDR *hdr;
    struct node *next;
} node;

typedef struct device
{
    pthread_mutex_t lock;
    pthread_cond_t wake;
    node *head;
    node *tail;
    unsigned long generation;
    wave_callback callback;
    uintptr_t instance;
    uint32_t bytes_per_second;
    FILE *dump;
    int closed;
} device;

static int opened = 0;

/* Mono's embedding calls, found at run time so the library also loads outside Mono. */
static int runtime_shutting_down(void)
{
    int (*shutting)(void) = (int (*)(void))dlsym(RTLD_DEFAULT, "mono_runtime_is_shutting_down");
    return shutting != NULL && shutting();
}

static int background_thread(void *thread)
{
    return 0;
}

/*
 * Attaches the device thread to Mono as a background thread, so it does not hold the process at
 * exit, then leaves it in a GC safe region: it waits in native code, where Mono's cooperative
 * suspend could not stop it. NAudio's callback enters and leaves managed code by itself.
 */
static void attach_to_runtime(void **stackdata)
{
    void *(*root_domain)(void) = (void *(*)(void))dlsym(RTLD_DEFAULT, "mono_get_root_domain");
    void *(*attach)(void *) = (void *(*)(void *))dlsym(RTLD_DEFAULT, "mono_thread_attach");
    void *(*current)(void) = (void *(*)(void))dlsym(RTLD_DEFAULT, "mono_thread_current");
    void (*manage)(void *, int (*)(void *)) = (void (*)(void *, int (*)(void *)))dlsym(RTLD_DEFAULT, "mono_thread_set_manage_callback");
    void *(*enter_safe)(void **) = (void *(*)(void **))dlsym(RTLD_DEFAULT, "mono_threads_enter_gc_safe_region_unbalanced");
    if (root_domain == NULL || attach == NULL || current == NULL || manage == NULL || enter_safe == NULL)
    {
        return;
    }
    attach(root_domain());
    manage(current(), background_thread);
    enter_safe(stackdata);
}

static void report_done(device *dev, WAVEHDR *hdr)
{
    hdr->dwFlags = (hdr->dwFlags | WHDR_DONE) & ~WHDR_INQUEUE;
    if (!runtime_shutting_down())
    {
        dev->callback(dev, WOM_DONE, dev->instance, hdr, 0);
    }
}

static void add_nanoseconds(struct timespec *t, long long ns)
{
    ns += t->tv_nsec;
    t->tv_sec += ns / 1000000000LL;
    t->tv_nsec = ns % 1000000000LL;
}

static void *play(void *arg)
{
    device *dev = (device *)arg;
    struct timespec due;
    int behind = 1;
    int attached = 0;
    void *stackdata = NULL;
    pthread_mutex_lock(&dev->lock);
    /* A thread that has called back into Mono ends once the runtime shuts down, which waits for it. */
    while (!dev->closed && !(attached && runtime_shutting_down()))
    {
        if (dev->head == NULL)
        {
            behind = 1;
            if (attached)
            {
                clock_gettime(CLOCK_REALTIME, &due);
                add_nanoseconds(&due, 100000000LL);
                pthread_cond_timedwait(&dev->wake, &dev->lock, &due);
            }
            else
            {
                pthread_cond_wait(&dev->wake, &dev->lock);
            }
            continue;
        }
        if (behind)
        {
            clock_gettime(CLOCK_REALTIME, &due);
            behind = 0;
        }
        WAVEHDR *hdr = dev->head->hdr;
        unsigned long generation = dev->generation;
        add_nanoseconds(&due, (long long)hdr->dwBufferLength * 1000000000LL / dev->bytes_per_second);
        while (!dev->closed && generation == dev->generation)
        {
            if (pthread_cond_timedwait(&dev->wake, &dev->lock, &due) != 0)
            {
                break;
            }
        }
        if (dev->closed || generation != dev->generation)
        {
            /* Reset took the buffer: it was reported there. */
            behind = 1;
            continue;
        }
        node *played = dev->head;
        dev->head = played->next;
        if (dev->head == NULL)
        {
            dev->tail = NULL;
        }
        free(played);
        if (dev->dump != NULL)
        {
            fwrite(hdr->lpData, 1, hdr->dwBufferLength, dev->dump);
            fflush(dev->dump);
        }
        pthread_mutex_unlock(&dev->lock);
        if (!attached)
        {
            attach_to_runtime(&stackdata);
            attached = 1;
        }
        report_done(dev, hdr);
        pthread_mutex_lock(&dev->lock);
    }
    pthread_mutex_unlock(&dev->lock);
    return NULL;
}

uint32_t waveOutOpen(void **phwo, uintptr_t deviceId, const uint8_t *format, uintptr_t callback, uintptr_t instance, uint32_t flags)
{
    device *dev = (device *)calloc(1, sizeof(device));
    pthread_t thread;
    pthread_mutex_init(&dev->lock, NULL);
    pthread_cond_init(&dev->wake, NULL);
    dev->callback = (wave_callback)callback;
    dev->instance = instance;
    /* WAVEFORMATEX: nAvgBytesPerSec is the u32 at offset 8. */
    dev->bytes_per_second = *(const uint32_t *)(format + 8);
    const char *prefix = getenv("WINMM_DUMP");
    if (prefix != NULL && prefix[0] != '\0')
    {
        char path[4096];
        snprintf(path, sizeof(path), "%s%d.raw", prefix, __sync_fetch_and_add(&opened, 1));
        dev->dump = fopen(path, "ab");
    }
    pthread_create(&thread, NULL, play, dev);
    pthread_detach(thread);
    *phwo = dev;
    return 0;
}

uint32_t waveOutPrepareHeader(void *hwo, WAVEHDR *hdr, uint32_t size)
{
    hdr->dwFlags |= WHDR_PREPARED;
    return 0;
}

uint32_t waveOutUnprepareHeader(void *hwo, WAVEHDR *hdr, uint32_t size)
{
    hdr->dwFlags &= ~WHDR_PREPARED;
    return 0;
}

uint32_t waveOutWrite(void *hwo, WAVEHDR *hdr, uint32_t size)
{
    device *dev = (device *)hwo;
    node *queued = (node *)calloc(1, sizeof(node));
    queued->hdr = hdr;
    hdr->dwFlags = (hdr->dwFlags | WHDR_INQUEUE) & ~WHDR_DONE;
    pthread_mutex_lock(&dev->lock);
    if (dev->tail == NULL)
    {
        dev->head = queued;
    }
    else
    {
        dev->tail->next = queued;
    }
    dev->tail = queued;
    pthread_cond_signal(&dev->wake);
    pthread_mutex_unlock(&dev->lock);
    return 0;
}

/* Takes every queued buffer, then reports them done on the caller's thread, without waiting for the device thread. */
uint32_t waveOutReset(void *hwo)
{
    device *dev = (device *)hwo;
    pthread_mutex_lock(&dev->lock);
    node *taken = dev->head;
    dev->head = NULL;
    dev->tail = NULL;
    dev->generation++;
    pthread_cond_signal(&dev->wake);
    pthread_mutex_unlock(&dev->lock);
    while (taken != NULL)
    {
        node *next = taken->next;
        report_done(dev, taken->hdr);
        free(taken);
        taken = next;
    }
    return 0;
}

uint32_t waveOutClose(void *hwo)
{
    device *dev = (device *)hwo;
    if (dev == NULL)
    {
        /* A WaveOut that was never opened closes a null handle when it is disposed. */
        return MMSYSERR_INVALHANDLE;
    }
    pthread_mutex_lock(&dev->lock);
    dev->closed = 1;
    if (dev->dump != NULL)
    {
        fclose(dev->dump);
        dev->dump = NULL;
    }
    pthread_cond_signal(&dev->wake);
    pthread_mutex_unlock(&dev->lock);
    return 0;
}
