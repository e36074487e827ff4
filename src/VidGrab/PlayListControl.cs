/*
 * Plays a sequence of clips inside this control, each in its own VideoGrabber on a worker thread,
 * with one clip preloaded behind the one playing. Clips come from the list given to Play or, when
 * there is no list, from the OnPrepareNextClip callback. When a clip's player opens, it waits on
 * the shared end-of-stream event and then asks the UI thread to preload the next clip paused. When
 * a clip ends, the preloaded one is started and becomes current. Close stops both clips and
 * releases any waiter, and FullScreen moves the control into a borderless maximized form and back.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;

namespace VidGrab
{
    [ToolboxBitmap(typeof(PlayListControl), "vidgrab.bmp")]
    public class PlayListControl : UserControl
    {

        /// <summary>
        /// The clip now playing; null means nothing is playing, which both Play overloads check
        /// before starting.
        /// </summary>
        private VideoGrabberThreadObject m_vgCurrentClip = null;
        /// <summary>
        /// The clip preloaded paused behind the current one, or null; only one is held at a time.
        /// </summary>
        private VideoGrabberThreadObject m_vgNextClip = null;
        /// <summary>
        /// Gates preloading: it starts signaled so the first opened clip passes at once, and as an
        /// auto-reset event each pass consumes the signal, so the next opened clip waits until the
        /// current clip ends or Close sets it.
        /// </summary>
        private AutoResetEvent m_arWaitEndOfStream = new AutoResetEvent(true);
        /// <summary>
        /// Once set, PrepareNextClip returns null, which ends the chain of preloads.
        /// </summary>
        private bool m_EndOfPlayList = false;
        /// <summary>
        /// Read from grabber threads to skip notifications and preloading during or after Close.
        /// </summary>
        private bool m_Closing = false;

        private IList m_List;
        /// <summary>
        /// Index of the next list entry to play; PrepareNextClip advances it.
        /// </summary>
        private int m_ListIndex;
        private bool m_InfiniteLoop;

        private OnNextClipHandler m_OnPrepareNextClip;
        private OnNextClipHandler m_OnNextClipPlaying;
        private OnConfigureVideoGrabberHandler m_OnConfigureVideoGrabber;

        /// <summary>
        /// Full-screen host plus the parent and layout saved on entering full screen, restored on
        /// leaving it.
        /// </summary>
        private Form m_FullScreenForm;
        private System.Windows.Forms.Control m_ParentControl;
        private System.Windows.Forms.DockStyle m_OldDockStyle;
        private System.Drawing.Point m_OldLocation;
        private System.Drawing.Size m_OldSize;

        public PlayListControl()
        {
            InitializeComponent();
            this.BackColor = Color.Gray; 
        }

        /// <summary>
        /// Returns the grabber of the current clip, or null when none is playing.
        /// </summary>
        public VideoGrabber CurrentVideoGrabberPlaying()
        {
            if (m_vgCurrentClip != null)
                return m_vgCurrentClip.VideoGrabber;
            else
                return null;
        }

        /// <summary>
        /// Disposing the control closes the playlist so both clip grabbers are disposed with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                Close();
            }
            base.Dispose(disposing);
        }

        // next clip needs the filename to be specified
        public class TOnNextClipEventArgs : EventArgs
        {
            public bool EndOfPlaylist = false; // change filename to "" to stop
            public string NextClipFileName = "";
            public int NextClipIndex = -1;
        }

        /// <summary>
        /// Passed to OnConfigureVideoGrabber from each clip's worker thread before its player is
        /// opened, so handlers run off the UI thread.
        /// </summary>
        public class TOnConfigureVideoGrabberEventArgs : EventArgs
        {
            public VideoGrabber VideoGrabber;
            public string NextClipFileName;
        }

        public delegate void OnNextClipHandler(object sender, TOnNextClipEventArgs e);
        public delegate void OnConfigureVideoGrabberHandler(object sender, TOnConfigureVideoGrabberEventArgs e);

        /// <summary>
        /// Consulted only when no list is set; a handler fills in the file name and index, and
        /// setting EndOfPlaylist makes that clip the last.
        /// </summary>
        public event OnNextClipHandler OnPrepareNextClip
        {
            add
            {
                m_OnPrepareNextClip += value;
            }
            remove
            {
                m_OnPrepareNextClip -= value;
            }
        }
     
        /// <summary>
        /// Raised on the UI thread each time a clip's player enters the playing state, with that
        /// clip's file name and index.
        /// </summary>
        public event OnNextClipHandler OnNextClipPlaying
        {
            add
            {
                m_OnNextClipPlaying += value;
            }
            remove
            {
                m_OnNextClipPlaying -= value;
            }
        }

        public event OnConfigureVideoGrabberHandler OnConfigureVideoGrabber
        {
            add
            {
                m_OnConfigureVideoGrabber += value;
            }
            remove
            {
                m_OnConfigureVideoGrabber -= value;
            }
        }

        
        // internal helper class
        private class VideoGrabberThreadObject : VideoGrabberThread
        {
            /// <summary>
            /// One clip: owns its grabber and worker thread and reports back to the owning playlist
            /// through its events.
            /// </summary>
            private string m_ClipFileName = "";
            private int m_ClipIndex = -1;
            private bool m_AutoStartPlayer;
            private PlayListControl m_PlayList;

            /// <summary>
            /// The base constructor creates the grabber and the unstarted thread; the fields are
            /// set before Start because the thread function reads them at once. AutoStartPlayer is
            /// true only for the clip Play starts; preloaded clips open paused and are run by the
            /// end-of-stream handler.
            /// </summary>
            public VideoGrabberThreadObject(PlayListControl OwnerForm, string ClipFileName, int ClipIndex, bool AutoStartPlayer) : base(OwnerForm)
            {
                m_ClipFileName = ClipFileName;
                m_ClipIndex = ClipIndex;
                m_PlayList = OwnerForm;
                m_AutoStartPlayer = AutoStartPlayer;
                Thread.Priority = ThreadPriority.Normal;
                Thread.Start();
            }

            protected override void VideoGrabberThreadFunc()
            {
                VideoGrabber.PlayerFileName = m_ClipFileName;
                VideoGrabber.AutoStartPlayer = m_AutoStartPlayer;
                VideoGrabber.Display_Embedded = true;
                VideoGrabber.Display_FullScreen = false;
                // The clip index travels in Tag so the playing-state handler can report it back.
                VideoGrabber.Tag = m_ClipIndex;

                VideoGrabber.OnPlayerStateChanged += new OnPlayerStateChangedEventHandler(VideoGrabber_OnPlayerStateChanged);
                VideoGrabber.OnPlayerOpened += new EventHandler(VideoGrabber_OnPlayerOpened);
                VideoGrabber.OnPlayerEndOfStream += new EventHandler(VideoGrabber_OnPlayerEndOfStream);

                // Runs on this worker thread, not the UI thread.
                if (m_PlayList.m_OnConfigureVideoGrabber != null)
                {
                    TOnConfigureVideoGrabberEventArgs e = new TOnConfigureVideoGrabberEventArgs();
                    e.VideoGrabber = VideoGrabber;
                    e.NextClipFileName = m_ClipFileName;
                    m_PlayList.m_OnConfigureVideoGrabber(m_PlayList, e);
                }

                if (VideoGrabber == null)
                    return;

                // Opening happens only from the uninitialised graph state; the player-opened event
                // then drives the preload.
                if (VideoGrabber.GraphState() == TGraphState.grs_NotInitialised)
                {
                      VideoGrabber.OpenPlayer();
                }
            }

            /// <summary>
            /// Reacts only to a change into the playing state; Invoke runs the notification on the
            /// UI thread and blocks until its handlers return.
            /// </summary>
            private void VideoGrabber_OnPlayerStateChanged(object sender, TOnPlayerStateChangedEventArgs e)
            {
                if (e.newPlayerState == TPlayerState.ps_Playing)
                {
                    if (!m_PlayList.m_Closing)
                    {
                        if (m_PlayList.m_OnNextClipPlaying != null)
                        {
                            TOnNextClipEventArgs ev = new TOnNextClipEventArgs();
                            ev.NextClipFileName = VideoGrabber.PlayerFileName;
                            // Tag holds the index set in VideoGrabberThreadFunc; for
                            // callback-supplied clips it stays -1 unless the handler set
                            // NextClipIndex.
                            ev.NextClipIndex = Convert.ToInt32(VideoGrabber.Tag.ToString());
                            m_PlayList.Invoke(new MethodInvoker(() => m_PlayList.m_OnNextClipPlaying(m_PlayList, ev)));
                        }
                    }
                }
            }

            /// <summary>
            /// Trace for a three-entry list: clip 0 opens, the signaled event passes and resets,
            /// and clip 1 is preloaded; clip 1 opens and blocks here until clip 0's end of stream
            /// sets the event, then preloads clip 2. So at most one clip waits ahead of the one
            /// playing.
            /// </summary>
            private void VideoGrabber_OnPlayerOpened(object sender, EventArgs e)
            {
                m_PlayList.m_arWaitEndOfStream.WaitOne();     

                if (!m_PlayList.m_Closing)
                {
                    // PrepareNextClip reads the list and creates the next grabber on the UI
                    // thread; passing false keeps it paused until the end-of-stream handler runs
                    // it.
                    m_PlayList.Invoke(new MethodInvoker(() => m_PlayList.m_vgNextClip = m_PlayList.PrepareNextClip(false))); 
                }
            }

            /// <summary>
            /// Raised on the finishing clip's thread, and run on the UI thread, where Close also
            /// changes the clip fields, so the two never interleave. A clip that Close has already
            /// disposed is no longer current and is left alone. The preloaded clip is started and
            /// made current (or none is current after the last clip), then waiting clips are
            /// released, and only then is the finished clip disposed.
            /// </summary>
            private void VideoGrabber_OnPlayerEndOfStream(object sender, EventArgs e)
            {
                m_PlayList.Invoke(new MethodInvoker(() =>
                {
                    if (m_PlayList.m_vgCurrentClip != this)
                        return;

                    VideoGrabberThreadObject vg = m_PlayList.m_vgCurrentClip;

                    if (m_PlayList.m_vgNextClip != null)
                    {
                        m_PlayList.m_vgNextClip.VideoGrabber.RunPlayer(); 
                        m_PlayList.m_vgCurrentClip = m_PlayList.m_vgNextClip;
                        m_PlayList.m_vgNextClip = null;
                    }
                    else
                        m_PlayList.m_vgCurrentClip = null;

                    m_PlayList.m_arWaitEndOfStream.Set();
                    vg.Dispose();
                }));
            }


        }

        /// <summary>
        /// Returns a new clip whose thread is already started, or null when the playlist is over.
        /// List entries are taken in order via ToString; with InfiniteLoop, running past the end
        /// wraps: for three entries and index 3, index becomes 0, entry 0 is returned and index
        /// moves to 1. An empty list yields null even when looping. Without a list the
        /// OnPrepareNextClip handler decides, and with neither the result is null.
        /// </summary>
        private VideoGrabberThreadObject PrepareNextClip(bool StartImmediately)
        {
            TOnNextClipEventArgs e = new TOnNextClipEventArgs();

            // end of play list
            if (m_EndOfPlayList)
                return null;

            if ( m_List != null )
            {
                int index = m_ListIndex;
                if (index < m_List.Count)
                {
                    m_ListIndex++;
                    return new VideoGrabberThreadObject(this, m_List[index].ToString(), index, StartImmediately);
                }
                else
                    if (m_InfiniteLoop)
                    {
                        m_ListIndex = 0;
                        index = m_ListIndex;
                        if (index < m_List.Count)
                        {
                            m_ListIndex++;
                            return new VideoGrabberThreadObject(this, m_List[index].ToString(), index, StartImmediately);
                        }
                    }
            }
            else if (m_OnPrepareNextClip != null)
            {
                m_OnPrepareNextClip(this, e);
                if (e.NextClipFileName == "")
                    return null;

                // The clip named along with EndOfPlaylist still plays; only later calls return
                // null.
                if (e.EndOfPlaylist)
                    m_EndOfPlayList = true;
                return new VideoGrabberThreadObject(this, e.NextClipFileName, e.NextClipIndex, StartImmediately);
            }

            return null;
        }

        /// <summary>
        /// will attempt to play first clip
        /// </summary>
        public bool Play()
        {
            // Uses whatever source is set, so with no list it relies on OnPrepareNextClip. Returns
            // false if a clip is already current, and true even when no clip could be prepared.
            if (m_vgCurrentClip == null)
            {
                // Re-signals the event so the first clip's opened handler is not left waiting from
                // an earlier run.
                m_arWaitEndOfStream.Set();
                m_EndOfPlayList = false;
                m_Closing = false;

                m_vgCurrentClip = PrepareNextClip(true);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Starts the given list from its first entry; InfiniteLoop wraps back to entry 0 after the
        /// last. Returns false without changing anything if a clip is already current.
        /// </summary>
        public bool Play(IList List, bool InfiniteLoop)
        {
            if (m_vgCurrentClip == null)
            {
                m_arWaitEndOfStream.Set();
                m_List = List;
                m_ListIndex = 0;
                m_InfiniteLoop = InfiniteLoop;

                m_EndOfPlayList = false;
                m_Closing = false;

                m_vgCurrentClip = PrepareNextClip(true);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Sets the closing flags first so grabber threads reacting during disposal skip
        /// notifications and preloading, then disposes both clips and sets the event to release an
        /// opened handler still waiting, which sees m_Closing and prepares nothing. Dropping the
        /// list means a later parameterless Play falls back to OnPrepareNextClip.
        /// </summary>
        public void Close()
        {
            m_EndOfPlayList = true;
            m_Closing = true;
            m_List = null;

            if (m_vgCurrentClip != null)
            {
                m_vgCurrentClip.Dispose();
                m_vgCurrentClip = null;
            }
            if (m_vgNextClip != null)
            {
                m_vgNextClip.Dispose();
                m_vgNextClip = null;
            }

            m_arWaitEndOfStream.Set();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PlayListControl
            // 
            this.Name = "PlayListControl";
            this.Size = new System.Drawing.Size(424, 265);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Activating saves the parent, dock, size and location, then moves the control into a
        /// borderless maximized form docked to fill, which resizes it so each clip's Resize handler
        /// refits its grabber. Deactivating disposes that form and restores the saved values before
        /// re-adding the control to the saved parent, and does nothing when not in full screen.
        /// </summary>
        public void FullScreen(bool Activate)
        {
            if (Activate)
            {
                if ( m_FullScreenForm == null )
                    m_FullScreenForm = new Form();

                m_FullScreenForm.FormBorderStyle = FormBorderStyle.None;
                m_FullScreenForm.WindowState = FormWindowState.Maximized;
                m_FullScreenForm.ShowInTaskbar = false;

                m_ParentControl = this.Parent;
                m_ParentControl.Controls.Remove(this);

                m_OldDockStyle = this.Dock;
                m_OldSize = this.Size;
                m_OldLocation = this.Location;

                this.Dock = DockStyle.Fill;
                m_FullScreenForm.Controls.Add(this);

                m_FullScreenForm.Show();
            }
            else
            {
                if (m_FullScreenForm != null)
                {
                    m_FullScreenForm.Controls.Remove(this);
                    m_FullScreenForm.Dispose();
                    m_FullScreenForm = null;

                    // Dock is restored first so the saved location and size then apply as before.
                    this.Dock = m_OldDockStyle;
                    this.Location = m_OldLocation;
                    this.Size = m_OldSize;

                    m_ParentControl.Controls.Add(this);
                }
            }
        }
    }

}
