using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace VidGrab
{
    [ToolboxBitmap(typeof(VideoGrabber),"vidgrab.bmp")]
    public partial class VideoGrabber : System.Windows.Forms.UserControl, IDisposable
    {
        
        /// <summary>
        /// These private events hold the managed subscribers. Each public event below adds its
        /// handlers to the private event whose name has a trailing underscore, such as
        /// OnAudioDeviceSelected_ behind OnAudioDeviceSelected.
        /// </summary>
        private event System.EventHandler OnDeviceReconnecting_;

        private event OnDirectNetworkStreamingHostUrlEventHandler OnDirectNetworkStreamingHostUrl_;

        private event System.EventHandler OnDiskFull_;

        private event OnDragDropEventHandler OnDragDrop_;
        
        private event OnDragOverEventHandler OnDragOver_;

        private event OnDVCommandCompletedEventHandler OnDVCommandCompleted_;

        private event OnDVDiscontinuityEventHandler OnDVDiscontinuity_;

        private event OnEnumerateWindowsEventHandler OnEnumerateWindows_;

        private event OnFilterSelectedEventHandler OnFilterSelected_;

        private event System.EventHandler OnFirstFrameReceived_;

        private event OnFrameBitmapEventHandler OnFrameBitmap_;

        private event OnFrameCaptureCompletedEventHandler OnFrameCaptureCompleted_;

        private event OnFrameOverlayUsingDCEventHandler OnFrameOverlayUsingDC_;

        private event OnFrameOverlayUsingDIBEventHandler OnFrameOverlayUsingDIB_;

        private event OnFrameProgressEventHandler OnFrameProgress_;

        private event OnFrameProgress2EventHandler OnFrameProgress2_;

        private event System.EventHandler OnGraphBuilt_;

        private event System.EventHandler OnInactive_;

        private event OnKeyPressEventHandler OnKeyPress_;

        private event System.EventHandler OnLastCommandCompleted_;

        private event OnLogEventHandler OnLog_;

        private event OnMotionDetectedEventHandler OnMotionDetected_;

        private event OnMotionNotDetectedEventHandler OnMotionNotDetected_;

        private event OnMouseDownEventHandler OnMouseDown_;

        private event OnMouseEnterEventHandler OnMouseEnter_;

        private event OnMouseLeaveEventHandler OnMouseLeave_;

        private event OnMouseMoveEventHandler OnMouseMove_;

        private event OnMouseUpEventHandler OnMouseUp_;

        private event OnMouseWheelEventHandler OnMouseWheel_;

        private event System.EventHandler OnNoVideoDevices_;

        private event OnPlayerBufferingDataEventHandler OnPlayerBufferingData_;

        private event System.EventHandler OnPlayerEndOfPlaylist_;

        private event System.EventHandler OnPlayerEndOfStream_;

        private event System.EventHandler OnPlayerOpened_;

        private event OnPlayerStateChangedEventHandler OnPlayerStateChanged_;

        private event OnPlayerUpdateTrackbarPositionEventHandler OnPlayerUpdateTrackbarPosition_;

        private event System.EventHandler OnPreviewStarted_;

        private event OnRawAudioSampleEventHandler OnRawAudioSample_;

        private event OnRawVideoSampleEventHandler OnRawVideoSample_;

        private event OnRecordingCompletedEventHandler OnRecordingCompleted_;

        private event System.EventHandler OnRecordingPaused_;

        private event System.EventHandler OnRecordingReadyToStart_;

        private event OnRecordingStartedEventHandler OnRecordingStarted_;

        private event OnReencodingCompletedEventHandler OnReencodingCompleted_;

        private event OnReencodingProgressEventHandler OnReencodingProgress_;

        private event OnReencodingStartedEventHandler OnReencodingStarted_;

        private event System.EventHandler OnReinitializing_;

        private event OnResizeVideoEventHandler OnResizeVideo_;

        private event OnTextOverlayScrollingCompletedEventHandler OnTextOverlayScrollingCompleted_;

        private event OnThirdPartyFilterConnectedEventHandler OnThirdPartyFilterConnected_;

        private event OnThreadSyncEventHandler OnThreadSync_;

        private event System.EventHandler OnTVChannelScanCompleted_;

        private event OnTVChannelScanStartedEventHandler OnTVChannelScanStarted_;

        private event OnTVChannelSelectedEventHandler OnTVChannelSelected_;

        private event OnVideoCompressionSettingsEventHandler OnVideoCompressionSettings_;

        private event System.EventHandler OnVideoDeviceSelected_;

        private event OnVideoFromBitmapsNextFrameNeededEventHandler OnVideoFromBitmapsNextFrameNeeded_;

        /// <summary>
        /// Every public event here follows the same pattern. It keeps the managed handler in its
        /// private event, builds one callback delegate on first use, and hands that delegate to the
        /// native engine for m_VideoGrabber.
        /// </summary>
        public event System.EventHandler OnAudioDeviceSelected
        {
            add
            {
                OnAudioDeviceSelected_ += value;
                // The delegate is created once and kept in a field, so the engine is always given
                // the same instance. The field keeps that delegate reachable for the garbage
                // collector while native code may still call it.
                if (m_OnAudioDeviceSelectedCb == null)
                {
                    m_OnAudioDeviceSelectedCb = new TOnAudioDeviceSelectedCb(OnAudioDeviceSelectedCb);
                }

                // Registration runs on every add, not just the first. A second subscriber
                // therefore passes the same cached delegate to the engine again.
                _SetOnAudioDeviceSelected(m_VideoGrabber, m_OnAudioDeviceSelectedCb);
            }
            remove
            {
                // On remove, the engine registration is set to null before the handler leaves the
                // private event. The cached delegate field is left as it is, so a later add reuses
                // it.
                _SetOnAudioDeviceSelected(m_VideoGrabber, null);
                OnAudioDeviceSelected_ -= value;
            }
        }

        /// <summary>
        /// This event uses the same add and remove pattern as OnAudioDeviceSelected, with its own
        /// private event, cached delegate and engine setter.
        /// </summary>
        public event OnAudioPeakEventHandler OnAudioPeak
        {
            add
            {
                OnAudioPeak_ += value;
                if (m_OnAudioPeakCb == null)
                {
                    m_OnAudioPeakCb = new TOnAudioPeakCb(OnAudioPeakCb);
                }

                _SetOnAudioPeak(m_VideoGrabber, m_OnAudioPeakCb);
            }
            remove
            {
                _SetOnAudioPeak(m_VideoGrabber, null);
                OnAudioPeak_ -= value;
            }
        }

        public event OnAuthenticationNeededEventHandler OnAuthenticationNeeded
        {
            add
            {
                OnAuthenticationNeeded_ += value;
                if (m_OnAuthenticationNeededCb == null)
                {
                    m_OnAuthenticationNeededCb = new TOnAuthenticationNeededCb(OnAuthenticationNeededCb);
                }

                _SetOnAuthenticationNeeded(m_VideoGrabber, m_OnAuthenticationNeededCb);
            }
            remove
            {
                _SetOnAuthenticationNeeded(m_VideoGrabber, null);
                OnAuthenticationNeeded_ -= value;
            }
        }

        public event OnAVIDurationUpdatedEventHandler OnAVIDurationUpdated
        {
            add
            {
                OnAVIDurationUpdated_ += value;
                if (m_OnAVIDurationUpdatedCb == null)
                {
                    m_OnAVIDurationUpdatedCb = new TOnAVIDurationUpdatedCb(OnAVIDurationUpdatedCb);
                }

                _SetOnAVIDurationUpdated(m_VideoGrabber, m_OnAVIDurationUpdatedCb);
            }
            remove
            {
                _SetOnAVIDurationUpdated(m_VideoGrabber, null);
                OnAVIDurationUpdated_ -= value;
            }
        }

        /// <summary>
        /// This event uses the plain EventHandler signature, like OnAudioDeviceSelected, so its
        /// subscribers receive no event-specific data.
        /// </summary>
        public event EventHandler OnBacktimedFramesCountReached
        {
            add
            {
                OnBacktimedFramesCountReached_ += value;
                if (m_OnBacktimedFramesCountReachedCb == null)
                {
                    m_OnBacktimedFramesCountReachedCb = new TOnBacktimedFramesCountReachedCb(OnBacktimedFramesCountReachedCb);
                }

                _SetOnBacktimedFramesCountReached(m_VideoGrabber, m_OnBacktimedFramesCountReachedCb);
            }
            remove
            {
                _SetOnBacktimedFramesCountReached(m_VideoGrabber, null);
                OnBacktimedFramesCountReached_ -= value;
            }
        }

        public event OnBitmapsLoadingProgressEventHandler OnBitmapsLoadingProgress
        {
            add
            {
                OnBitmapsLoadingProgress_ += value;
                if (m_OnBitmapsLoadingProgressCb == null)
                {
                    m_OnBitmapsLoadingProgressCb = new TOnBitmapsLoadingProgressCb(OnBitmapsLoadingProgressCb);
                }

                _SetOnBitmapsLoadingProgress(m_VideoGrabber, m_OnBitmapsLoadingProgressCb);
            }
            remove
            {
                _SetOnBitmapsLoadingProgress(m_VideoGrabber, null);
                OnBitmapsLoadingProgress_ -= value;
            }
        }

        /// <summary>
        /// This event is separate from the Click event the control inherits. Because an event hides
        /// every inherited member with the same name, it also hides the protected OnClick method
        /// from Control. Code in this class or a subclass reaches that method only through
        /// base.OnClick.
        /// </summary>
        public event EventHandler OnClick
        {
            add
            {
                OnClick_ += value;
                if (m_OnClickCb == null)
                {
                    m_OnClickCb = new TOnClickCb(OnClickCb);
                }

                _SetOnClick(m_VideoGrabber, m_OnClickCb);
            }
            remove
            {
                _SetOnClick(m_VideoGrabber, null);
                OnClick_ -= value;
            }
        }

        public event OnClientConnectionEventHandler OnClientConnection
        {
            add
            {
                OnClientConnection_ += value;
                if (m_OnClientConnectionCb == null)
                {
                    m_OnClientConnectionCb = new TOnClientConnectionCb(OnClientConnectionCb);
                }

                _SetOnClientConnection(m_VideoGrabber, m_OnClientConnectionCb);
            }
            remove
            {
                _SetOnClientConnection(m_VideoGrabber, null);
                OnClientConnection_ -= value;
            }
        }

        public event OnColorKeyChangeEventHandler OnColorKeyChange
        {
            add
            {
                OnColorKeyChange_ += value;
                if (m_OnColorKeyChangeCb == null)
                {
                    m_OnColorKeyChangeCb = new TOnColorKeyChangeCb(OnColorKeyChangeCb);
                }

                _SetOnColorKeyChange(m_VideoGrabber, m_OnColorKeyChangeCb);
            }
            remove
            {
                _SetOnColorKeyChange(m_VideoGrabber, null);
                OnColorKeyChange_ -= value;
            }
        }

        /// <summary>
        /// The copy and create events for preallocated files come in completed, progress and
        /// started forms. Each form has its own delegate field and engine setter, so subscribing to
        /// one does not register the others with the engine.
        /// </summary>
        public event OnCopyPreallocDataCompletedEventHandler OnCopyPreallocDataCompleted
        {
            add
            {
                OnCopyPreallocDataCompleted_ += value;
                if (m_OnCopyPreallocDataCompletedCb == null)
                {
                    m_OnCopyPreallocDataCompletedCb = new TOnCopyPreallocDataCompletedCb(OnCopyPreallocDataCompletedCb);
                }

                _SetOnCopyPreallocDataCompleted(m_VideoGrabber, m_OnCopyPreallocDataCompletedCb);
            }
            remove
            {
                _SetOnCopyPreallocDataCompleted(m_VideoGrabber, null);
                OnCopyPreallocDataCompleted_ -= value;
            }
        }

        public event OnCopyPreallocDataProgressEventHandler OnCopyPreallocDataProgress
        {
            add
            {
                OnCopyPreallocDataProgress_ += value;
                if (m_OnCopyPreallocDataProgressCb == null)
                {
                    m_OnCopyPreallocDataProgressCb = new TOnCopyPreallocDataProgressCb(OnCopyPreallocDataProgressCb);
                }

                _SetOnCopyPreallocDataProgress(m_VideoGrabber, m_OnCopyPreallocDataProgressCb);
            }
            remove
            {
                _SetOnCopyPreallocDataProgress(m_VideoGrabber, null);
                OnCopyPreallocDataProgress_ -= value;
            }
        }

        public event OnCopyPreallocDataStartedEventHandler OnCopyPreallocDataStarted
        {
            add
            {
                OnCopyPreallocDataStarted_ += value;
                if (m_OnCopyPreallocDataStartedCb == null)
                {
                    m_OnCopyPreallocDataStartedCb = new TOnCopyPreallocDataStartedCb(OnCopyPreallocDataStartedCb);
                }

                _SetOnCopyPreallocDataStarted(m_VideoGrabber, m_OnCopyPreallocDataStartedCb);
            }
            remove
            {
                _SetOnCopyPreallocDataStarted(m_VideoGrabber, null);
                OnCopyPreallocDataStarted_ -= value;
            }
        }

        /// <summary>
        /// Like the copy events above, the create-file events register separately. A handler on
        /// OnCreatePreallocFileCompleted alone does not register the progress callback.
        /// </summary>
        public event OnCreatePreallocFileCompletedEventHandler OnCreatePreallocFileCompleted
        {
            add
            {
                OnCreatePreallocFileCompleted_ += value;
                if (m_OnCreatePreallocFileCompletedCb == null)
                {
                    m_OnCreatePreallocFileCompletedCb = new TOnCreatePreallocFileCompletedCb(OnCreatePreallocFileCompletedCb);
                }

                _SetOnCreatePreallocFileCompleted(m_VideoGrabber, m_OnCreatePreallocFileCompletedCb);
            }
            remove
            {
                _SetOnCreatePreallocFileCompleted(m_VideoGrabber, null);
                OnCreatePreallocFileCompleted_ -= value;
            }
        }

        public event OnCreatePreallocFileProgressEventHandler OnCreatePreallocFileProgress
        {
            add
            {
                OnCreatePreallocFileProgress_ += value;
                if (m_OnCreatePreallocFileProgressCb == null)
                {
                    m_OnCreatePreallocFileProgressCb = new TOnCreatePreallocFileProgressCb(OnCreatePreallocFileProgressCb);
                }

                _SetOnCreatePreallocFileProgress(m_VideoGrabber, m_OnCreatePreallocFileProgressCb);
            }
            remove
            {
                _SetOnCreatePreallocFileProgress(m_VideoGrabber, null);
                OnCreatePreallocFileProgress_ -= value;
            }
        }
    }
}
