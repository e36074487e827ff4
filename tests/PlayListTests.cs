using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VidGrab;
using Xunit;

public class PlayListTests
{
    static readonly string[] Clips = Enumerable.Range(0, 3).Select(i =>
    {
        string path = Path.Combine(Path.GetTempPath(), "playlist clip " + i + ".avi");
        File.WriteAllText(path, "clip");
        return path;
    }).ToArray();

    /// <summary>A shown form with a PlayListControl that records the clips as they start.</summary>
    sealed class Player : IDisposable
    {
        public readonly Form Form = new Form { ClientSize = new System.Drawing.Size(400, 300) };
        public readonly PlayListControl List = new PlayListControl();
        public readonly List<(int index, string name)> Playing = new List<(int, string)>();

        public Player()
        {
            List.SetBounds(10, 20, 200, 100);
            Form.Controls.Add(List);
            Form.Show();
            Application.DoEvents();
            List.OnNextClipPlaying += (s, e) => Playing.Add((e.NextClipIndex, e.NextClipFileName));
        }

        public bool Ended()
        {
            return Engine.WaitFor(() => Playing.Count > 0 && List.CurrentVideoGrabberPlaying() == null);
        }

        /// <summary>
        /// Closes mid-clip, when every clip thread waits, and lets calls already on their way to
        /// the UI thread arrive before the form goes.
        /// </summary>
        public void Dispose()
        {
            Engine.WaitFor(() => false, 100);
            List.Close();
            Engine.WaitFor(() => false, 300);
            Form.Dispose();
        }
    }

    class OpeningThread : VideoGrabberThread
    {
        public System.Drawing.Size SizeWhenOpened;

        public OpeningThread(Control parent, string file) : base(parent)
        {
            VideoGrabber.PlayerFileName = file;
            Thread.Start();
        }

        protected override void VideoGrabberThreadFunc()
        {
            VideoGrabber.OpenPlayer();
            SizeWhenOpened = VideoGrabber.Size;   // as the grabber goes on after opening
        }
    }

    [Fact]
    public void VideoGrabberThreadAttachesTheVideoWindowOnTheUIThreadAndFollowsTheParent()
    {
        using (Form form = new Form())
        using (var threadMode = new Engine.Spy(typeof(VideoGrabber), "_EnableThreadMode"))
        using (var parent = new Engine.Spy(typeof(VideoGrabber), "_SetParentWindow"))
        {
            form.Show();
            int ui = Thread.CurrentThread.ManagedThreadId;
            OpeningThread clip = new OpeningThread(form, Clips[0]);
            Assert.Equal(Engine.Handle(clip.VideoGrabber), (IntPtr)threadMode.Last[0]);

            Assert.True(Engine.WaitFor(() => parent.Count == 1));
            Assert.Equal(form.Handle, (IntPtr)parent.Last[1]);
            Assert.Equal(ui, parent.Threads.Last());
            Assert.Equal(form.Size, clip.VideoGrabber.Size);
            Assert.True(Engine.WaitFor(() => !clip.SizeWhenOpened.IsEmpty));
            Assert.Equal(form.Size, clip.SizeWhenOpened);   // attached before OpenPlayer went on

            form.ClientSize = new System.Drawing.Size(300, 200);
            Assert.Equal(form.Size, clip.VideoGrabber.Size);

            int parentsWhenStopped = 0;
            Thread stopping = new Thread(() => { clip.VideoGrabber.Stop(); parentsWhenStopped = parent.Count; });
            stopping.Start();
            Assert.True(Engine.WaitFor(() => !stopping.IsAlive));
            Assert.Equal(2, parentsWhenStopped);   // detached before Stop returned
            Assert.Equal(IntPtr.Zero, (IntPtr)parent.Last[1]);
            Assert.Equal(ui, parent.Threads.Last());
            clip.Dispose();
        }
    }

    [Fact]
    public void PlayPlaysEachClipOfTheListInOrderAndStopsAfterTheLast()
    {
        using (Player p = new Player())
        using (var opens = new Engine.Spy(typeof(VideoGrabber), "_OpenPlayer"))
        {
            List<string> configured = new List<string>();
            List<TGraphState> configuredStates = new List<TGraphState>();
            p.List.OnConfigureVideoGrabber += (s, e) =>
            {
                lock (configured) { configured.Add(e.NextClipFileName); configuredStates.Add(e.VideoGrabber.GraphState()); }
            };
            int openedWhenSecondStarted = 0;
            p.List.OnNextClipPlaying += (s, e) => { if (e.NextClipIndex == 1) openedWhenSecondStarted = opens.Count; };

            Assert.True(p.List.Play(Clips, false));
            Assert.False(p.List.Play(Clips, false));
            Assert.True(p.Ended());
            Assert.False(Engine.WaitFor(() => p.Playing.Count > 3, 500));
            Assert.Equal(Clips.Select((c, i) => (i, c)), p.Playing);
            Assert.Equal(Clips, configured);
            Assert.All(configuredStates, state => Assert.Equal(TGraphState.grs_NotInitialised, state));
            Assert.Equal(2, openedWhenSecondStarted);   // opened ahead, one clip at a time

            Assert.True(p.List.Play(Clips, false));     // an ended list plays again
            Assert.True(Engine.WaitFor(() => p.Playing.Count == 4));
        }
    }

    [Fact]
    public void PlayInALoopStartsOverAtTheFirstClip()
    {
        using (Player p = new Player())
        {
            Assert.True(p.List.Play(Clips.Take(2).ToArray(), true));
            Assert.True(Engine.WaitFor(() => p.Playing.Count >= 5));
            Assert.Equal(new[] { 0, 1, 0, 1, 0 }, p.Playing.Take(5).Select(c => c.index));
            Assert.NotNull(p.List.CurrentVideoGrabberPlaying());
        }
    }

    [Fact]
    public void PlayAsksTheHandlerForEachClipUntilItGivesNoName()
    {
        using (Player p = new Player())
        {
            int asked = 0;
            p.List.OnPrepareNextClip += (s, e) =>
            {
                asked++;
                e.NextClipFileName = asked <= 2 ? Clips[asked] : "";
                e.NextClipIndex = asked;
            };
            Assert.True(p.List.Play());
            Assert.True(p.Ended());
            Assert.Equal(new[] { (1, Clips[1]), (2, Clips[2]) }, p.Playing);
            Assert.Equal(3, asked);
        }
    }

    [Fact]
    public void EndOfPlaylistPlaysThatClipAndAsksNoMore()
    {
        using (Player p = new Player())
        {
            int asked = 0;
            p.List.OnPrepareNextClip += (s, e) =>
            {
                asked++;
                e.NextClipFileName = Clips[asked - 1];
                e.NextClipIndex = asked - 1;
                e.EndOfPlaylist = asked == 2;
            };
            Assert.True(p.List.Play());
            Assert.True(p.Ended());
            Assert.Equal(new[] { (0, Clips[0]), (1, Clips[1]) }, p.Playing);
            Assert.Equal(2, asked);
        }
    }

    [Fact]
    public void CurrentVideoGrabberPlayingIsThePlayingClip()
    {
        using (Player p = new Player())
        {
            p.List.Play(Clips, false);
            Assert.True(Engine.WaitFor(() => p.Playing.Count == 2));
            Assert.True(Engine.WaitFor(() =>
            {
                VideoGrabber vg = p.List.CurrentVideoGrabberPlaying();
                return vg != null && Equals(vg.Tag, 1) && vg.PlayerFileName == Clips[1] && vg.GraphState() == TGraphState.grs_Running;
            }));
        }
    }

    [Fact]
    public void CloseDisposesThePlayingAndTheWaitingClipAndStopsTheList()
    {
        using (Player p = new Player())
        using (var destroy = new Engine.Spy(typeof(VideoGrabber), "_DestroyVideoGrabber"))
        using (var opens = new Engine.Spy(typeof(VideoGrabber), "_OpenPlayer"))
        {
            p.List.Play(Clips, false);
            Assert.True(Engine.WaitFor(() => p.Playing.Count == 1 && opens.Count == 2));
            p.List.Close();
            Assert.Null(p.List.CurrentVideoGrabberPlaying());
            Assert.Equal(2, destroy.Count);
            Assert.False(Engine.WaitFor(() => p.Playing.Count > 1 || opens.Count > 2, 600));
            Assert.True(p.List.Play(Clips, false));   // nothing is current any more
            Assert.True(p.Ended());
        }
    }

    /// <summary>
    /// The first clip ends off the UI thread while that thread is busy, and Close comes before
    /// the end is handled: the preloaded clip, which Close has disposed, is never started.
    /// </summary>
    [Fact]
    public void CloseWhileAClipEndsStartsNoFurtherClip()
    {
        using (Player p = new Player())
        using (var opens = new Engine.Spy(typeof(VideoGrabber), "_OpenPlayer"))
        {
            p.List.Play(Clips, false);
            Assert.True(Engine.WaitFor(() => p.Playing.Count == 1 && opens.Count == 2));
            Engine.WaitFor(() => false, 50);
            Thread.Sleep(400);
            p.List.Close();
            Assert.False(Engine.WaitFor(() => p.Playing.Count > 1, 600));
            Assert.Null(p.List.CurrentVideoGrabberPlaying());
        }
    }

    [Fact]
    public void FullScreenMovesTheControlIntoABorderlessMaximisedFormAndBack()
    {
        using (Player p = new Player())
        {
            p.List.Dock = DockStyle.None;
            p.List.FullScreen(true);
            Form full = p.List.FindForm();
            Assert.NotSame(p.Form, full);
            Assert.Equal(FormBorderStyle.None, full.FormBorderStyle);
            Assert.True(full.Visible);       // maximised needs a window manager, which Xvfb has not
            Assert.Equal(DockStyle.Fill, p.List.Dock);

            p.List.FullScreen(false);
            Assert.Same(p.Form, p.List.Parent);
            Assert.True(full.IsDisposed);
            Assert.Equal(DockStyle.None, p.List.Dock);
            Assert.Equal(new System.Drawing.Rectangle(10, 20, 200, 100), p.List.Bounds);
        }
    }
}
