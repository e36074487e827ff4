/*
 * Wraps one VideoGrabber switched to thread mode together with a worker thread that a derived
 * class starts, supplying its body by overriding VideoGrabberThreadFunc. The grabber's sync events
 * attach its video window to the parent control when starting and detach it when stopping, both on
 * the UI thread. While alive, the grabber is kept sized to the parent through the parent's Resize
 * event, and Dispose unhooks that and disposes the grabber.
 */
using System;
using System.Threading;

namespace VidGrab
{
    public class VideoGrabberThread : IDisposable
    {
        private System.Windows.Forms.Control m_ParentControl;
        private Thread m_VideoGrabberThread;

        /// <summary>
        /// Null after Dispose.
        /// </summary>
        public VideoGrabber VideoGrabber;

        protected System.Windows.Forms.Control ParentControl 
        {
                get
            {
                return m_ParentControl;
            }
        }

        protected Thread Thread
        {
            get
            {
                return m_VideoGrabberThread;
            }
        }

        public VideoGrabberThread(System.Windows.Forms.Control ParentControl)
        {
            m_ParentControl = ParentControl;
            // Keeps the grabber filling the parent; unhooked in Dispose so the parent stops
            // calling into this object.
            m_ParentControl.Resize += new EventHandler(ParentControl_Resize);

            VideoGrabber = new VideoGrabber();
            VideoGrabber.EnableThreadMode();
            VideoGrabber.OnThreadSync += new OnThreadSyncEventHandler(VideoGrabberSyncHandler);

            // Created but not started; the derived class starts it after setting its own fields.
            m_VideoGrabberThread = new Thread(new ThreadStart(this.VideoGrabberThreadFunc));
        }

        void ParentControl_Resize(object sender, EventArgs e)
        {
            VideoGrabber.SetBounds(0, 0, m_ParentControl.Width, m_ParentControl.Height);    
        }

        public void Dispose()
        {
            // A new delegate removes the earlier one because delegates compare equal by target and
            // method.
            this.m_ParentControl.Resize -= new EventHandler(ParentControl_Resize);

            if (VideoGrabber != null)
            {
                VideoGrabber.Dispose();
                VideoGrabber = null;
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The default body only shows a message; derived classes override it to configure and open
        /// the grabber.
        /// </summary>
        virtual protected void VideoGrabberThreadFunc()
        {
            System.Windows.Forms.MessageBox.Show("the default VideoGrabberThreadFunc does nothing, implement an overridden VideoGrabberThreadFunc.\nSample code can be found in the AsynchronousStartFromThread demo project");
        }

        private void SetVideoGrabberParent(VideoGrabber VideoGrabber)
        {
            // Sync points can be raised off the UI thread, but window handles must be used on the
            // thread that owns m_ParentControl. Invoke runs the call there and holds the grabber's
            // thread until it is done, so the grabber goes on only once its window is attached.
            if (m_ParentControl.InvokeRequired)
                m_ParentControl.Invoke((Action<VideoGrabber>)this.SetVideoGrabberParent, VideoGrabber);
            else
            {
                VideoGrabber.SetBounds(0, 0, m_ParentControl.Width, m_ParentControl.Height);
                VideoGrabber.SetParentWindow(m_ParentControl.Handle);
            }
        }

        private void UnsetVideoGrabberParent(VideoGrabber VideoGrabber)
        {
            // Likewise detached before the grabber goes on stopping or is disposed.
            if (m_ParentControl.InvokeRequired)
                m_ParentControl.Invoke((Action<VideoGrabber>)this.UnsetVideoGrabberParent, VideoGrabber);
            else
                VideoGrabber.SetParentWindow(IntPtr.Zero);
        }

        /// <summary>
        /// Sync points other than these two are ignored.
        /// </summary>
        private void VideoGrabberSyncHandler(object sender, TOnThreadSyncEventArgs e)
        {
            switch (e.threadSyncPoint)
            {
                case TThreadSyncPoint.tsp_Starting_CanSetParent:
                    SetVideoGrabberParent(VideoGrabber);
                    break;

                case TThreadSyncPoint.tsp_Stop_UnSetParent:
                    UnsetVideoGrabberParent(VideoGrabber);
                    break;
            }
        }
    }
}
