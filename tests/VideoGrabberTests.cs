/*
 * Tests for the VideoGrabber control that check how it talks to its native engine. Engine.Spy
 * records the calls the control makes into named engine entry points, and Engine.Raise fires
 * engine events at the object behind Engine.Handle. The tests cover the engine object's lifetime,
 * window embedding and sizing, event delivery (including ref arguments written back), clip
 * playback state, and resizing to an auto-sized display.
 */
using System;
using System.IO;
using System.Windows.Forms;
using VidGrab;
using Xunit;

public class VideoGrabberTests
{
    /// <summary>
    /// Hosts the control in a shown 400x300 form so it has a real window; the caller owns and
    /// disposes the returned form.
    /// </summary>
    static Form Shown(Control control)
    {
        Form form = new Form { ClientSize = new System.Drawing.Size(400, 300) };
        form.Controls.Add(control);
        form.Show();
        // Handles queued window messages so layout and sizing from Show have run before the test
        // reads the spies.
        Application.DoEvents();
        return form;
    }

    [Fact]
    public void CreatingTheControlMakesAnEngineObjectThatDisposeDestroys()
    {
        // Runs before the spies are attached, so any engine calls it makes are not among the
        // recorded calls.
        VideoGrabber.Preinitialize();
        using (var create = new Engine.Spy(typeof(VideoGrabber), "_CreateVideoGrabber"))
        using (var destroy = new Engine.Spy(typeof(VideoGrabber), "_DestroyVideoGrabber"))
        {
            VideoGrabber vg = new VideoGrabber();
            IntPtr handle = Engine.Handle(vg);
            Assert.NotEqual(IntPtr.Zero, handle);
            Assert.Single(create.Calls);
            vg.Dispose();
            // The handle passed to destroy is the one created with the control.
            Assert.Equal(handle, (IntPtr)destroy.Last[0]);
            // A second Dispose must not destroy again, so destroy.Calls stays at exactly one.
            vg.Dispose();
            Assert.Single(destroy.Calls);
        }
    }

    [Fact]
    public void TheVideoWindowIsEmbeddedInTheControlAndFollowsItsSize()
    {
        VideoGrabber.Preinitialize();
        using (var parent = new Engine.Spy(typeof(VideoGrabber), "_SetParentWindow"))
        using (var location = new Engine.Spy(typeof(VideoGrabber), "_SetLocation"))
        using (var version = new Engine.Spy(typeof(VideoGrabber), "_SetVersion"))
        {
            VideoGrabber vg = new VideoGrabber();
            using (Form form = Shown(vg))
            {
                // Argument 1 of the parent call is the window the video is embedded in, which must
                // be the control's own handle.
                Assert.Equal(vg.Handle, (IntPtr)parent.Last[1]);
                Assert.Equal("UserMode", version.Last[1]);
                vg.Size = new System.Drawing.Size(200, 100);
                // The location call carries the engine handle, then x, y, width and height; with
                // no border, a 200x100 control passes its full size.
                Assert.Equal(new object[] { Engine.Handle(vg), 0, 0, 200, 100 }, location.Last);
                vg.BorderStyle = BorderStyle.FixedSingle;
                // A FixedSingle border shrinks the client area, so the width passed follows
                // ClientRectangle and ends up below 200.
                Assert.Equal(vg.ClientRectangle.Width, location.Last[3]);
                Assert.True((int)location.Last[3] < 200);
            }
        }
    }

    [Fact]
    public void AnEngineEventReachesTheSubscriberAndItsRefArgumentGoesBack()
    {
        VideoGrabber vg = new VideoGrabber();
        IntPtr handle = Engine.Handle(vg);
        TOnMotionDetectedEventArgs seen = null;
        OnMotionDetectedEventHandler handler = (s, e) => { seen = e; e.captureFrame = true; };
        int others = 0;
        OnMotionDetectedEventHandler other = (s, e) => others++;
        IntPtr capture = System.Runtime.InteropServices.Marshal.AllocHGlobal(4);
        System.Runtime.InteropServices.Marshal.WriteInt32(capture, 0);
        try
        {
            vg.OnMotionDetected += handler;
            vg.OnMotionDetected += other;
            // The longs map by position: cell X 3, cell Y 4, an unchecked 0, frame number 17,
            // frame time 1000, frame id 9, then the address of the captureFrame int; 0.25 is the
            // global motion ratio. Raise returns true while someone is subscribed.
            Assert.True(Engine.Raise(handle, "MotionDetected", new long[] { 3, 4, 0, 17, 1000, 9, (long)capture }, 0.25));
            Assert.Equal(handle, seen.sender);
            Assert.Equal(0.25, seen.globalMotionRatio);
            Assert.Equal(3, seen.maxMotionCellX);
            Assert.Equal(4, seen.maxMotionCellY);
            Assert.Equal(17u, seen.frameNumber);
            Assert.Equal(1000, seen.frameTime);
            Assert.Equal(9, seen.frameId);
            // The int started at 0; reading 1 shows the handler's captureFrame = true was written
            // back through the pointer.
            Assert.Equal(1, System.Runtime.InteropServices.Marshal.ReadInt32(capture));

            vg.OnMotionDetected -= handler;   // the handler still attached goes on hearing the device
            Assert.True(Engine.Raise(handle, "MotionDetected", new long[] { 0, 0, 0, 0, 0, 0, (long)capture }));
            // The other handler heard both raises: once alongside the first handler and once on
            // its own.
            Assert.Equal(2, others);
            vg.OnMotionDetected -= other;
            // With no subscribers left, Raise reports the event as not delivered.
            Assert.False(Engine.Raise(handle, "MotionDetected", new long[] { 0, 0, 0, 0, 0, 0, (long)capture }));
        }
        finally
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(capture);
            vg.Dispose();
        }
    }

    [Fact]
    public void TheReconnectEventsOf003ReachTheirSubscribers()
    {
        VideoGrabber vg = new VideoGrabber();
        int reconnecting = 0, reconnected = 0;
        vg.OnDeviceReconnecting += (s, e) => reconnecting++;
        vg.OnDeviceReconnected += (s, e) => reconnected++;
        // These events carry no arguments, so empty arrays are passed.
        Assert.True(Engine.Raise(Engine.Handle(vg), "DeviceReconnecting", new long[0]));
        Assert.True(Engine.Raise(Engine.Handle(vg), "DeviceReconnected", new long[0]));
        Assert.Equal(1, reconnecting);
        Assert.Equal(1, reconnected);
        vg.Dispose();
    }

    /// <summary>
    /// Writes a small file under the temp folder; calling it again with the same name overwrites it
    /// and returns the same path.
    /// </summary>
    static string Clip(string name)
    {
        string path = Path.Combine(Path.GetTempPath(), name);
        File.WriteAllText(path, "clip");
        return path;
    }

    [Fact]
    public void ThePlayerOpensRunsAndEndsAClip()
    {
        VideoGrabber vg = new VideoGrabber();
        using (Form form = Shown(vg))
        {
            int opened = 0, ended = 0;
            TPlayerState state = TPlayerState.ps_Stopped;
            vg.OnPlayerOpened += (s, e) => opened++;
            vg.OnPlayerStateChanged += (s, e) => state = e.newPlayerState;
            vg.OnPlayerEndOfStream += (s, e) => ended++;

            vg.PlayerFileName = Clip("clip one.avi");
            Assert.Equal(Clip("clip one.avi"), vg.PlayerFileName);
            // Before OpenPlayer there is no graph; a successful open builds one in the stopped
            // state and fires OnPlayerOpened once.
            Assert.Equal(TGraphState.grs_NotInitialised, vg.GraphState());
            Assert.True(vg.OpenPlayer());
            Assert.Equal(1, opened);
            Assert.Equal(TGraphState.grs_Stopped, vg.GraphState());

            Assert.True(vg.RunPlayer());
            Assert.Equal(TPlayerState.ps_Playing, state);
            Assert.Equal(TGraphState.grs_Running, vg.GraphState());
            // WaitFor polls the condition until it holds or times out; reaching the end of the
            // clip returns the graph to stopped.
            Assert.True(Engine.WaitFor(() => ended == 1));
            Assert.Equal(TGraphState.grs_Stopped, vg.GraphState());

            vg.RunPlayer();
            vg.Stop();
            Assert.Equal(TGraphState.grs_Stopped, vg.GraphState());
            // Stopping before the clip ends means no second end-of-stream arrives within 600 ms.
            Assert.False(Engine.WaitFor(() => ended == 2, 600));

            state = TPlayerState.ps_Stopped;
            // With AutoStartPlayer set, OpenPlayer starts playback itself, so the state becomes
            // Playing and the clip ends without a RunPlayer call.
            vg.AutoStartPlayer = true;
            Assert.True(vg.OpenPlayer());
            Assert.Equal(TPlayerState.ps_Playing, state);
            Assert.True(Engine.WaitFor(() => ended == 2));
        }
    }

    [Fact]
    public void OpenPlayerFailsOnAMissingFile()
    {
        VideoGrabber vg = new VideoGrabber();
        int opened = 0;
        vg.OnPlayerOpened += (s, e) => opened++;
        vg.PlayerFileName = Path.Combine(Path.GetTempPath(), "no such clip.avi");
        // A missing file makes the open fail without firing OnPlayerOpened and leaves no graph.
        Assert.False(vg.OpenPlayer());
        Assert.Equal(0, opened);
        Assert.Equal(TGraphState.grs_NotInitialised, vg.GraphState());
        vg.Dispose();
    }

    [Fact]
    public void ResizeVideoSizesTheControlToTheEmbeddedDisplayThatAutoSizes()
    {
        VideoGrabber vg = new VideoGrabber();
        using (Form form = Shown(vg))
        {
            IntPtr handle = Engine.Handle(vg);
            vg.Size = new System.Drawing.Size(320, 240);
            // The two display sizes differ from each other and from the control, so the final size
            // shows which display the control took.
            vg.Display_Width = 123; vg.Display_Height = 77;
            vg.DualDisplay_Width = 64; vg.DualDisplay_Height = 48;
            OnResizeVideoEventHandler mine = (s, e) => { };
            vg.OnResizeVideo += mine;
            vg.OnResizeVideo -= mine;   // the control's own handler stays registered

            Engine.Raise(handle, "ResizeVideo", new long[] { 640, 480 });
            // Neither display is both embedded and auto-sized, so the 640x480 video size leaves
            // the control at 320x240.
            Assert.Equal(new System.Drawing.Size(320, 240), vg.Size);   // nothing embedded and auto-sized

            vg.DualDisplay_Embedded = true; vg.DualDisplay_AutoSize = true;
            Engine.Raise(handle, "ResizeVideo", new long[] { 640, 480 });
            // Only the dual display qualifies, so the control takes its 64x48 rather than the
            // video's size.
            Assert.Equal(new System.Drawing.Size(64, 48), vg.Size);

            vg.Display_Embedded = true; vg.Display_AutoSize = true;
            Engine.Raise(handle, "ResizeVideo", new long[] { 640, 480 });
            // Once both displays qualify, the main display's 123x77 wins.
            Assert.Equal(new System.Drawing.Size(123, 77), vg.Size);
        }
    }
}
