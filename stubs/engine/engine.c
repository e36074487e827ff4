/* Stand-in for the native video engine that VidGrab and VidGrabNoForm load (no capture device,
 * renderer or codec here). It exports the functions their InitLibrary binds, under the same names:
 * setters store and getters return; SetOnXxx keeps the callback (null unregisters); the player
 * "plays" a file that exists for a short fixed time on a thread of its own. StubRaise lets tests
 * and examples make the device raise a registered event with arguments they give. It grants
 * nothing for a licence string and checks none. */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <uchar.h>
#include <unistd.h>
#include "../utf16.h"

#define PLAY_MS 250

enum { GRS_NOTINITIALISED, GRS_STOPPED, GRS_RUNNING };       /* TGraphState */
enum { PS_STOPPED, PS_PLAYING };                             /* TPlayerState */
enum { TSP_STARTING_CANSETPARENT, TSP_STOP_UNSETPARENT };    /* TThreadSyncPoint */

#define EVENTS \
    X(AVIDurationUpdated) \
    X(AudioDeviceSelected) \
    X(AudioPeak) \
    X(AuthenticationNeeded) \
    X(BacktimedFramesCountReached) \
    X(BitmapsLoadingProgress) \
    X(Click) \
    X(ClientConnection) \
    X(ColorKeyChange) \
    X(CopyPreallocDataCompleted) \
    X(CopyPreallocDataProgress) \
    X(CopyPreallocDataStarted) \
    X(CreatePreallocFileCompleted) \
    X(CreatePreallocFileProgress) \
    X(CreatePreallocFileStarted) \
    X(DVCommandCompleted) \
    X(DVDiscontinuity) \
    X(DblClick) \
    X(DeviceArrivalOrRemoval) \
    X(DeviceLost) \
    X(DeviceReconnected) \
    X(DeviceReconnecting) \
    X(DirectNetworkStreamingHostUrl) \
    X(DiskFull) \
    X(DragDrop) \
    X(DragOver) \
    X(EnumerateWindows) \
    X(FilterSelected) \
    X(FirstFrameReceived) \
    X(FrameBitmap) \
    X(FrameCaptureCompleted) \
    X(FrameOverlayUsingDC) \
    X(FrameOverlayUsingDIB) \
    X(FrameProgress) \
    X(FrameProgress2) \
    X(GraphBuilt) \
    X(Inactive) \
    X(KeyPress) \
    X(LastCommandCompleted) \
    X(Log) \
    X(MotionDetected) \
    X(MotionNotDetected) \
    X(MouseDown) \
    X(MouseEnter) \
    X(MouseLeave) \
    X(MouseMove) \
    X(MouseUp) \
    X(MouseWheel) \
    X(NoVideoDevices) \
    X(PlayerBufferingData) \
    X(PlayerEndOfPlaylist) \
    X(PlayerEndOfStream) \
    X(PlayerOpened) \
    X(PlayerStateChanged) \
    X(PlayerUpdateTrackbarPosition) \
    X(PreviewStarted) \
    X(RawAudioSample) \
    X(RawVideoSample) \
    X(RecordingCompleted) \
    X(RecordingPaused) \
    X(RecordingReadyToStart) \
    X(RecordingStarted) \
    X(ReencodingCompleted) \
    X(ReencodingProgress) \
    X(ReencodingStarted) \
    X(Reinitializing) \
    X(ResizeVideo) \
    X(TVChannelScanCompleted) \
    X(TVChannelScanStarted) \
    X(TVChannelSelected) \
    X(TextOverlayScrollingCompleted) \
    X(ThirdPartyFilterConnected) \
    X(ThreadSync) \
    X(VideoCompressionSettings) \
    X(VideoDeviceSelected) \
    X(VideoFromBitmapsNextFrameNeeded)

#define X(name) EV_##name,
enum { EVENTS EV_COUNT };
#undef X
#define X(name) #name,
static const char *event_names[] = { EVENTS };
#undef X

typedef struct {
    void *callbacks[EV_COUNT];
    void *parent_window;
    int left, top, width, height;
    char16_t *version, *license, *player_file;
    int double_buffered, auto_start, thread_mode;
    int display_embedded, display_fullscreen, display_autosize, display_width, display_height;
    int dual_embedded, dual_autosize, dual_width, dual_height;
    int graph_state, player_state;
    int generation, busy, destroyed;
} Grabber;

typedef void (*Cb)(void *object, void *sender, ...);
typedef void (*RawCb)(void *object, void *sender, int64_t, int64_t, int64_t, int64_t, int64_t, int64_t,
                      int64_t, int64_t, int64_t, int64_t, int64_t, int64_t,
                      double, double, double, double, double, double, double, double);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static void *sync_window;
static int debugger_attached, design_time;

static Cb callback(Grabber *g, int ev)
{
    pthread_mutex_lock(&lock);
    Cb cb = g->destroyed ? NULL : (Cb)g->callbacks[ev];
    pthread_mutex_unlock(&lock);
    return cb;
}

static char16_t *dup16(const char16_t *s)
{
    size_t n = 0;
    while (s && s[n])
        n++;
    char16_t *d = malloc((n + 1) * sizeof(char16_t));
    if (n)
        memcpy(d, s, n * sizeof(char16_t));
    d[n] = 0;
    return d;
}

static void free_grabber(Grabber *g)
{
    free(g->version);
    free(g->license);
    free(g->player_file);
    free(g);
}

void *CreateVideoGrabber(void *sender)
{
    Grabber *g = calloc(1, sizeof(Grabber));
    g->player_file = dup16(u"");
    return g;
}

/* A player thread or a call that raises events holds the state; it is freed on the last release
 * after DestroyVideoGrabber, which may run inside such a call (a clip disposed from its own
 * end-of-stream handler). */
static void hold(Grabber *g)
{
    pthread_mutex_lock(&lock);
    g->busy++;
    pthread_mutex_unlock(&lock);
}

static void release(Grabber *g)
{
    pthread_mutex_lock(&lock);
    int free_now = --g->busy == 0 && g->destroyed;
    pthread_mutex_unlock(&lock);
    if (free_now)
        free_grabber(g);
}

void DestroyVideoGrabber(Grabber *g)
{
    pthread_mutex_lock(&lock);
    g->destroyed = 1;
    g->generation++;
    int free_now = g->busy == 0;
    pthread_mutex_unlock(&lock);
    if (free_now)
        free_grabber(g);
}

void InitSyncMgr(void *window, int debugger, int design)
{
    sync_window = window;
    debugger_attached = debugger;
    design_time = design;
}

#define X(name) void SetOn##name(Grabber *g, void *cb) { g->callbacks[EV_##name] = cb; }
EVENTS
#undef X

void SetLocation(Grabber *g, int left, int top, int width, int height)
{
    g->left = left; g->top = top; g->width = width; g->height = height;
}

void SetParentWindow(Grabber *g, void *window) { g->parent_window = window; }
void SetVersion(Grabber *g, const char16_t *v) { free(g->version); g->version = dup16(v); }
void SetLicenseString(Grabber *g, const char16_t *v) { free(g->license); g->license = dup16(v); }
void SetVideoDoubleBuffered(Grabber *g, int v) { g->double_buffered = v != 0; }
int GetVideoDoubleBuffered(Grabber *g) { return g->double_buffered; }
void SetPlayerFileName(Grabber *g, const char16_t *v) { free(g->player_file); g->player_file = dup16(v); }
const char16_t *GetPlayerFileName(Grabber *g) { return g->player_file; }
void EnableThreadMode(Grabber *g) { g->thread_mode = 1; }
int GraphState(Grabber *g) { return g->graph_state; }

#define PROPERTY(name, field, bool) \
    void Set##name(Grabber *g, int v) { g->field = bool ? v != 0 : v; } \
    int Get##name(Grabber *g) { return g->field; }
PROPERTY(AutoStartPlayer, auto_start, 1)
PROPERTY(Display_Embedded, display_embedded, 1)
PROPERTY(Display_FullScreen, display_fullscreen, 1)
PROPERTY(Display_AutoSize, display_autosize, 1)
PROPERTY(Display_Width, display_width, 0)
PROPERTY(Display_Height, display_height, 0)
PROPERTY(DualDisplay_Embedded, dual_embedded, 1)
PROPERTY(DualDisplay_AutoSize, dual_autosize, 1)
PROPERTY(DualDisplay_Width, dual_width, 0)
PROPERTY(DualDisplay_Height, dual_height, 0)

typedef struct { Grabber *g; int generation; } Playback;

static void *playback(void *arg)
{
    Playback *p = arg;
    Grabber *g = p->g;
    usleep(PLAY_MS * 1000);
    pthread_mutex_lock(&lock);
    int ended = !g->destroyed && g->generation == p->generation;
    if (ended) {
        g->graph_state = GRS_STOPPED;
        g->player_state = PS_STOPPED;
    }
    pthread_mutex_unlock(&lock);
    Cb cb = callback(g, EV_PlayerEndOfStream);
    if (ended && cb)
        cb(NULL, g);
    release(g);
    free(p);
    return NULL;
}

int RunPlayer(Grabber *g)
{
    pthread_mutex_lock(&lock);
    if (g->graph_state == GRS_NOTINITIALISED || g->destroyed) {
        pthread_mutex_unlock(&lock);
        return 0;
    }
    int old = g->player_state;
    g->graph_state = GRS_RUNNING;
    g->player_state = PS_PLAYING;
    Playback *p = malloc(sizeof(Playback));
    p->g = g;
    p->generation = ++g->generation;
    g->busy += 2;
    pthread_mutex_unlock(&lock);

    Cb cb = callback(g, EV_PlayerStateChanged);
    if (cb)
        cb(NULL, g, old, PS_PLAYING);
    release(g);
    pthread_t thread;
    pthread_create(&thread, NULL, playback, p);
    pthread_detach(thread);
    return 1;
}

int OpenPlayer(Grabber *g)
{
    char *path = path_from_utf16(g->player_file);
    int missing = !*path || access(path, F_OK) != 0;
    free(path);
    if (missing)
        return 0;
    hold(g);
    Cb cb;
    if (g->thread_mode && (cb = callback(g, EV_ThreadSync)))
        cb(NULL, g, TSP_STARTING_CANSETPARENT);
    pthread_mutex_lock(&lock);
    g->graph_state = GRS_STOPPED;
    g->player_state = PS_STOPPED;
    pthread_mutex_unlock(&lock);
    if ((cb = callback(g, EV_PlayerOpened)))
        cb(NULL, g);
    if (g->auto_start)
        RunPlayer(g);
    release(g);
    return 1;
}

void Stop(Grabber *g)
{
    pthread_mutex_lock(&lock);
    g->generation++;
    if (g->graph_state != GRS_NOTINITIALISED)
        g->graph_state = GRS_STOPPED;
    g->player_state = PS_STOPPED;
    g->busy++;
    pthread_mutex_unlock(&lock);
    Cb cb;
    if (g->thread_mode && (cb = callback(g, EV_ThreadSync)))
        cb(NULL, g, TSP_STOP_UNSETPARENT);
    release(g);
}

/* The device's part: raises the event named (e.g. "MotionDetected") with the integer-class
 * arguments (ints, pointers, bools, enums, string and ref pointers) and the floating ones given,
 * each in their order after Object and Sender. Returns 0 when nothing is registered. */
int StubRaise(Grabber *g, const char *name, const int64_t *ints, int int_count, const double *doubles, int double_count)
{
    int64_t i[12] = { 0 };
    double d[8] = { 0 };
    memcpy(i, ints, sizeof(int64_t) * (int_count < 12 ? int_count : 12));
    memcpy(d, doubles, sizeof(double) * (double_count < 8 ? double_count : 8));
    for (int ev = 0; ev < EV_COUNT; ev++) {
        if (strcmp(event_names[ev], name) == 0) {
            RawCb cb = (RawCb)callback(g, ev);
            if (!cb)
                return 0;
            hold(g);
            cb(NULL, g, i[0], i[1], i[2], i[3], i[4], i[5], i[6], i[7], i[8], i[9], i[10], i[11],
               d[0], d[1], d[2], d[3], d[4], d[5], d[6], d[7]);
            release(g);
            return 1;
        }
    }
    return 0;
}
