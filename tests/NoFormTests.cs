using System;
using System.Runtime.InteropServices;
using VidGrabNoForm;
using Xunit;
using NoFormGrabber = VidGrabNoForm.VideoGrabber;

public class NoFormTests
{
    [Fact]
    public void CreatingTheGrabberHandsTheEngineTheLicenceStringAndDisposeDestroysIt()
    {
        NoFormGrabber.Preinitialize();
        using (var license = new Engine.Spy(typeof(NoFormGrabber), "_SetLicenseString"))
        using (var destroy = new Engine.Spy(typeof(NoFormGrabber), "_DestroyVideoGrabber"))
        {
            NoFormGrabber vg = new NoFormGrabber();
            IntPtr handle = Engine.Handle(vg);
            Assert.NotEqual(IntPtr.Zero, handle);
            Assert.Equal(new object[] { handle, "NOFORM" }, license.Last);
            vg.Dispose();
            vg.Dispose();
            Assert.Single(destroy.Calls);
            Assert.Equal(handle, (IntPtr)destroy.Last[0]);
        }
    }

    [Fact]
    public void PreinitializeStartsTheEngineSyncManager()
    {
        NoFormGrabber.Preinitialize();
        using (var sync = new Engine.Spy(typeof(NoFormGrabber), "_InitSyncMgr"))
        {
            NoFormGrabber.Preinitialize();
            Assert.Equal(new object[] { IntPtr.Zero, System.Diagnostics.Debugger.IsAttached, false }, sync.Last);
        }
    }

    [Fact]
    public void DoubleBufferedGoesToTheEngineAndComesBack()
    {
        using (NoFormGrabber vg = new NoFormGrabber())
        {
            Assert.False(vg.DoubleBuffered);
            vg.DoubleBuffered = true;
            Assert.True(vg.DoubleBuffered);
            vg.DoubleBuffered = false;
            Assert.False(vg.DoubleBuffered);
        }
    }

    [Fact]
    public void AnEngineEventReachesTheSubscriberAndItsRefArgumentGoesBack()
    {
        using (NoFormGrabber vg = new NoFormGrabber())
        {
            IntPtr handle = Engine.Handle(vg);
            TOnMotionDetectedEventArgs seen = null;
            OnMotionDetectedEventHandler handler = (s, e) => { seen = e; e.captureFrame = true; };
            int others = 0;
            OnMotionDetectedEventHandler other = (s, e) => others++;
            IntPtr capture = Marshal.AllocHGlobal(4);
            Marshal.WriteInt32(capture, 0);
            try
            {
                vg.OnMotionDetected += handler;
                vg.OnMotionDetected += other;
                Assert.True(Engine.Raise(handle, "MotionDetected", new long[] { 5, 6, 0, 42, 2000, 7, (long)capture }, 0.5));
                Assert.Equal(handle, seen.sender);
                Assert.Equal(0.5, seen.globalMotionRatio);
                Assert.Equal(5, seen.maxMotionCellX);
                Assert.Equal(6, seen.maxMotionCellY);
                Assert.Equal(42u, seen.frameNumber);
                Assert.Equal(2000, seen.frameTime);
                Assert.Equal(7, seen.frameId);
                Assert.Equal(1, Marshal.ReadInt32(capture));

                vg.OnMotionDetected -= handler;   // the handler still attached goes on hearing the device
                Assert.True(Engine.Raise(handle, "MotionDetected", new long[] { 0, 0, 0, 0, 0, 0, (long)capture }));
                Assert.Equal(2, others);
                vg.OnMotionDetected -= other;
                Assert.False(Engine.Raise(handle, "MotionDetected", new long[] { 0, 0, 0, 0, 0, 0, (long)capture }));
            }
            finally
            {
                Marshal.FreeHGlobal(capture);
            }
        }
    }

    /// <summary>A callback that had no public event before: a string argument and a ref string.</summary>
    [Fact]
    public void AuthenticationNeededHandsTheCredentialsTheHandlerSetsBack()
    {
        using (NoFormGrabber vg = new NoFormGrabber())
        {
            TOnAuthenticationNeededEventArgs seen = null;
            vg.OnAuthenticationNeeded += (s, e) => { seen = e; e.username = "viewer"; e.password = "secret"; };
            IntPtr realm = Marshal.StringToHGlobalUni("cameras");
            IntPtr server = Marshal.StringToHGlobalUni("localhost");
            IntPtr user = Marshal.AllocHGlobal(IntPtr.Size), pass = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(user, Marshal.StringToHGlobalUni(""));
            Marshal.WriteIntPtr(pass, Marshal.StringToHGlobalUni(""));
            Assert.True(Engine.Raise(Engine.Handle(vg), "AuthenticationNeeded", new long[] { 0, (long)realm, (long)server, (long)user, (long)pass }));
            Assert.Equal("cameras", seen.realm);
            Assert.Equal("localhost", seen.server);
            Assert.Equal("viewer", Marshal.PtrToStringUni(Marshal.ReadIntPtr(user)));
            Assert.Equal("secret", Marshal.PtrToStringUni(Marshal.ReadIntPtr(pass)));
        }
    }

    [Fact]
    public void TheReconnectCallbacksOf003HavePublicEvents()
    {
        using (NoFormGrabber vg = new NoFormGrabber())
        {
            int reconnecting = 0, reconnected = 0;
            vg.OnDeviceReconnecting += (s, e) => reconnecting++;
            vg.OnDeviceReconnected += (s, e) => reconnected++;
            Assert.True(Engine.Raise(Engine.Handle(vg), "DeviceReconnecting", new long[0]));
            Assert.True(Engine.Raise(Engine.Handle(vg), "DeviceReconnected", new long[0]));
            Assert.Equal(1, reconnecting);
            Assert.Equal(1, reconnected);
        }
    }
}
