/*
 * Turns callbacks registered through the _Set functions into ordinary .NET events on VideoGrabber.
 * Each event's add accessor appends the handler to a private backing delegate, creates a delegate
 * to the matching private callback method once and keeps it, then passes it to _Set along with
 * m_VideoGrabber. The remove accessor clears that registration by passing null once no handlers
 * remain. When a callback fires, it returns at once if nothing is attached; otherwise it wraps its
 * arguments in an event-args object, or a fresh EventArgs, and raises the event with this object
 * as sender. Callbacks with ref parameters copy the handlers' edits on the args back into those
 * parameters after every handler has returned.
 */
using System;

namespace VidGrabNoForm
{
    public partial class VideoGrabber : IDisposable
    {
        /// <summary>
        /// OnAudioDeviceSelectedCb raises this event with an empty EventArgs. Subscribing registers
        /// that callback, and removing the last handler unregisters it. The accessor pair below is
        /// the template every event in this class repeats with its own fields and _Set function.
        /// </summary>
        public event EventHandler OnAudioDeviceSelected
        {
            add
            {
                // Handlers accumulate in the backing delegate OnAudioDeviceSelected_, which
                // OnAudioDeviceSelectedCb reads each time it fires. Adding the same handler twice
                // puts it in the list twice, so it runs twice per callback.
                OnAudioDeviceSelected_ += value;
                // The wrapper delegate is built only on the first subscription and kept in
                // m_OnAudioDeviceSelectedCb. Every later add, including a re-add after a full
                // unsubscribe, hands over that same instance, and the field keeps it reachable for
                // as long as this object is.
                if (m_OnAudioDeviceSelectedCb == null)
                {
                    m_OnAudioDeviceSelectedCb = new TOnAudioDeviceSelectedCb(OnAudioDeviceSelectedCb);
                }
                // Registration runs on every add, not just the first. With two subscribers,
                // _SetOnAudioDeviceSelected is called twice with the same delegate.
                _SetOnAudioDeviceSelected(m_VideoGrabber, m_OnAudioDeviceSelectedCb);
            }
            remove
            {
                // Removing a handler that was never added leaves the list unchanged.
                OnAudioDeviceSelected_ -= value;
                // The registration is cleared with null only when the list becomes empty.
                // m_OnAudioDeviceSelectedCb itself is not reset, so the next add reuses it. If the
                // list was already empty, for example after removing an unknown handler, null is
                // simply passed again.
                if (OnAudioDeviceSelected_ == null)
                    _SetOnAudioDeviceSelected(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers get a TOnAudioPeakEventArgs built by OnAudioPeakCb. The first add creates
        /// m_OnAudioPeakCb, and each add re-registers it through _SetOnAudioPeak.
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
                OnAudioPeak_ -= value;
                // Unregistration waits until the final handler is gone. Removing one of two
                // subscribers keeps peak callbacks flowing to the other.
                if (OnAudioPeak_ == null)
                    _SetOnAudioPeak(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers of this event can answer back. OnAuthenticationNeededCb copies username and
        /// password out of the args into its ref parameters once the handlers return.
        /// </summary>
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
                OnAuthenticationNeeded_ -= value;
                if (OnAuthenticationNeeded_ == null)
                    _SetOnAuthenticationNeeded(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers may rewrite frame rate and duration. OnAVIDurationUpdatedCb hands both values
        /// back through its ref parameters.
        /// </summary>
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
                OnAVIDurationUpdated_ -= value;
                if (OnAVIDurationUpdated_ == null)
                    _SetOnAVIDurationUpdated(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// A plain EventHandler event. OnBacktimedFramesCountReachedCb forwards none of its own
        /// arguments to it.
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
                OnBacktimedFramesCountReached_ -= value;
                if (OnBacktimedFramesCountReached_ == null)
                    _SetOnBacktimedFramesCountReached(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Reports loading progress plus a text comment, delivered in a
        /// TOnProgressCommentedEventArgs by OnBitmapsLoadingProgressCb.
        /// </summary>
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
                OnBitmapsLoadingProgress_ -= value;
                if (OnBitmapsLoadingProgress_ == null)
                    _SetOnBitmapsLoadingProgress(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Reports a connected flag and client text through TOnClientConnectionEventArgs.
        /// Registration follows the create-once, re-register-on-add scheme of the events above.
        /// </summary>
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
                OnClientConnection_ -= value;
                if (OnClientConnection_ == null)
                    _SetOnClientConnection(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Delivers the colour key as an int. Unsubscribing the last handler passes null to
        /// _SetOnColorKeyChange.
        /// </summary>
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
                OnColorKeyChange_ -= value;
                if (OnColorKeyChange_ == null)
                    _SetOnColorKeyChange(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Last of the three copy events. It carries both file paths and a success flag, and no
        /// progress numbers.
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
                OnCopyPreallocDataCompleted_ -= value;
                if (OnCopyPreallocDataCompleted_ == null)
                    _SetOnCopyPreallocDataCompleted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Uses the same TOnProgressEventArgs class as OnCreatePreallocFileProgress. A handler
        /// attached to both receives identical args shapes and the same sender, so only the event
        /// it was attached to tells the two apart.
        /// </summary>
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
                OnCopyPreallocDataProgress_ -= value;
                if (OnCopyPreallocDataProgress_ == null)
                    _SetOnCopyPreallocDataProgress(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// First of the three copy events. It carries the source and destination paths only.
        /// </summary>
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
                OnCopyPreallocDataStarted_ -= value;
                if (OnCopyPreallocDataStarted_ == null)
                    _SetOnCopyPreallocDataStarted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Completion of file creation carries the file name and a success flag. The copy-completed
        /// event uses a different args type.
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
                OnCreatePreallocFileCompleted_ -= value;
                if (OnCreatePreallocFileCompleted_ == null)
                    _SetOnCreatePreallocFileCompleted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Progress of file creation, filled from percent, position and duration exactly as passed
        /// to the callback.
        /// </summary>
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
                OnCreatePreallocFileProgress_ -= value;
                if (OnCreatePreallocFileProgress_ == null)
                    _SetOnCreatePreallocFileProgress(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Start of file creation, reported through the generic TOnFileNotificationEventArgs with
        /// only the file name.
        /// </summary>
        public event OnCreatePreallocFileStartedEventHandler OnCreatePreallocFileStarted
        {
            add
            {
                OnCreatePreallocFileStarted_ += value;
                if (m_OnCreatePreallocFileStartedCb == null)
                {
                    m_OnCreatePreallocFileStartedCb = new TOnCreatePreallocFileStartedCb(OnCreatePreallocFileStartedCb);
                }
                _SetOnCreatePreallocFileStarted(m_VideoGrabber, m_OnCreatePreallocFileStartedCb);
            }
            remove
            {
                OnCreatePreallocFileStarted_ -= value;
                if (OnCreatePreallocFileStarted_ == null)
                    _SetOnCreatePreallocFileStarted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Raised with no data. The callback drops both of its IntPtr arguments.
        /// </summary>
        public event EventHandler OnDblClick
        {
            add
            {
                OnDblClick_ += value;
                if (m_OnDblClickCb == null)
                {
                    m_OnDblClickCb = new TOnDblClickCb(OnDblClickCb);
                }
                _SetOnDblClick(m_VideoGrabber, m_OnDblClickCb);
            }
            remove
            {
                OnDblClick_ -= value;
                if (OnDblClick_ == null)
                    _SetOnDblClick(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// One event covers both arrival and removal of either device kind. Handlers tell the cases
        /// apart from isDeviceArrival and isVideoDevice.
        /// </summary>
        public event OnDeviceArrivalOrRemovalEventHandler OnDeviceArrivalOrRemoval
        {
            add
            {
                OnDeviceArrivalOrRemoval_ += value;
                if (m_OnDeviceArrivalOrRemovalCb == null)
                {
                    m_OnDeviceArrivalOrRemovalCb = new TOnDeviceArrivalOrRemovalCb(OnDeviceArrivalOrRemovalCb);
                }
                _SetOnDeviceArrivalOrRemoval(m_VideoGrabber, m_OnDeviceArrivalOrRemovalCb);
            }
            remove
            {
                OnDeviceArrivalOrRemoval_ -= value;
                if (OnDeviceArrivalOrRemoval_ == null)
                    _SetOnDeviceArrivalOrRemoval(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Device lost, reconnecting and reconnected are three separate events, each with its own
        /// backing list, wrapper and _Set registration. Subscribing to one does not register the
        /// others.
        /// </summary>
        public event EventHandler OnDeviceLost
        {
            add
            {
                OnDeviceLost_ += value;
                if (m_OnDeviceLostCb == null)
                {
                    m_OnDeviceLostCb = new TOnDeviceLostCb(OnDeviceLostCb);
                }
                _SetOnDeviceLost(m_VideoGrabber, m_OnDeviceLostCb);
            }
            remove
            {
                OnDeviceLost_ -= value;
                if (OnDeviceLost_ == null)
                    _SetOnDeviceLost(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Raised with an empty EventArgs. It has its own registration, separate from OnDeviceLost.
        /// </summary>
        public event EventHandler OnDeviceReconnected
        {
            add
            {
                OnDeviceReconnected_ += value;
                if (m_OnDeviceReconnectedCb == null)
                {
                    m_OnDeviceReconnectedCb = new TOnDeviceReconnectedCb(OnDeviceReconnectedCb);
                }
                _SetOnDeviceReconnected(m_VideoGrabber, m_OnDeviceReconnectedCb);
            }
            remove
            {
                OnDeviceReconnected_ -= value;
                if (OnDeviceReconnected_ == null)
                    _SetOnDeviceReconnected(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Raised with an empty EventArgs through OnDeviceReconnectingCb. It is cleared only when
        /// its own last handler is removed.
        /// </summary>
        public event EventHandler OnDeviceReconnecting
        {
            add
            {
                OnDeviceReconnecting_ += value;
                if (m_OnDeviceReconnectingCb == null)
                {
                    m_OnDeviceReconnectingCb = new TOnDeviceReconnectingCb(OnDeviceReconnectingCb);
                }
                _SetOnDeviceReconnecting(m_VideoGrabber, m_OnDeviceReconnectingCb);
            }
            remove
            {
                OnDeviceReconnecting_ -= value;
                if (OnDeviceReconnecting_ == null)
                    _SetOnDeviceReconnecting(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Delivers a URL string, a host name and an int port together in one args object.
        /// </summary>
        public event OnDirectNetworkStreamingHostUrlEventHandler OnDirectNetworkStreamingHostUrl
        {
            add
            {
                OnDirectNetworkStreamingHostUrl_ += value;
                if (m_OnDirectNetworkStreamingHostUrlCb == null)
                {
                    m_OnDirectNetworkStreamingHostUrlCb = new TOnDirectNetworkStreamingHostUrlCb(OnDirectNetworkStreamingHostUrlCb);
                }
                _SetOnDirectNetworkStreamingHostUrl(m_VideoGrabber, m_OnDirectNetworkStreamingHostUrlCb);
            }
            remove
            {
                OnDirectNetworkStreamingHostUrl_ -= value;
                if (OnDirectNetworkStreamingHostUrl_ == null)
                    _SetOnDirectNetworkStreamingHostUrl(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// A plain notification. Handlers get an empty EventArgs and no further detail.
        /// </summary>
        public event EventHandler OnDiskFull
        {
            add
            {
                OnDiskFull_ += value;
                if (m_OnDiskFullCb == null)
                {
                    m_OnDiskFullCb = new TOnDiskFullCb(OnDiskFullCb);
                }
                _SetOnDiskFull(m_VideoGrabber, m_OnDiskFullCb);
            }
            remove
            {
                OnDiskFull_ -= value;
                if (OnDiskFull_ == null)
                    _SetOnDiskFull(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Carries the new state both as an int value and as a text label.
        /// </summary>
        public event OnDVCommandCompletedEventHandler OnDVCommandCompleted
        {
            add
            {
                OnDVCommandCompleted_ += value;
                if (m_OnDVCommandCompletedCb == null)
                {
                    m_OnDVCommandCompletedCb = new TOnDVCommandCompletedCb(OnDVCommandCompletedCb);
                }
                _SetOnDVCommandCompleted(m_VideoGrabber, m_OnDVCommandCompletedCb);
            }
            remove
            {
                OnDVCommandCompleted_ -= value;
                if (OnDVCommandCompleted_ == null)
                    _SetOnDVCommandCompleted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers may change deliverNewFrame. OnDVDiscontinuityCb writes it back to its ref
        /// parameter.
        /// </summary>
        public event OnDVDiscontinuityEventHandler OnDVDiscontinuity
        {
            add
            {
                OnDVDiscontinuity_ += value;
                if (m_OnDVDiscontinuityCb == null)
                {
                    m_OnDVDiscontinuityCb = new TOnDVDiscontinuityCb(OnDVDiscontinuityCb);
                }
                _SetOnDVDiscontinuity(m_VideoGrabber, m_OnDVDiscontinuityCb);
            }
            remove
            {
                OnDVDiscontinuity_ -= value;
                if (OnDVDiscontinuity_ == null)
                    _SetOnDVDiscontinuity(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Each callback reports one window, by handle, name and class.
        /// </summary>
        public event OnEnumerateWindowsEventHandler OnEnumerateWindows
        {
            add
            {
                OnEnumerateWindows_ += value;
                if (m_OnEnumerateWindowsCb == null)
                {
                    m_OnEnumerateWindowsCb = new TOnEnumerateWindowsCb(OnEnumerateWindowsCb);
                }
                _SetOnEnumerateWindows(m_VideoGrabber, m_OnEnumerateWindowsCb);
            }
            remove
            {
                OnEnumerateWindows_ -= value;
                if (OnEnumerateWindows_ == null)
                    _SetOnEnumerateWindows(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers can set rejectFilter. OnFilterSelectedCb returns it through its ref bool.
        /// </summary>
        public event OnFilterSelectedEventHandler OnFilterSelected
        {
            add
            {
                OnFilterSelected_ += value;
                if (m_OnFilterSelectedCb == null)
                {
                    m_OnFilterSelectedCb = new TOnFilterSelectedCb(OnFilterSelectedCb);
                }
                _SetOnFilterSelected(m_VideoGrabber, m_OnFilterSelectedCb);
            }
            remove
            {
                OnFilterSelected_ -= value;
                if (OnFilterSelected_ == null)
                    _SetOnFilterSelected(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Raised with an empty EventArgs.
        /// </summary>
        public event EventHandler OnFirstFrameReceived
        {
            add
            {
                OnFirstFrameReceived_ += value;
                if (m_OnFirstFrameReceivedCb == null)
                {
                    m_OnFirstFrameReceivedCb = new TOnFirstFrameReceivedCb(OnFirstFrameReceivedCb);
                }
                _SetOnFirstFrameReceived(m_VideoGrabber, m_OnFirstFrameReceivedCb);
            }
            remove
            {
                OnFirstFrameReceived_ -= value;
                if (OnFirstFrameReceived_ == null)
                    _SetOnFirstFrameReceived(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers receive the two pointers exactly as the callback got them; nothing here reads
        /// or copies the data behind them.
        /// </summary>
        public event OnFrameBitmapEventHandler OnFrameBitmap
        {
            add
            {
                OnFrameBitmap_ += value;
                if (m_OnFrameBitmapCb == null)
                {
                    m_OnFrameBitmapCb = new TOnFrameBitmapCb(OnFrameBitmapCb);
                }
                _SetOnFrameBitmap(m_VideoGrabber, m_OnFrameBitmapCb);
            }
            remove
            {
                OnFrameBitmap_ -= value;
                if (OnFrameBitmap_ == null)
                    _SetOnFrameBitmap(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// The richest args in this class: bitmap handle, size, frame number and time, destination
        /// type, file name, success flag and frame id.
        /// </summary>
        public event OnFrameCaptureCompletedEventHandler OnFrameCaptureCompleted
        {
            add
            {
                OnFrameCaptureCompleted_ += value;
                if (m_OnFrameCaptureCompletedCb == null)
                {
                    m_OnFrameCaptureCompletedCb = new TOnFrameCaptureCompletedCb(OnFrameCaptureCompletedCb);
                }
                _SetOnFrameCaptureCompleted(m_VideoGrabber, m_OnFrameCaptureCompletedCb);
            }
            remove
            {
                OnFrameCaptureCompleted_ -= value;
                if (OnFrameCaptureCompleted_ == null)
                    _SetOnFrameCaptureCompleted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Passes the device context value as a uint, together with frame number, time and id.
        /// </summary>
        public event OnFrameOverlayUsingDCEventHandler OnFrameOverlayUsingDC
        {
            add
            {
                OnFrameOverlayUsingDC_ += value;
                if (m_OnFrameOverlayUsingDCCb == null)
                {
                    m_OnFrameOverlayUsingDCCb = new TOnFrameOverlayUsingDCCb(OnFrameOverlayUsingDCCb);
                }
                _SetOnFrameOverlayUsingDC(m_VideoGrabber, m_OnFrameOverlayUsingDCCb);
            }
            remove
            {
                OnFrameOverlayUsingDC_ -= value;
                if (OnFrameOverlayUsingDC_ == null)
                    _SetOnFrameOverlayUsingDC(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Like OnFrameOverlayUsingDC, but passes a bitmap handle pointer instead of a uint context
        /// value.
        /// </summary>
        public event OnFrameOverlayUsingDIBEventHandler OnFrameOverlayUsingDIB
        {
            add
            {
                OnFrameOverlayUsingDIB_ += value;
                if (m_OnFrameOverlayUsingDIBCb == null)
                {
                    m_OnFrameOverlayUsingDIBCb = new TOnFrameOverlayUsingDIBCb(OnFrameOverlayUsingDIBCb);
                }
                _SetOnFrameOverlayUsingDIB(m_VideoGrabber, m_OnFrameOverlayUsingDIBCb);
            }
            remove
            {
                OnFrameOverlayUsingDIB_ -= value;
                if (OnFrameOverlayUsingDIB_ == null)
                    _SetOnFrameOverlayUsingDIB(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Frame number, time and id as separate fields. OnFrameProgress2 carries a single
        /// FrameInfo pointer instead.
        /// </summary>
        public event OnFrameProgressEventHandler OnFrameProgress
        {
            add
            {
                OnFrameProgress_ += value;
                if (m_OnFrameProgressCb == null)
                {
                    m_OnFrameProgressCb = new TOnFrameProgressCb(OnFrameProgressCb);
                }
                _SetOnFrameProgress(m_VideoGrabber, m_OnFrameProgressCb);
            }
            remove
            {
                OnFrameProgress_ -= value;
                if (OnFrameProgress_ == null)
                    _SetOnFrameProgress(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers receive one FrameInfo pointer, unread by this class.
        /// </summary>
        public event OnFrameProgress2EventHandler OnFrameProgress2
        {
            add
            {
                OnFrameProgress2_ += value;
                if (m_OnFrameProgress2Cb == null)
                {
                    m_OnFrameProgress2Cb = new TOnFrameProgress2Cb(OnFrameProgress2Cb);
                }
                _SetOnFrameProgress2(m_VideoGrabber, m_OnFrameProgress2Cb);
            }
            remove
            {
                OnFrameProgress2_ -= value;
                if (OnFrameProgress2_ == null)
                    _SetOnFrameProgress2(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Raised with an empty EventArgs.
        /// </summary>
        public event EventHandler OnGraphBuilt
        {
            add
            {
                OnGraphBuilt_ += value;
                if (m_OnGraphBuiltCb == null)
                {
                    m_OnGraphBuiltCb = new TOnGraphBuiltCb(OnGraphBuiltCb);
                }
                _SetOnGraphBuilt(m_VideoGrabber, m_OnGraphBuiltCb);
            }
            remove
            {
                OnGraphBuilt_ -= value;
                if (OnGraphBuilt_ == null)
                    _SetOnGraphBuilt(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Raised with an empty EventArgs.
        /// </summary>
        public event EventHandler OnInactive
        {
            add
            {
                OnInactive_ += value;
                if (m_OnInactiveCb == null)
                {
                    m_OnInactiveCb = new TOnInactiveCb(OnInactiveCb);
                }
                _SetOnInactive(m_VideoGrabber, m_OnInactiveCb);
            }
            remove
            {
                OnInactive_ -= value;
                if (OnInactive_ == null)
                    _SetOnInactive(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Raised with an empty EventArgs.
        /// </summary>
        public event EventHandler OnLastCommandCompleted
        {
            add
            {
                OnLastCommandCompleted_ += value;
                if (m_OnLastCommandCompletedCb == null)
                {
                    m_OnLastCommandCompletedCb = new TOnLastCommandCompletedCb(OnLastCommandCompletedCb);
                }
                _SetOnLastCommandCompleted(m_VideoGrabber, m_OnLastCommandCompletedCb);
            }
            remove
            {
                OnLastCommandCompleted_ -= value;
                if (OnLastCommandCompleted_ == null)
                    _SetOnLastCommandCompleted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Each log entry arrives as a TLogType plus severity and message strings.
        /// </summary>
        public event OnLogEventHandler OnLog
        {
            add
            {
                OnLog_ += value;
                if (m_OnLogCb == null)
                {
                    m_OnLogCb = new TOnLogCb(OnLogCb);
                }
                _SetOnLog(m_VideoGrabber, m_OnLogCb);
            }
            remove
            {
                OnLog_ -= value;
                if (OnLog_ == null)
                    _SetOnLog(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Uses the shared accessor scheme: m_OnMotionDetectedCb is created on the first add and
        /// passed to _SetOnMotionDetected on every add.
        /// </summary>
        public event OnMotionDetectedEventHandler OnMotionDetected
        {
            add
            {
                OnMotionDetected_ += value;
                if (m_OnMotionDetectedCb == null)
                {
                    m_OnMotionDetectedCb = new TOnMotionDetectedCb(OnMotionDetectedCb);
                }
                _SetOnMotionDetected(m_VideoGrabber, m_OnMotionDetectedCb);
            }
            remove
            {
                OnMotionDetected_ -= value;
                if (OnMotionDetected_ == null)
                    _SetOnMotionDetected(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Has its own registration, separate from OnMotionDetected. Handlers on one are not
        /// affected by subscribing or unsubscribing on the other.
        /// </summary>
        public event OnMotionNotDetectedEventHandler OnMotionNotDetected
        {
            add
            {
                OnMotionNotDetected_ += value;
                if (m_OnMotionNotDetectedCb == null)
                {
                    m_OnMotionNotDetectedCb = new TOnMotionNotDetectedCb(OnMotionNotDetectedCb);
                }
                _SetOnMotionNotDetected(m_VideoGrabber, m_OnMotionNotDetectedCb);
            }
            remove
            {
                OnMotionNotDetected_ -= value;
                if (OnMotionNotDetected_ == null)
                    _SetOnMotionNotDetected(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Subscribing registers m_OnMouseEnterCb, and removing the final handler passes null to
        /// _SetOnMouseEnter.
        /// </summary>
        public event OnMouseEnterEventHandler OnMouseEnter
        {
            add
            {
                OnMouseEnter_ += value;
                if (m_OnMouseEnterCb == null)
                {
                    m_OnMouseEnterCb = new TOnMouseEnterCb(OnMouseEnterCb);
                }
                _SetOnMouseEnter(m_VideoGrabber, m_OnMouseEnterCb);
            }
            remove
            {
                OnMouseEnter_ -= value;
                if (OnMouseEnter_ == null)
                    _SetOnMouseEnter(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Kept apart from OnMouseEnter. Each has its own backing list and wrapper delegate.
        /// </summary>
        public event OnMouseLeaveEventHandler OnMouseLeave
        {
            add
            {
                OnMouseLeave_ += value;
                if (m_OnMouseLeaveCb == null)
                {
                    m_OnMouseLeaveCb = new TOnMouseLeaveCb(OnMouseLeaveCb);
                }
                _SetOnMouseLeave(m_VideoGrabber, m_OnMouseLeaveCb);
            }
            remove
            {
                OnMouseLeave_ -= value;
                if (OnMouseLeave_ == null)
                    _SetOnMouseLeave(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Registered through _SetOnMouseWheel on each add and cleared when no handler remains.
        /// </summary>
        public event OnMouseWheelEventHandler OnMouseWheel
        {
            add
            {
                OnMouseWheel_ += value;
                if (m_OnMouseWheelCb == null)
                {
                    m_OnMouseWheelCb = new TOnMouseWheelCb(OnMouseWheelCb);
                }
                _SetOnMouseWheel(m_VideoGrabber, m_OnMouseWheelCb);
            }
            remove
            {
                OnMouseWheel_ -= value;
                if (OnMouseWheel_ == null)
                    _SetOnMouseWheel(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// A plain EventHandler event, using the same lazily built wrapper as the others.
        /// </summary>
        public event EventHandler OnNoVideoDevices
        {
            add
            {
                OnNoVideoDevices_ += value;
                if (m_OnNoVideoDevicesCb == null)
                {
                    m_OnNoVideoDevicesCb = new TOnNoVideoDevicesCb(OnNoVideoDevicesCb);
                }
                _SetOnNoVideoDevices(m_VideoGrabber, m_OnNoVideoDevicesCb);
            }
            remove
            {
                OnNoVideoDevices_ -= value;
                if (OnNoVideoDevices_ == null)
                    _SetOnNoVideoDevices(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnPlayerBufferingDataEventHandler. The wrapper m_OnPlayerBufferingDataCb is
        /// built on the first add.
        /// </summary>
        public event OnPlayerBufferingDataEventHandler OnPlayerBufferingData
        {
            add
            {
                OnPlayerBufferingData_ += value;
                if (m_OnPlayerBufferingDataCb == null)
                {
                    m_OnPlayerBufferingDataCb = new TOnPlayerBufferingDataCb(OnPlayerBufferingDataCb);
                }
                _SetOnPlayerBufferingData(m_VideoGrabber, m_OnPlayerBufferingDataCb);
            }
            remove
            {
                OnPlayerBufferingData_ -= value;
                if (OnPlayerBufferingData_ == null)
                    _SetOnPlayerBufferingData(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// A plain EventHandler event, with its own registration through _SetOnPlayerEndOfPlaylist.
        /// </summary>
        public event EventHandler OnPlayerEndOfPlaylist
        {
            add
            {
                OnPlayerEndOfPlaylist_ += value;
                if (m_OnPlayerEndOfPlaylistCb == null)
                {
                    m_OnPlayerEndOfPlaylistCb = new TOnPlayerEndOfPlaylistCb(OnPlayerEndOfPlaylistCb);
                }
                _SetOnPlayerEndOfPlaylist(m_VideoGrabber, m_OnPlayerEndOfPlaylistCb);
            }
            remove
            {
                OnPlayerEndOfPlaylist_ -= value;
                if (OnPlayerEndOfPlaylist_ == null)
                    _SetOnPlayerEndOfPlaylist(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Separate from OnPlayerEndOfPlaylist. Each has its own list and its own _Set call.
        /// </summary>
        public event EventHandler OnPlayerEndOfStream
        {
            add
            {
                OnPlayerEndOfStream_ += value;
                if (m_OnPlayerEndOfStreamCb == null)
                {
                    m_OnPlayerEndOfStreamCb = new TOnPlayerEndOfStreamCb(OnPlayerEndOfStreamCb);
                }
                _SetOnPlayerEndOfStream(m_VideoGrabber, m_OnPlayerEndOfStreamCb);
            }
            remove
            {
                OnPlayerEndOfStream_ -= value;
                if (OnPlayerEndOfStream_ == null)
                    _SetOnPlayerEndOfStream(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// A plain EventHandler event, registered via _SetOnPlayerOpened on each add.
        /// </summary>
        public event EventHandler OnPlayerOpened
        {
            add
            {
                OnPlayerOpened_ += value;
                if (m_OnPlayerOpenedCb == null)
                {
                    m_OnPlayerOpenedCb = new TOnPlayerOpenedCb(OnPlayerOpenedCb);
                }
                _SetOnPlayerOpened(m_VideoGrabber, m_OnPlayerOpenedCb);
            }
            remove
            {
                OnPlayerOpened_ -= value;
                if (OnPlayerOpened_ == null)
                    _SetOnPlayerOpened(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnPlayerStateChangedEventHandler. The registration stays in place while at
        /// least one handler is attached.
        /// </summary>
        public event OnPlayerStateChangedEventHandler OnPlayerStateChanged
        {
            add
            {
                OnPlayerStateChanged_ += value;
                if (m_OnPlayerStateChangedCb == null)
                {
                    m_OnPlayerStateChangedCb = new TOnPlayerStateChangedCb(OnPlayerStateChangedCb);
                }
                _SetOnPlayerStateChanged(m_VideoGrabber, m_OnPlayerStateChangedCb);
            }
            remove
            {
                OnPlayerStateChanged_ -= value;
                if (OnPlayerStateChanged_ == null)
                    _SetOnPlayerStateChanged(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnPlayerUpdateTrackbarPositionEventHandler. The registration is cleared
        /// with null only after the last removal.
        /// </summary>
        public event OnPlayerUpdateTrackbarPositionEventHandler OnPlayerUpdateTrackbarPosition
        {
            add
            {
                OnPlayerUpdateTrackbarPosition_ += value;
                if (m_OnPlayerUpdateTrackbarPositionCb == null)
                {
                    m_OnPlayerUpdateTrackbarPositionCb = new TOnPlayerUpdateTrackbarPositionCb(OnPlayerUpdateTrackbarPositionCb);
                }
                _SetOnPlayerUpdateTrackbarPosition(m_VideoGrabber, m_OnPlayerUpdateTrackbarPositionCb);
            }
            remove
            {
                OnPlayerUpdateTrackbarPosition_ -= value;
                if (OnPlayerUpdateTrackbarPosition_ == null)
                    _SetOnPlayerUpdateTrackbarPosition(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// A plain EventHandler event, with the wrapper m_OnPreviewStartedCb reused across
        /// re-subscriptions.
        /// </summary>
        public event EventHandler OnPreviewStarted
        {
            add
            {
                OnPreviewStarted_ += value;
                if (m_OnPreviewStartedCb == null)
                {
                    m_OnPreviewStartedCb = new TOnPreviewStartedCb(OnPreviewStartedCb);
                }
                _SetOnPreviewStarted(m_VideoGrabber, m_OnPreviewStartedCb);
            }
            remove
            {
                OnPreviewStarted_ -= value;
                if (OnPreviewStarted_ == null)
                    _SetOnPreviewStarted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Registered through _SetOnRawAudioSample on each add. Removing handlers one by one keeps
        /// the registration until the list is empty.
        /// </summary>
        public event OnRawAudioSampleEventHandler OnRawAudioSample
        {
            add
            {
                OnRawAudioSample_ += value;
                if (m_OnRawAudioSampleCb == null)
                {
                    m_OnRawAudioSampleCb = new TOnRawAudioSampleCb(OnRawAudioSampleCb);
                }
                _SetOnRawAudioSample(m_VideoGrabber, m_OnRawAudioSampleCb);
            }
            remove
            {
                OnRawAudioSample_ -= value;
                if (OnRawAudioSample_ == null)
                    _SetOnRawAudioSample(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Separate from OnRawAudioSample. Subscribing to one does not register the other.
        /// </summary>
        public event OnRawVideoSampleEventHandler OnRawVideoSample
        {
            add
            {
                OnRawVideoSample_ += value;
                if (m_OnRawVideoSampleCb == null)
                {
                    m_OnRawVideoSampleCb = new TOnRawVideoSampleCb(OnRawVideoSampleCb);
                }
                _SetOnRawVideoSample(m_VideoGrabber, m_OnRawVideoSampleCb);
            }
            remove
            {
                OnRawVideoSample_ -= value;
                if (OnRawVideoSample_ == null)
                    _SetOnRawVideoSample(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnRecordingCompletedEventHandler. The backing list is
        /// OnRecordingCompleted_.
        /// </summary>
        public event OnRecordingCompletedEventHandler OnRecordingCompleted
        {
            add
            {
                OnRecordingCompleted_ += value;
                if (m_OnRecordingCompletedCb == null)
                {
                    m_OnRecordingCompletedCb = new TOnRecordingCompletedCb(OnRecordingCompletedCb);
                }
                _SetOnRecordingCompleted(m_VideoGrabber, m_OnRecordingCompletedCb);
            }
            remove
            {
                OnRecordingCompleted_ -= value;
                if (OnRecordingCompleted_ == null)
                    _SetOnRecordingCompleted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// A plain EventHandler event, with its own wrapper and _SetOnRecordingPaused registration.
        /// </summary>
        public event EventHandler OnRecordingPaused
        {
            add
            {
                OnRecordingPaused_ += value;
                if (m_OnRecordingPausedCb == null)
                {
                    m_OnRecordingPausedCb = new TOnRecordingPausedCb(OnRecordingPausedCb);
                }
                _SetOnRecordingPaused(m_VideoGrabber, m_OnRecordingPausedCb);
            }
            remove
            {
                OnRecordingPaused_ -= value;
                if (OnRecordingPaused_ == null)
                    _SetOnRecordingPaused(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// A plain EventHandler event, registered independently of OnRecordingStarted.
        /// </summary>
        public event EventHandler OnRecordingReadyToStart
        {
            add
            {
                OnRecordingReadyToStart_ += value;
                if (m_OnRecordingReadyToStartCb == null)
                {
                    m_OnRecordingReadyToStartCb = new TOnRecordingReadyToStartCb(OnRecordingReadyToStartCb);
                }
                _SetOnRecordingReadyToStart(m_VideoGrabber, m_OnRecordingReadyToStartCb);
            }
            remove
            {
                OnRecordingReadyToStart_ -= value;
                if (OnRecordingReadyToStart_ == null)
                    _SetOnRecordingReadyToStart(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnRecordingStartedEventHandler. The registration follows the shared
        /// add/remove scheme.
        /// </summary>
        public event OnRecordingStartedEventHandler OnRecordingStarted
        {
            add
            {
                OnRecordingStarted_ += value;
                if (m_OnRecordingStartedCb == null)
                {
                    m_OnRecordingStartedCb = new TOnRecordingStartedCb(OnRecordingStartedCb);
                }
                _SetOnRecordingStarted(m_VideoGrabber, m_OnRecordingStartedCb);
            }
            remove
            {
                OnRecordingStarted_ -= value;
                if (OnRecordingStarted_ == null)
                    _SetOnRecordingStarted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// The last of the three reencoding events. Each of the three has an independent
        /// registration.
        /// </summary>
        public event OnReencodingCompletedEventHandler OnReencodingCompleted
        {
            add
            {
                OnReencodingCompleted_ += value;
                if (m_OnReencodingCompletedCb == null)
                {
                    m_OnReencodingCompletedCb = new TOnReencodingCompletedCb(OnReencodingCompletedCb);
                }
                _SetOnReencodingCompleted(m_VideoGrabber, m_OnReencodingCompletedCb);
            }
            remove
            {
                OnReencodingCompleted_ -= value;
                if (OnReencodingCompleted_ == null)
                    _SetOnReencodingCompleted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnReencodingProgressEventHandler. m_OnReencodingProgressCb is created once
        /// and re-registered on each add.
        /// </summary>
        public event OnReencodingProgressEventHandler OnReencodingProgress
        {
            add
            {
                OnReencodingProgress_ += value;
                if (m_OnReencodingProgressCb == null)
                {
                    m_OnReencodingProgressCb = new TOnReencodingProgressCb(OnReencodingProgressCb);
                }
                _SetOnReencodingProgress(m_VideoGrabber, m_OnReencodingProgressCb);
            }
            remove
            {
                OnReencodingProgress_ -= value;
                if (OnReencodingProgress_ == null)
                    _SetOnReencodingProgress(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnReencodingStartedEventHandler. It is cleared with null when its last
        /// handler goes.
        /// </summary>
        public event OnReencodingStartedEventHandler OnReencodingStarted
        {
            add
            {
                OnReencodingStarted_ += value;
                if (m_OnReencodingStartedCb == null)
                {
                    m_OnReencodingStartedCb = new TOnReencodingStartedCb(OnReencodingStartedCb);
                }
                _SetOnReencodingStarted(m_VideoGrabber, m_OnReencodingStartedCb);
            }
            remove
            {
                OnReencodingStarted_ -= value;
                if (OnReencodingStarted_ == null)
                    _SetOnReencodingStarted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// A plain EventHandler event, with its own _SetOnReinitializing registration.
        /// </summary>
        public event EventHandler OnReinitializing
        {
            add
            {
                OnReinitializing_ += value;
                if (m_OnReinitializingCb == null)
                {
                    m_OnReinitializingCb = new TOnReinitializingCb(OnReinitializingCb);
                }
                _SetOnReinitializing(m_VideoGrabber, m_OnReinitializingCb);
            }
            remove
            {
                OnReinitializing_ -= value;
                if (OnReinitializing_ == null)
                    _SetOnReinitializing(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnResizeVideoEventHandler. The backing list is OnResizeVideo_.
        /// </summary>
        public event OnResizeVideoEventHandler OnResizeVideo
        {
            add
            {
                OnResizeVideo_ += value;
                if (m_OnResizeVideoCb == null)
                {
                    m_OnResizeVideoCb = new TOnResizeVideoCb(OnResizeVideoCb);
                }
                _SetOnResizeVideo(m_VideoGrabber, m_OnResizeVideoCb);
            }
            remove
            {
                OnResizeVideo_ -= value;
                if (OnResizeVideo_ == null)
                    _SetOnResizeVideo(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnTextOverlayScrollingCompletedEventHandler, with the shared create-once
        /// wrapper scheme.
        /// </summary>
        public event OnTextOverlayScrollingCompletedEventHandler OnTextOverlayScrollingCompleted
        {
            add
            {
                OnTextOverlayScrollingCompleted_ += value;
                if (m_OnTextOverlayScrollingCompletedCb == null)
                {
                    m_OnTextOverlayScrollingCompletedCb = new TOnTextOverlayScrollingCompletedCb(OnTextOverlayScrollingCompletedCb);
                }
                _SetOnTextOverlayScrollingCompleted(m_VideoGrabber, m_OnTextOverlayScrollingCompletedCb);
            }
            remove
            {
                OnTextOverlayScrollingCompleted_ -= value;
                if (OnTextOverlayScrollingCompleted_ == null)
                    _SetOnTextOverlayScrollingCompleted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnThirdPartyFilterConnectedEventHandler. The registration is passed to
        /// _SetOnThirdPartyFilterConnected.
        /// </summary>
        public event OnThirdPartyFilterConnectedEventHandler OnThirdPartyFilterConnected
        {
            add
            {
                OnThirdPartyFilterConnected_ += value;
                if (m_OnThirdPartyFilterConnectedCb == null)
                {
                    m_OnThirdPartyFilterConnectedCb = new TOnThirdPartyFilterConnectedCb(OnThirdPartyFilterConnectedCb);
                }
                _SetOnThirdPartyFilterConnected(m_VideoGrabber, m_OnThirdPartyFilterConnectedCb);
            }
            remove
            {
                OnThirdPartyFilterConnected_ -= value;
                if (OnThirdPartyFilterConnected_ == null)
                    _SetOnThirdPartyFilterConnected(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnThreadSyncEventHandler. Like every event here, the add accessor
        /// re-registers the same wrapper each time.
        /// </summary>
        public event OnThreadSyncEventHandler OnThreadSync
        {
            add
            {
                OnThreadSync_ += value;
                if (m_OnThreadSyncCb == null)
                {
                    m_OnThreadSyncCb = new TOnThreadSyncCb(OnThreadSyncCb);
                }
                _SetOnThreadSync(m_VideoGrabber, m_OnThreadSyncCb);
            }
            remove
            {
                // Removing a handler here does not unregister while other OnThreadSync handlers
                // remain.
                OnThreadSync_ -= value;
                if (OnThreadSync_ == null)
                    _SetOnThreadSync(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// A plain EventHandler event for the end of a channel scan, separate from the started
        /// event below.
        /// </summary>
        public event EventHandler OnTVChannelScanCompleted
        {
            add
            {
                OnTVChannelScanCompleted_ += value;
                if (m_OnTVChannelScanCompletedCb == null)
                {
                    m_OnTVChannelScanCompletedCb = new TOnTVChannelScanCompletedCb(OnTVChannelScanCompletedCb);
                }
                _SetOnTVChannelScanCompleted(m_VideoGrabber, m_OnTVChannelScanCompletedCb);
            }
            remove
            {
                OnTVChannelScanCompleted_ -= value;
                if (OnTVChannelScanCompleted_ == null)
                    _SetOnTVChannelScanCompleted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnTVChannelScanStartedEventHandler, registered independently of the
        /// completed event.
        /// </summary>
        public event OnTVChannelScanStartedEventHandler OnTVChannelScanStarted
        {
            add
            {
                OnTVChannelScanStarted_ += value;
                if (m_OnTVChannelScanStartedCb == null)
                {
                    m_OnTVChannelScanStartedCb = new TOnTVChannelScanStartedCb(OnTVChannelScanStartedCb);
                }
                _SetOnTVChannelScanStarted(m_VideoGrabber, m_OnTVChannelScanStartedCb);
            }
            remove
            {
                OnTVChannelScanStarted_ -= value;
                if (OnTVChannelScanStarted_ == null)
                    _SetOnTVChannelScanStarted(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnTVChannelSelectedEventHandler. The wrapper is m_OnTVChannelSelectedCb.
        /// </summary>
        public event OnTVChannelSelectedEventHandler OnTVChannelSelected
        {
            add
            {
                OnTVChannelSelected_ += value;
                if (m_OnTVChannelSelectedCb == null)
                {
                    m_OnTVChannelSelectedCb = new TOnTVChannelSelectedCb(OnTVChannelSelectedCb);
                }
                _SetOnTVChannelSelected(m_VideoGrabber, m_OnTVChannelSelectedCb);
            }
            remove
            {
                OnTVChannelSelected_ -= value;
                if (OnTVChannelSelected_ == null)
                    _SetOnTVChannelSelected(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnVideoCompressionSettingsEventHandler, with the registration cleared with
        /// null after the last removal.
        /// </summary>
        public event OnVideoCompressionSettingsEventHandler OnVideoCompressionSettings
        {
            add
            {
                OnVideoCompressionSettings_ += value;
                if (m_OnVideoCompressionSettingsCb == null)
                {
                    m_OnVideoCompressionSettingsCb = new TOnVideoCompressionSettingsCb(OnVideoCompressionSettingsCb);
                }
                _SetOnVideoCompressionSettings(m_VideoGrabber, m_OnVideoCompressionSettingsCb);
            }
            remove
            {
                OnVideoCompressionSettings_ -= value;
                if (OnVideoCompressionSettings_ == null)
                    _SetOnVideoCompressionSettings(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// A plain EventHandler event, the video counterpart of OnAudioDeviceSelected, with its own
        /// registration.
        /// </summary>
        public event EventHandler OnVideoDeviceSelected
        {
            add
            {
                OnVideoDeviceSelected_ += value;
                if (m_OnVideoDeviceSelectedCb == null)
                {
                    m_OnVideoDeviceSelectedCb = new TOnVideoDeviceSelectedCb(OnVideoDeviceSelectedCb);
                }
                _SetOnVideoDeviceSelected(m_VideoGrabber, m_OnVideoDeviceSelectedCb);
            }
            remove
            {
                OnVideoDeviceSelected_ -= value;
                if (OnVideoDeviceSelected_ == null)
                    _SetOnVideoDeviceSelected(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Handlers use OnVideoFromBitmapsNextFrameNeededEventHandler.
        /// m_OnVideoFromBitmapsNextFrameNeededCb is built on the first add and passed on every add.
        /// </summary>
        public event OnVideoFromBitmapsNextFrameNeededEventHandler OnVideoFromBitmapsNextFrameNeeded
        {
            add
            {
                // Each add appends to the list. Two subscriptions of the same handler mean two
                // calls per callback and need two removals before the registration is cleared.
                OnVideoFromBitmapsNextFrameNeeded_ += value;
                if (m_OnVideoFromBitmapsNextFrameNeededCb == null)
                {
                    m_OnVideoFromBitmapsNextFrameNeededCb = new TOnVideoFromBitmapsNextFrameNeededCb(OnVideoFromBitmapsNextFrameNeededCb);
                }
                _SetOnVideoFromBitmapsNextFrameNeeded(m_VideoGrabber, m_OnVideoFromBitmapsNextFrameNeededCb);
            }
            remove
            {
                OnVideoFromBitmapsNextFrameNeeded_ -= value;
                if (OnVideoFromBitmapsNextFrameNeeded_ == null)
                    _SetOnVideoFromBitmapsNextFrameNeeded(m_VideoGrabber, null);
            }
        }

        /// <summary>
        /// Ignores both IntPtr arguments and raises OnAudioDeviceSelected with this object as
        /// sender. With no subscriber it returns without allocating anything.
        /// </summary>
        private void OnAudioDeviceSelectedCb(IntPtr Object, IntPtr Sender)
        {
            if (OnAudioDeviceSelected_ != null)
            {
                // A new EventArgs is allocated on every call. Handlers receive no data from the
                // callback.
                OnAudioDeviceSelected_(this, new EventArgs());
            }
        }

        /// <summary>
        /// The four level values are copied unchanged into the args; the Object argument is
        /// dropped. The event's sender parameter is this object, while e.sender carries the raw
        /// Sender pointer.
        /// </summary>
        private void OnAudioPeakCb(IntPtr Object, IntPtr Sender, double Left_Percent, double Left_DB, double Right_Percent, double Right_DB)
        {
            if (OnAudioPeak_ != null)
            {
                TOnAudioPeakEventArgs e = new TOnAudioPeakEventArgs
                {
                    sender = Sender,
                    left_Percent = Left_Percent,
                    left_DB = Left_DB,
                    right_Percent = Right_Percent,
                    right_DB = Right_DB
                };
                // Every handler in the list receives the same args instance.
                OnAudioPeak_(this, e);
            }
        }

        /// <summary>
        /// e.username and e.password are pre-filled with the incoming values. A handler that leaves
        /// them alone therefore returns what was passed in, rather than null.
        /// </summary>
        private void OnAuthenticationNeededCb(IntPtr Object, IntPtr Sender, TAuthenticationType AuthenticationType, string Realm, string Server, ref string Username, ref string Password)
        {
            if (OnAuthenticationNeeded_ != null)
            {
                TOnAuthenticationNeededEventArgs e = new TOnAuthenticationNeededEventArgs
                {
                    sender = Sender,
                    authenticationType = AuthenticationType,
                    realm = Realm,
                    server = Server,
                    username = Username,
                    password = Password
                };
                // Handlers run in subscription order on one shared args object. If two handlers
                // both assign e.password, the later assignment is what gets written back.
                OnAuthenticationNeeded_(this, e);
                // Credentials reach the caller only through these two assignments after the
                // handlers return. With no subscriber, Username and Password stay exactly as
                // passed in.
                Username = e.username;
                Password = e.password;
            }
        }

        /// <summary>
        /// FileName and FrameCount go to handlers read-only. FrameRate and Duration make a round
        /// trip through the args.
        /// </summary>
        private void OnAVIDurationUpdatedCb(IntPtr Object, IntPtr Sender, string FileName, uint FrameCount, ref double FrameRate, ref long Duration)
        {
            if (OnAVIDurationUpdated_ != null)
            {
                TOnAVIDurationUpdatedEventArgs e = new TOnAVIDurationUpdatedEventArgs
                {
                    sender = Sender,
                    fileName = FileName,
                    frameCount = FrameCount,
                    frameRate = FrameRate,
                    duration = Duration
                };
                OnAVIDurationUpdated_(this, e);
                // Example: if a handler changes e.frameRate from 25 to 30 and leaves e.duration
                // alone, FrameRate comes back as 30 and Duration comes back unchanged. Realm,
                // server and frame count are never written back.
                FrameRate = e.frameRate;
                Duration = e.duration;
            }
        }

        private void OnBacktimedFramesCountReachedCb(IntPtr Object, IntPtr Sender)
        {
            if (OnBacktimedFramesCountReached_ != null)
            {
                OnBacktimedFramesCountReached_(this, new EventArgs());
            }
        }

        /// <summary>
        /// The percent, position, duration and comment values are passed through as given. No range
        /// check is applied to Percent.
        /// </summary>
        private void OnBitmapsLoadingProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration, string Comment)
        {
            if (OnBitmapsLoadingProgress_ != null)
            {
                TOnProgressCommentedEventArgs e = new TOnProgressCommentedEventArgs
                {
                    sender = Sender,
                    percent = Percent,
                    position = Position,
                    duration = Duration,
                    comment = Comment
                };
                OnBitmapsLoadingProgress_(this, e);
            }
        }

        /// <summary>
        /// Connected and ClientInfo are copied as given into TOnClientConnectionEventArgs. Object
        /// is not forwarded.
        /// </summary>
        private void OnClientConnectionCb(IntPtr Object, IntPtr Sender, bool Connected, string ClientInfo)
        {
            if (OnClientConnection_ != null)
            {
                TOnClientConnectionEventArgs e = new TOnClientConnectionEventArgs
                {
                    sender = Sender,
                    connected = Connected,
                    clientInfo = ClientInfo
                };
                OnClientConnection_(this, e);
            }
        }

        /// <summary>
        /// The int colour key is stored as received. No conversion to a colour type happens here.
        /// </summary>
        private void OnColorKeyChangeCb(IntPtr Object, IntPtr Sender, int ColorKey)
        {
            if (OnColorKeyChange_ != null)
            {
                TOnColorKeyChangeEventArgs e = new TOnColorKeyChangeEventArgs
                {
                    sender = Sender,
                    colorKey = ColorKey
                };
                OnColorKeyChange_(this, e);
            }
        }

        /// <summary>
        /// SourceFile, DestFile and Success are copied into the completed-args type. Nothing is
        /// returned to the caller.
        /// </summary>
        private void OnCopyPreallocDataCompletedCb(IntPtr Object, IntPtr Sender, string SourceFile, string DestFile, bool Success)
        {
            if (OnCopyPreallocDataCompleted_ != null)
            {
                TOnSourceFileToDestFileCompletedEventArgs e = new TOnSourceFileToDestFileCompletedEventArgs
                {
                    sender = Sender,
                    sourceFile = SourceFile,
                    destFile = DestFile,
                    success = Success
                };
                OnCopyPreallocDataCompleted_(this, e);
            }
        }

        /// <summary>
        /// Builds the same TOnProgressEventArgs that OnCreatePreallocFileProgressCb builds. Only
        /// the backing list it raises, OnCopyPreallocDataProgress_, differs.
        /// </summary>
        private void OnCopyPreallocDataProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration)
        {
            if (OnCopyPreallocDataProgress_ != null)
            {
                TOnProgressEventArgs e = new TOnProgressEventArgs
                {
                    sender = Sender,
                    percent = Percent,
                    position = Position,
                    duration = Duration
                };
                OnCopyPreallocDataProgress_(this, e);
            }
        }

        /// <summary>
        /// Only the two paths and Sender are forwarded.
        /// </summary>
        private void OnCopyPreallocDataStartedCb(IntPtr Object, IntPtr Sender, string SourceFile, string DestFile)
        {
            if (OnCopyPreallocDataStarted_ != null)
            {
                TOnSourceFileToDestFileStartedEventArgs e = new TOnSourceFileToDestFileStartedEventArgs
                {
                    sender = Sender,
                    sourceFile = SourceFile,
                    destFile = DestFile
                };
                OnCopyPreallocDataStarted_(this, e);
            }
        }

        /// <summary>
        /// TOnCreatePreallocatedFileCompletedEventArgs holds the file name and success flag, and no
        /// destination path.
        /// </summary>
        private void OnCreatePreallocFileCompletedCb(IntPtr Object, IntPtr Sender, string FileName, bool Success)
        {
            if (OnCreatePreallocFileCompleted_ != null)
            {
                TOnCreatePreallocatedFileCompletedEventArgs e = new TOnCreatePreallocatedFileCompletedEventArgs
                {
                    sender = Sender,
                    fileName = FileName,
                    success = Success
                };
                OnCreatePreallocFileCompleted_(this, e);
            }
        }

        /// <summary>
        /// Same args building as OnCopyPreallocDataProgressCb, but raised on
        /// OnCreatePreallocFileProgress_.
        /// </summary>
        private void OnCreatePreallocFileProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration)
        {
            if (OnCreatePreallocFileProgress_ != null)
            {
                TOnProgressEventArgs e = new TOnProgressEventArgs
                {
                    sender = Sender,
                    percent = Percent,
                    position = Position,
                    duration = Duration
                };
                OnCreatePreallocFileProgress_(this, e);
            }
        }

        /// <summary>
        /// The file name alone goes to handlers, through TOnFileNotificationEventArgs.
        /// </summary>
        private void OnCreatePreallocFileStartedCb(IntPtr Object, IntPtr Sender, string FileName)
        {
            if (OnCreatePreallocFileStarted_ != null)
            {
                TOnFileNotificationEventArgs e = new TOnFileNotificationEventArgs
                {
                    sender = Sender,
                    fileName = FileName
                };
                OnCreatePreallocFileStarted_(this, e);
            }
        }

        /// <summary>
        /// Drops both arguments and raises OnDblClick with a new EventArgs.
        /// </summary>
        private void OnDblClickCb(IntPtr Object, IntPtr Sender)
        {
            if (OnDblClick_ != null)
            {
                OnDblClick_(this, new EventArgs());
            }
        }

        /// <summary>
        /// Four values describe the change. For example, IsDeviceArrival false with IsVideoDevice
        /// true reaches handlers as a video device removal, along with its name and index.
        /// </summary>
        private void OnDeviceArrivalOrRemovalCb(IntPtr Object, IntPtr Sender, bool IsDeviceArrival, bool IsVideoDevice, string DeviceName, int DeviceIndex)
        {
            if (OnDeviceArrivalOrRemoval_ != null)
            {
                TOnDeviceArrivalOrRemovalEventArgs e = new TOnDeviceArrivalOrRemovalEventArgs
                {
                    sender = Sender,
                    isDeviceArrival = IsDeviceArrival,
                    isVideoDevice = IsVideoDevice,
                    deviceName = DeviceName,
                    deviceIndex = DeviceIndex
                };
                OnDeviceArrivalOrRemoval_(this, e);
            }
        }

        /// <summary>
        /// Raises OnDeviceLost with an empty EventArgs when at least one handler exists.
        /// </summary>
        private void OnDeviceLostCb(IntPtr Object, IntPtr Sender)
        {
            if (OnDeviceLost_ != null)
            {
                OnDeviceLost_(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises OnDeviceReconnected with an empty EventArgs.
        /// </summary>
        private void OnDeviceReconnectedCb(IntPtr Object, IntPtr Sender)
        {
            if (OnDeviceReconnected_ != null)
            {
                OnDeviceReconnected_(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises OnDeviceReconnecting with an empty EventArgs.
        /// </summary>
        private void OnDeviceReconnectingCb(IntPtr Object, IntPtr Sender)
        {
            if (OnDeviceReconnecting_ != null)
            {
                OnDeviceReconnecting_(this, new EventArgs());
            }
        }

        /// <summary>
        /// HostUrl, HostName and HostPort are forwarded as separate fields. This method does not
        /// build or parse any URL.
        /// </summary>
        private void OnDirectNetworkStreamingHostUrlCb(IntPtr Object, IntPtr Sender, string HostUrl, string HostName, int HostPort)
        {
            if (OnDirectNetworkStreamingHostUrl_ != null)
            {
                TOnDirectNetworkStreamingHostUrlEventArgs e = new TOnDirectNetworkStreamingHostUrlEventArgs
                {
                    sender = Sender,
                    hostUrl = HostUrl,
                    hostName = HostName,
                    hostPort = HostPort
                };
                OnDirectNetworkStreamingHostUrl_(this, e);
            }
        }

        /// <summary>
        /// Raises OnDiskFull with an empty EventArgs.
        /// </summary>
        private void OnDiskFullCb(IntPtr Object, IntPtr Sender)
        {
            if (OnDiskFull_ != null)
            {
                OnDiskFull_(this, new EventArgs());
            }
        }

        /// <summary>
        /// The state goes to handlers both as NewStateValue and NewStateLabel. This method does not
        /// check that the two agree.
        /// </summary>
        private void OnDVCommandCompletedCb(IntPtr Object, IntPtr Sender, int NewStateValue, string NewStateLabel)
        {
            if (OnDVCommandCompleted_ != null)
            {
                TOnDVCommandCompletedEventArgs e = new TOnDVCommandCompletedEventArgs
                {
                    sender = Sender,
                    newStateValue = NewStateValue,
                    newStateLabel = NewStateLabel
                };
                OnDVCommandCompleted_(this, e);
            }
        }

        /// <summary>
        /// deliverNewFrame starts at the incoming value. With no subscriber, or with handlers that
        /// leave it alone, DeliverNewFrame is returned unchanged.
        /// </summary>
        private void OnDVDiscontinuityCb(IntPtr Object, IntPtr Sender, ref bool DeliverNewFrame)
        {
            if (OnDVDiscontinuity_ != null)
            {
                TOnDVDiscontinuityEventArgs e = new TOnDVDiscontinuityEventArgs
                {
                    sender = Sender,
                    deliverNewFrame = DeliverNewFrame
                };
                OnDVDiscontinuity_(this, e);
                // Written back only inside the null check. The handlers' final choice on the
                // shared args decides the result.
                DeliverNewFrame = e.deliverNewFrame;
            }
        }

        /// <summary>
        /// The window handle is passed through as an IntPtr, together with the name and class
        /// strings.
        /// </summary>
        private void OnEnumerateWindowsCb(IntPtr Object, IntPtr Sender, IntPtr WindowHandle, string WindowName, string WindowClass)
        {
            if (OnEnumerateWindows_ != null)
            {
                TOnEnumerateWindowsEventArgs e = new TOnEnumerateWindowsEventArgs
                {
                    sender = Sender,
                    windowHandle = WindowHandle,
                    windowName = WindowName,
                    windowClass = WindowClass
                };
                OnEnumerateWindows_(this, e);
            }
        }

        /// <summary>
        /// rejectFilter starts with the caller's value, so handlers see the current decision before
        /// changing it.
        /// </summary>
        private void OnFilterSelectedCb(IntPtr Object, IntPtr Sender, string FilterName, ref bool RejectFilter)
        {
            if (OnFilterSelected_ != null)
            {
                TOnFilterSelectedEventArgs e = new TOnFilterSelectedEventArgs
                {
                    sender = Sender,
                    filterName = FilterName,
                    rejectFilter = RejectFilter
                };
                OnFilterSelected_(this, e);
                // Example: the caller passes false, and one handler sets e.rejectFilter to true;
                // RejectFilter then returns true. A later handler could set it back to false,
                // since the last write wins.
                RejectFilter = e.rejectFilter;
            }
        }

        /// <summary>
        /// Raises OnFirstFrameReceived with an empty EventArgs.
        /// </summary>
        private void OnFirstFrameReceivedCb(IntPtr Object, IntPtr Sender)
        {
            if (OnFirstFrameReceived_ != null)
            {
                OnFirstFrameReceived_(this, new EventArgs());
            }
        }

        /// <summary>
        /// FrameInfo and BitmapInfo are copied as pointer values only. The data they point at is
        /// not read here.
        /// </summary>
        private void OnFrameBitmapCb(IntPtr Object, IntPtr Sender, IntPtr FrameInfo, IntPtr BitmapInfo)
        {
            if (OnFrameBitmap_ != null)
            {
                TOnFrameBitmapEventArgs e = new TOnFrameBitmapEventArgs
                {
                    sender = Sender,
                    frameInfo = FrameInfo,
                    bitmapInfo = BitmapInfo
                };
                OnFrameBitmap_(this, e);
            }
        }

        /// <summary>
        /// Ten of the eleven parameters go into the args unchanged; Object is dropped.
        /// FrameBitmapHandle stays a raw IntPtr, and the bitmap itself is not touched here.
        /// </summary>
        private void OnFrameCaptureCompletedCb(IntPtr Object, IntPtr Sender, IntPtr FrameBitmapHandle, int BitmapWidth, int BitmapHeight, uint FrameNumber, long FrameTime, TFrameCaptureDest DestType, string FileName, bool Success, int FrameId)
        {
            if (OnFrameCaptureCompleted_ != null)
            {
                TOnFrameCaptureCompletedEventArgs e = new TOnFrameCaptureCompletedEventArgs
                {
                    sender = Sender,
                    frameBitmapHandle = FrameBitmapHandle,
                    bitmapWidth = BitmapWidth,
                    bitmapHeight = BitmapHeight,
                    frameNumber = FrameNumber,
                    frameTime = FrameTime,
                    destType = DestType,
                    fileName = FileName,
                    success = Success,
                    frameId = FrameId
                };
                OnFrameCaptureCompleted_(this, e);
            }
        }

        /// <summary>
        /// Dc arrives as a uint and is stored as a uint, next to the frame number, time and id.
        /// </summary>
        private void OnFrameOverlayUsingDCCb(IntPtr Object, IntPtr Sender, uint Dc, uint FrameNumber, long FrameTime, int FrameId)
        {
            if (OnFrameOverlayUsingDC_ != null)
            {
                TOnFrameOverlayUsingDCEventArgs e = new TOnFrameOverlayUsingDCEventArgs
                {
                    sender = Sender,
                    dc = Dc,
                    frameNumber = FrameNumber,
                    frameTime = FrameTime,
                    frameId = FrameId
                };
                OnFrameOverlayUsingDC_(this, e);
            }
        }

        /// <summary>
        /// The bitmap handle is forwarded as an IntPtr. Handlers get no width or height, unlike
        /// OnFrameCaptureCompletedCb.
        /// </summary>
        private void OnFrameOverlayUsingDIBCb(IntPtr Object, IntPtr Sender, IntPtr FrameBitmapHandle, uint FrameNumber, long FrameTime, int FrameId)
        {
            if (OnFrameOverlayUsingDIB_ != null)
            {
                TOnFrameOverlayUsingDIBEventArgs e = new TOnFrameOverlayUsingDIBEventArgs
                {
                    sender = Sender,
                    frameBitmapHandle = FrameBitmapHandle,
                    frameNumber = FrameNumber,
                    frameTime = FrameTime,
                    frameId = FrameId
                };
                OnFrameOverlayUsingDIB_(this, e);
            }
        }

        /// <summary>
        /// Frame number, time and id are copied without change. There is no ref parameter, so
        /// nothing flows back.
        /// </summary>
        private void OnFrameProgressCb(IntPtr Object, IntPtr Sender, uint FrameNumber, long FrameTime, int FrameId)
        {
            if (OnFrameProgress_ != null)
            {
                TOnFrameProgressEventArgs e = new TOnFrameProgressEventArgs
                {
                    sender = Sender,
                    frameNumber = FrameNumber,
                    frameTime = FrameTime,
                    frameId = FrameId
                };
                OnFrameProgress_(this, e);
            }
        }

        /// <summary>
        /// Only the FrameInfo pointer and Sender are forwarded.
        /// </summary>
        private void OnFrameProgress2Cb(IntPtr Object, IntPtr Sender, IntPtr FrameInfo)
        {
            if (OnFrameProgress2_ != null)
            {
                TOnFrameProgress2EventArgs e = new TOnFrameProgress2EventArgs
                {
                    sender = Sender,
                    frameInfo = FrameInfo
                };
                OnFrameProgress2_(this, e);
            }
        }

        /// <summary>
        /// Raises OnGraphBuilt with an empty EventArgs.
        /// </summary>
        private void OnGraphBuiltCb(IntPtr Object, IntPtr Sender)
        {
            if (OnGraphBuilt_ != null)
            {
                OnGraphBuilt_(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises OnInactive with an empty EventArgs.
        /// </summary>
        private void OnInactiveCb(IntPtr Object, IntPtr Sender)
        {
            if (OnInactive_ != null)
            {
                OnInactive_(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises OnLastCommandCompleted with an empty EventArgs.
        /// </summary>
        private void OnLastCommandCompletedCb(IntPtr Object, IntPtr Sender)
        {
            if (OnLastCommandCompleted_ != null)
            {
                OnLastCommandCompleted_(this, new EventArgs());
            }
        }

        /// <summary>
        /// LogType, Severity and InfoMsg are forwarded unchanged. Severity stays a string and is
        /// not mapped to any enum.
        /// </summary>
        private void OnLogCb(IntPtr Object, IntPtr Sender, TLogType LogType, string Severity, string InfoMsg)
        {
            if (OnLog_ != null)
            {
                TOnLogEventArgs e = new TOnLogEventArgs
                {
                    sender = Sender,
                    logType = LogType,
                    severity = Severity,
                    infoMsg = InfoMsg
                };
                OnLog_(this, e);
            }
        }
    }
}
