/*
 * Bridges callbacks from the native grabber object in m_VideoGrabber to ordinary .NET events on
 * VideoGrabber. Each public event keeps its subscribers in a multicast field. On add, it also
 * hands the native side a callback delegate that is created once and cached in a matching ...Cb
 * field. When the last subscriber is removed, it passes null to clear that callback. Each private
 * ...Cb method is a callback target: it does nothing unless a subscriber exists, packs its
 * arguments into an event-args object, and raises the event either inline or, when
 * IsDifferentThread() is true, through m_CurrentDispatcher.Invoke. Callbacks with ref parameters
 * copy the subscriber's edits from the args object back to the caller after the handler has run.
 */
using System;
using System.Windows.Threading;

namespace VidGrabNoForm
{
    public partial class VideoGrabber : IDisposable
    {
		/// <summary>
		/// Custom accessors keep the native registration in step with the subscriber list. Example:
		/// add A sets m_OnPreviewStarted to A, creates the callback delegate and registers it. Add
		/// B makes the field A+B and registers the same delegate again. Remove A leaves B, and the
		/// registration stays. Remove B makes the field null and clears the native callback.
		/// </summary>
		public event System.EventHandler OnPreviewStarted
		{
		    add
		    {
		        // The subscriber is combined in before registering. A callback fired as soon as
		        // registration takes effect therefore already finds a non-null handler, instead of
		        // being skipped by the null guard in the callback method.
		        m_OnPreviewStarted += value;
		        // The wrapper delegate is built only once and kept in a field. Every registration
		        // passes the same instance, and it stays referenced by this object for as long as
		        // the object lives, including between a remove and a later add.
		        if (m_OnPreviewStartedCb == null)
		        {
		            m_OnPreviewStartedCb = new TOnPreviewStartedCb(OnPreviewStartedCb);
		        }
		        // Runs on every add, not only the first. With several subscribers, the same cached
		        // delegate is handed over again each time.
		        _SetOnPreviewStarted(m_VideoGrabber, m_OnPreviewStartedCb);
		    }
		
		    remove
		    {
		        // Removing a handler that was never added leaves the field unchanged. If the field
		        // was already null, the null branch below clears the native callback a second
		        // time.
		        m_OnPreviewStarted -= value;
		        // Only an empty subscriber list unregisters. The cached m_OnPreviewStartedCb is
		        // not reset, so a later add reuses the same delegate instance.
		        if (m_OnPreviewStarted == null)
		            _SetOnPreviewStarted(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Same accessor scheme as OnPreviewStarted, but subscribers use
		/// OnRawAudioSampleEventHandler rather than System.EventHandler. The argument object they
		/// receive is decided by the target wrapped in TOnRawAudioSampleCb, not by these accessors.
		/// </summary>
		public event OnRawAudioSampleEventHandler OnRawAudioSample
		{
		    add
		    {
		        m_OnRawAudioSample += value;
		        if (m_OnRawAudioSampleCb == null)
		        {
		            m_OnRawAudioSampleCb = new TOnRawAudioSampleCb(OnRawAudioSampleCb);
		        }
		        // Re-registers even when m_OnRawAudioSampleCb was already registered by an earlier
		        // add. Registration is not tracked separately, so this repeat call is how the
		        // native side is kept current.
		        _SetOnRawAudioSample(m_VideoGrabber, m_OnRawAudioSampleCb);
		    }
		
		    remove
		    {
		        m_OnRawAudioSample -= value;
		        if (m_OnRawAudioSample == null)
		            _SetOnRawAudioSample(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Follows the same add/remove rules with its own handler type and its own cached
		/// TOnRawVideoSampleCb field. Its registration is independent of the audio sample event
		/// above.
		/// </summary>
		public event OnRawVideoSampleEventHandler OnRawVideoSample
		{
		    add
		    {
		        m_OnRawVideoSample += value;
		        if (m_OnRawVideoSampleCb == null)
		        {
		            m_OnRawVideoSampleCb = new TOnRawVideoSampleCb(OnRawVideoSampleCb);
		        }
		        _SetOnRawVideoSample(m_VideoGrabber, m_OnRawVideoSampleCb);
		    }
		
		    remove
		    {
		        m_OnRawVideoSample -= value;
		        // The null test reads the field after the removal. Only when the last raw video
		        // subscriber is gone is the native callback cleared.
		        if (m_OnRawVideoSample == null)
		            _SetOnRawVideoSample(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Completion notifications use the typed OnRecordingCompletedEventHandler. The first add
		/// creates TOnRecordingCompletedCb, and later adds reuse it.
		/// </summary>
		public event OnRecordingCompletedEventHandler OnRecordingCompleted
		{
		    add
		    {
		        m_OnRecordingCompleted += value;
		        if (m_OnRecordingCompletedCb == null)
		        {
		            m_OnRecordingCompletedCb = new TOnRecordingCompletedCb(OnRecordingCompletedCb);
		        }
		        _SetOnRecordingCompleted(m_VideoGrabber, m_OnRecordingCompletedCb);
		    }
		
		    remove
		    {
		        m_OnRecordingCompleted -= value;
		        if (m_OnRecordingCompleted == null)
		            _SetOnRecordingCompleted(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// A System.EventHandler event, so subscribers get no payload beyond the sender and the
		/// args object the wrapped callback supplies.
		/// </summary>
		public event System.EventHandler OnRecordingPaused
		{
		    add
		    {
		        m_OnRecordingPaused += value;
		        if (m_OnRecordingPausedCb == null)
		        {
		            m_OnRecordingPausedCb = new TOnRecordingPausedCb(OnRecordingPausedCb);
		        }
		        _SetOnRecordingPaused(m_VideoGrabber, m_OnRecordingPausedCb);
		    }
		
		    remove
		    {
		        m_OnRecordingPaused -= value;
		        if (m_OnRecordingPaused == null)
		            _SetOnRecordingPaused(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Same lazily created, cached callback pattern. Clearing with null happens only when
		/// m_OnRecordingReadyToStart becomes empty.
		/// </summary>
		public event System.EventHandler OnRecordingReadyToStart
		{
		    add
		    {
		        m_OnRecordingReadyToStart += value;
		        if (m_OnRecordingReadyToStartCb == null)
		        {
		            m_OnRecordingReadyToStartCb = new TOnRecordingReadyToStartCb(OnRecordingReadyToStartCb);
		        }
		        _SetOnRecordingReadyToStart(m_VideoGrabber, m_OnRecordingReadyToStartCb);
		    }
		
		    remove
		    {
		        m_OnRecordingReadyToStart -= value;
		        if (m_OnRecordingReadyToStart == null)
		            _SetOnRecordingReadyToStart(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Typed OnRecordingStartedEventHandler. The add path registers m_OnRecordingStartedCb
		/// again on every subscription.
		/// </summary>
		public event OnRecordingStartedEventHandler OnRecordingStarted
		{
		    add
		    {
		        m_OnRecordingStarted += value;
		        if (m_OnRecordingStartedCb == null)
		        {
		            m_OnRecordingStartedCb = new TOnRecordingStartedCb(OnRecordingStartedCb);
		        }
		        _SetOnRecordingStarted(m_VideoGrabber, m_OnRecordingStartedCb);
		    }
		
		    remove
		    {
		        m_OnRecordingStarted -= value;
		        if (m_OnRecordingStarted == null)
		            _SetOnRecordingStarted(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Each reencoding event keeps its own subscriber field and its own cached callback.
		/// Removing subscribers from one does not unregister the others.
		/// </summary>
		public event OnReencodingCompletedEventHandler OnReencodingCompleted
		{
		    add
		    {
		        m_OnReencodingCompleted += value;
		        if (m_OnReencodingCompletedCb == null)
		        {
		            m_OnReencodingCompletedCb = new TOnReencodingCompletedCb(OnReencodingCompletedCb);
		        }
		        _SetOnReencodingCompleted(m_VideoGrabber, m_OnReencodingCompletedCb);
		    }
		
		    remove
		    {
		        m_OnReencodingCompleted -= value;
		        if (m_OnReencodingCompleted == null)
		            _SetOnReencodingCompleted(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Progress subscribers share one native registration. With three handlers attached, a
		/// single native call reaches all three through the multicast field.
		/// </summary>
		public event OnReencodingProgressEventHandler OnReencodingProgress
		{
		    add
		    {
		        m_OnReencodingProgress += value;
		        if (m_OnReencodingProgressCb == null)
		        {
		            m_OnReencodingProgressCb = new TOnReencodingProgressCb(OnReencodingProgressCb);
		        }
		        _SetOnReencodingProgress(m_VideoGrabber, m_OnReencodingProgressCb);
		    }
		
		    remove
		    {
		        m_OnReencodingProgress -= value;
		        if (m_OnReencodingProgress == null)
		            _SetOnReencodingProgress(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Same scheme. The delegate passed to _SetOnReencodingStarted is the cached instance,
		/// never a fresh one after the first add.
		/// </summary>
		public event OnReencodingStartedEventHandler OnReencodingStarted
		{
		    add
		    {
		        m_OnReencodingStarted += value;
		        if (m_OnReencodingStartedCb == null)
		        {
		            m_OnReencodingStartedCb = new TOnReencodingStartedCb(OnReencodingStartedCb);
		        }
		        _SetOnReencodingStarted(m_VideoGrabber, m_OnReencodingStartedCb);
		    }
		
		    remove
		    {
		        m_OnReencodingStarted -= value;
		        if (m_OnReencodingStarted == null)
		            _SetOnReencodingStarted(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// A System.EventHandler event with the usual add-then-register and last-remove-clears
		/// order.
		/// </summary>
		public event System.EventHandler OnReinitializing
		{
		    add
		    {
		        m_OnReinitializing += value;
		        if (m_OnReinitializingCb == null)
		        {
		            m_OnReinitializingCb = new TOnReinitializingCb(OnReinitializingCb);
		        }
		        _SetOnReinitializing(m_VideoGrabber, m_OnReinitializingCb);
		    }
		
		    remove
		    {
		        m_OnReinitializing -= value;
		        if (m_OnReinitializing == null)
		            _SetOnReinitializing(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Typed OnResizeVideoEventHandler. Unsubscribing every handler passes null, while
		/// m_OnResizeVideoCb remains cached for reuse.
		/// </summary>
		public event OnResizeVideoEventHandler OnResizeVideo
		{
		    add
		    {
		        m_OnResizeVideo += value;
		        if (m_OnResizeVideoCb == null)
		        {
		            m_OnResizeVideoCb = new TOnResizeVideoCb(OnResizeVideoCb);
		        }
		        _SetOnResizeVideo(m_VideoGrabber, m_OnResizeVideoCb);
		    }
		
		    remove
		    {
		        m_OnResizeVideo -= value;
		        if (m_OnResizeVideo == null)
		            _SetOnResizeVideo(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Same accessor scheme. The handler type OnTextOverlayScrollingCompletedEventHandler fixes
		/// the signature subscribers must match.
		/// </summary>
		public event OnTextOverlayScrollingCompletedEventHandler OnTextOverlayScrollingCompleted
		{
		    add
		    {
		        m_OnTextOverlayScrollingCompleted += value;
		        if (m_OnTextOverlayScrollingCompletedCb == null)
		        {
		            m_OnTextOverlayScrollingCompletedCb = new TOnTextOverlayScrollingCompletedCb(OnTextOverlayScrollingCompletedCb);
		        }
		        _SetOnTextOverlayScrollingCompleted(m_VideoGrabber, m_OnTextOverlayScrollingCompletedCb);
		    }
		
		    remove
		    {
		        m_OnTextOverlayScrollingCompleted -= value;
		        if (m_OnTextOverlayScrollingCompleted == null)
		            _SetOnTextOverlayScrollingCompleted(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Registration follows the subscriber count: any non-empty list keeps
		/// m_OnThirdPartyFilterConnectedCb registered, and an empty list clears it.
		/// </summary>
		public event OnThirdPartyFilterConnectedEventHandler OnThirdPartyFilterConnected
		{
		    add
		    {
		        m_OnThirdPartyFilterConnected += value;
		        if (m_OnThirdPartyFilterConnectedCb == null)
		        {
		            m_OnThirdPartyFilterConnectedCb = new TOnThirdPartyFilterConnectedCb(OnThirdPartyFilterConnectedCb);
		        }
		        _SetOnThirdPartyFilterConnected(m_VideoGrabber, m_OnThirdPartyFilterConnectedCb);
		    }
		
		    remove
		    {
		        m_OnThirdPartyFilterConnected -= value;
		        if (m_OnThirdPartyFilterConnected == null)
		            _SetOnThirdPartyFilterConnected(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Uses the same accessors as the other events. The TOnThreadSyncCb wrapper is created on
		/// first add and kept afterwards.
		/// </summary>
		public event OnThreadSyncEventHandler OnThreadSync
		{
		    add
		    {
		        m_OnThreadSync += value;
		        if (m_OnThreadSyncCb == null)
		        {
		            m_OnThreadSyncCb = new TOnThreadSyncCb(OnThreadSyncCb);
		        }
		        _SetOnThreadSync(m_VideoGrabber, m_OnThreadSyncCb);
		    }
		
		    remove
		    {
		        m_OnThreadSync -= value;
		        if (m_OnThreadSync == null)
		            _SetOnThreadSync(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// A System.EventHandler event. Add and remove change only this event's fields and native
		/// registration.
		/// </summary>
		public event System.EventHandler OnTVChannelScanCompleted
		{
		    add
		    {
		        m_OnTVChannelScanCompleted += value;
		        if (m_OnTVChannelScanCompletedCb == null)
		        {
		            m_OnTVChannelScanCompletedCb = new TOnTVChannelScanCompletedCb(OnTVChannelScanCompletedCb);
		        }
		        _SetOnTVChannelScanCompleted(m_VideoGrabber, m_OnTVChannelScanCompletedCb);
		    }
		
		    remove
		    {
		        m_OnTVChannelScanCompleted -= value;
		        if (m_OnTVChannelScanCompleted == null)
		            _SetOnTVChannelScanCompleted(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Typed OnTVChannelScanStartedEventHandler with the cached TOnTVChannelScanStartedCb
		/// wrapper.
		/// </summary>
		public event OnTVChannelScanStartedEventHandler OnTVChannelScanStarted
		{
		    add
		    {
		        m_OnTVChannelScanStarted += value;
		        if (m_OnTVChannelScanStartedCb == null)
		        {
		            m_OnTVChannelScanStartedCb = new TOnTVChannelScanStartedCb(OnTVChannelScanStartedCb);
		        }
		        _SetOnTVChannelScanStarted(m_VideoGrabber, m_OnTVChannelScanStartedCb);
		    }
		
		    remove
		    {
		        m_OnTVChannelScanStarted -= value;
		        if (m_OnTVChannelScanStarted == null)
		            _SetOnTVChannelScanStarted(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Same scheme. A duplicate add of one handler appears twice in the multicast list and
		/// needs two removes before the native callback is cleared.
		/// </summary>
		public event OnTVChannelSelectedEventHandler OnTVChannelSelected
		{
		    add
		    {
		        m_OnTVChannelSelected += value;
		        if (m_OnTVChannelSelectedCb == null)
		        {
		            m_OnTVChannelSelectedCb = new TOnTVChannelSelectedCb(OnTVChannelSelectedCb);
		        }
		        _SetOnTVChannelSelected(m_VideoGrabber, m_OnTVChannelSelectedCb);
		    }
		
		    remove
		    {
		        m_OnTVChannelSelected -= value;
		        if (m_OnTVChannelSelected == null)
		            _SetOnTVChannelSelected(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Typed OnVideoCompressionSettingsEventHandler. The registration call repeats on each add
		/// with the same cached delegate.
		/// </summary>
		public event OnVideoCompressionSettingsEventHandler OnVideoCompressionSettings
		{
		    add
		    {
		        m_OnVideoCompressionSettings += value;
		        if (m_OnVideoCompressionSettingsCb == null)
		        {
		            m_OnVideoCompressionSettingsCb = new TOnVideoCompressionSettingsCb(OnVideoCompressionSettingsCb);
		        }
		        _SetOnVideoCompressionSettings(m_VideoGrabber, m_OnVideoCompressionSettingsCb);
		    }
		
		    remove
		    {
		        m_OnVideoCompressionSettings -= value;
		        if (m_OnVideoCompressionSettings == null)
		            _SetOnVideoCompressionSettings(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// System.EventHandler event. The last remove passes null to _SetOnVideoDeviceSelected and
		/// leaves the cached wrapper in place.
		/// </summary>
		public event System.EventHandler OnVideoDeviceSelected
		{
		    add
		    {
		        m_OnVideoDeviceSelected += value;
		        if (m_OnVideoDeviceSelectedCb == null)
		        {
		            m_OnVideoDeviceSelectedCb = new TOnVideoDeviceSelectedCb(OnVideoDeviceSelectedCb);
		        }
		        _SetOnVideoDeviceSelected(m_VideoGrabber, m_OnVideoDeviceSelectedCb);
		    }
		
		    remove
		    {
		        m_OnVideoDeviceSelected -= value;
		        if (m_OnVideoDeviceSelected == null)
		            _SetOnVideoDeviceSelected(m_VideoGrabber, null);
		    }
		}
		/// <summary>
		/// Same accessor scheme. Its callback wrapper is registered only while at least one
		/// subscriber is attached.
		/// </summary>
		public event OnVideoFromBitmapsNextFrameNeededEventHandler OnVideoFromBitmapsNextFrameNeeded
		{
		    add
		    {
		        m_OnVideoFromBitmapsNextFrameNeeded += value;
		        if (m_OnVideoFromBitmapsNextFrameNeededCb == null)
		        {
		            m_OnVideoFromBitmapsNextFrameNeededCb = new TOnVideoFromBitmapsNextFrameNeededCb(OnVideoFromBitmapsNextFrameNeededCb);
		        }
		        _SetOnVideoFromBitmapsNextFrameNeeded(m_VideoGrabber, m_OnVideoFromBitmapsNextFrameNeededCb);
		    }
		
		    remove
		    {
		        m_OnVideoFromBitmapsNextFrameNeeded -= value;
		        if (m_OnVideoFromBitmapsNextFrameNeeded == null)
		            _SetOnVideoFromBitmapsNextFrameNeeded(m_VideoGrabber, null);
		    }
		}
        /// <summary>
        /// Target for a data-less native notification. Nothing is allocated or dispatched while no
        /// subscriber is attached. Handlers see this wrapper as sender and get a fresh EventArgs,
        /// and the native Object and Sender pointers are not passed on.
        /// </summary>
        private void OnAudioDeviceSelectedCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (m_OnAudioDeviceSelected != null)
            {
                EventArgs e = new EventArgs();
                // On a foreign thread the handler is marshalled through m_CurrentDispatcher;
                // otherwise it runs inline. A System.Windows.Threading Dispatcher's Invoke waits
                // for the delegate to finish, so in both branches the callback returns only after
                // the handler has run.
                if (IsDifferentThread())
                {
                    // The anonymous method is cast to DoAction because Invoke takes a Delegate.
                    // The empty object array supplies the zero arguments this parameterless
                    // delegate expects.
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnAudioDeviceSelected((object)this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnAudioDeviceSelected((object)this, e);
                }
            }
        }

        /// <summary>
        /// The four level readings are copied unchanged into TOnAudioPeakEventArgs, with no scaling
        /// here. The native Sender pointer travels in e.sender, while the handler's sender argument
        /// is this wrapper.
        /// </summary>
        private void OnAudioPeakCb(System.IntPtr Object, System.IntPtr Sender, Double Left_Percent, Double Left_DB, Double Right_Percent, Double Right_DB)
        {
            if (m_OnAudioPeak != null)
            {
                TOnAudioPeakEventArgs e = new TOnAudioPeakEventArgs();
                e.sender = Sender;
                e.left_Percent = Left_Percent;
                e.left_DB = Left_DB;
                e.right_Percent = Right_Percent;
                e.right_DB = Right_DB;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnAudioPeak(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnAudioPeak(this, e);
                }
            }
        }

        /// <summary>
        /// Username and Password are ref parameters. Their incoming values seed e.username and
        /// e.password, and whatever the handler leaves there is written back to the native caller.
        /// Example: a handler that sets e.username to "operator" makes Username "operator" when the
        /// callback returns. With no subscriber, both ref values are left exactly as passed in.
        /// </summary>
        private void OnAuthenticationNeededCb(System.IntPtr Object, System.IntPtr Sender, TAuthenticationType AuthenticationType, String Realm, String Server, ref String Username, ref String Password)
        {
            if (m_OnAuthenticationNeeded != null)
            {
                TOnAuthenticationNeededEventArgs e = new TOnAuthenticationNeededEventArgs();
                e.sender = Sender;
                e.authenticationType = AuthenticationType;
                e.realm = Realm;
                e.server = Server;
                e.username = Username;
                e.password = Password;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnAuthenticationNeeded(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnAuthenticationNeeded(this, e);
                }
                // The write-back sits after both branches, so it applies whether the handler ran
                // inline or through the dispatcher. It is safe to read e here only because both
                // paths have finished running the handler.
                Username = e.username;
                Password = e.password;
            }
        }

        /// <summary>
        /// FileName and FrameCount are input only; FrameRate and Duration flow back. A handler that
        /// changes e.fileName or e.frameCount has no effect on the caller.
        /// </summary>
        private void OnAVIDurationUpdatedCb(System.IntPtr Object, System.IntPtr Sender, String FileName, uint FrameCount, ref Double FrameRate, ref long Duration)
        {
            if (m_OnAVIDurationUpdated != null)
            {
                TOnAVIDurationUpdatedEventArgs e = new TOnAVIDurationUpdatedEventArgs();
                e.sender = Sender;
                e.fileName = FileName;
                e.frameCount = FrameCount;
                e.frameRate = FrameRate;
                e.duration = Duration;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnAVIDurationUpdated(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnAVIDurationUpdated(this, e);
                }
                // Copies the possibly adjusted values back. If the handler leaves them alone, the
                // inputs return unchanged, so a FrameRate of 25.0 in gives 25.0 out.
                FrameRate = e.frameRate;
                Duration = e.duration;
            }
        }

        /// <summary>
        /// Another data-less notification with the same guard-then-dispatch shape as
        /// OnAudioDeviceSelectedCb. Nothing is returned to the native caller.
        /// </summary>
        private void OnBacktimedFramesCountReachedCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (m_OnBacktimedFramesCountReached != null)
            {
                EventArgs e = new EventArgs();
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnBacktimedFramesCountReached((object)this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnBacktimedFramesCountReached((object)this, e);
                }
            }
        }

        /// <summary>
        /// Percent, Position, Duration and Comment are forwarded as received. Percent comes from
        /// the caller and is not computed from Position and Duration here.
        /// </summary>
        private void OnBitmapsLoadingProgressCb(System.IntPtr Object, System.IntPtr Sender, int Percent, long Position, long Duration, String Comment)
        {
            if (m_OnBitmapsLoadingProgress != null)
            {
                TOnProgressCommentedEventArgs e = new TOnProgressCommentedEventArgs();
                e.sender = Sender;
                e.percent = Percent;
                e.position = Position;
                e.duration = Duration;
                e.comment = Comment;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnBitmapsLoadingProgress(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnBitmapsLoadingProgress(this, e);
                }
            }
        }

        /// <summary>
        /// Connects and disconnects arrive through the same callback, so one handler receives both
        /// and must branch on e.connected. ClientInfo is passed through untouched.
        /// </summary>
        private void OnClientConnectionCb(System.IntPtr Object, System.IntPtr Sender, bool Connected, String ClientInfo)
        {
            if (m_OnClientConnection != null)
            {
                TOnClientConnectionEventArgs e = new TOnClientConnectionEventArgs();
                e.sender = Sender;
                e.connected = Connected;
                e.clientInfo = ClientInfo;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnClientConnection(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnClientConnection(this, e);
                }
            }
        }

        /// <summary>
        /// ColorKey arrives as an int and is placed in e.colorKey without conversion.
        /// </summary>
        private void OnColorKeyChangeCb(System.IntPtr Object, System.IntPtr Sender, int ColorKey)
        {
            if (m_OnColorKeyChange != null)
            {
                TOnColorKeyChangeEventArgs e = new TOnColorKeyChangeEventArgs();
                e.sender = Sender;
                e.colorKey = ColorKey;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnColorKeyChange(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnColorKeyChange(this, e);
                }
            }
        }

        /// <summary>
        /// Both paths and the success flag travel together in one args object. Nothing is returned
        /// to the caller, so the handler can only observe the outcome.
        /// </summary>
        private void OnCopyPreallocDataCompletedCb(System.IntPtr Object, System.IntPtr Sender, String SourceFile, String DestFile, bool Success)
        {
            if (m_OnCopyPreallocDataCompleted != null)
            {
                TOnSourceFileToDestFileCompletedEventArgs e = new TOnSourceFileToDestFileCompletedEventArgs();
                e.sender = Sender;
                e.sourceFile = SourceFile;
                e.destFile = DestFile;
                e.success = Success;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnCopyPreallocDataCompleted(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnCopyPreallocDataCompleted(this, e);
                }
            }
        }

        /// <summary>
        /// Fills TOnProgressEventArgs field by field, exactly as OnCreatePreallocFileProgressCb
        /// does. Only the target event differs.
        /// </summary>
        private void OnCopyPreallocDataProgressCb(System.IntPtr Object, System.IntPtr Sender, int Percent, long Position, long Duration)
        {
            if (m_OnCopyPreallocDataProgress != null)
            {
                TOnProgressEventArgs e = new TOnProgressEventArgs();
                e.sender = Sender;
                e.percent = Percent;
                e.position = Position;
                e.duration = Duration;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnCopyPreallocDataProgress(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnCopyPreallocDataProgress(this, e);
                }
            }
        }

        /// <summary>
        /// Carries only the source and destination paths, with no success flag and nothing
        /// returned.
        /// </summary>
        private void OnCopyPreallocDataStartedCb(System.IntPtr Object, System.IntPtr Sender, String SourceFile, String DestFile)
        {
            if (m_OnCopyPreallocDataStarted != null)
            {
                TOnSourceFileToDestFileStartedEventArgs e = new TOnSourceFileToDestFileStartedEventArgs();
                e.sender = Sender;
                e.sourceFile = SourceFile;
                e.destFile = DestFile;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnCopyPreallocDataStarted(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnCopyPreallocDataStarted(this, e);
                }
            }
        }

        /// <summary>
        /// File name and success flag are forwarded. Neither is a ref parameter, so handler edits
        /// to e are discarded.
        /// </summary>
        private void OnCreatePreallocFileCompletedCb(System.IntPtr Object, System.IntPtr Sender, String FileName, bool Success)
        {
            if (m_OnCreatePreallocFileCompleted != null)
            {
                TOnCreatePreallocatedFileCompletedEventArgs e = new TOnCreatePreallocatedFileCompletedEventArgs();
                e.sender = Sender;
                e.fileName = FileName;
                e.success = Success;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnCreatePreallocFileCompleted(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnCreatePreallocFileCompleted(this, e);
                }
            }
        }

        /// <summary>
        /// Same progress packing as OnCopyPreallocDataProgressCb, but raised through
        /// m_OnCreatePreallocFileProgress.
        /// </summary>
        private void OnCreatePreallocFileProgressCb(System.IntPtr Object, System.IntPtr Sender, int Percent, long Position, long Duration)
        {
            if (m_OnCreatePreallocFileProgress != null)
            {
                TOnProgressEventArgs e = new TOnProgressEventArgs();
                e.sender = Sender;
                e.percent = Percent;
                e.position = Position;
                e.duration = Duration;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnCreatePreallocFileProgress(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnCreatePreallocFileProgress(this, e);
                }
            }
        }



        /// <summary>
        /// Wraps a single file name in TOnFileNotificationEventArgs.
        /// </summary>
        private void OnCreatePreallocFileStartedCb(System.IntPtr Object, System.IntPtr Sender, String FileName)
        {
            if (m_OnCreatePreallocFileStarted != null)
            {
                TOnFileNotificationEventArgs e = new TOnFileNotificationEventArgs();
                e.sender = Sender;
                e.fileName = FileName;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnCreatePreallocFileStarted(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnCreatePreallocFileStarted(this, e);
                }
            }
        }

        /// <summary>
        /// Data-less callback. If no subscriber is attached when the native call arrives, the
        /// notification is dropped rather than queued.
        /// </summary>
        private void OnDblClickCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (m_OnDblClick != null)
            {
                EventArgs e = new EventArgs();
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnDblClick((object)this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnDblClick((object)this, e);
                }
            }
        }

        /// <summary>
        /// Two flags give four cases: arrival or removal, video device or not. For example,
        /// IsDeviceArrival false with IsVideoDevice true reports a video device being removed.
        /// DeviceName and DeviceIndex are forwarded as received.
        /// </summary>
        private void OnDeviceArrivalOrRemovalCb(System.IntPtr Object, System.IntPtr Sender, bool IsDeviceArrival, bool IsVideoDevice, String DeviceName, int DeviceIndex)
        {
            if (m_OnDeviceArrivalOrRemoval != null)
            {
                TOnDeviceArrivalOrRemovalEventArgs e = new TOnDeviceArrivalOrRemovalEventArgs();
                e.sender = Sender;
                e.isDeviceArrival = IsDeviceArrival;
                e.isVideoDevice = IsVideoDevice;
                e.deviceName = DeviceName;
                e.deviceIndex = DeviceIndex;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnDeviceArrivalOrRemoval(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnDeviceArrivalOrRemoval(this, e);
                }
            }
        }

        /// <summary>
        /// Data-less callback. The handler gets this wrapper as sender and a new EventArgs on each
        /// call.
        /// </summary>
        private void OnDeviceLostCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (m_OnDeviceLost != null)
            {
                EventArgs e = new EventArgs();
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnDeviceLost((object)this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnDeviceLost((object)this, e);
                }
            }
        }

        /// <summary>
        /// Same shape as OnDeviceLostCb, raised through m_OnDeviceReconnected instead.
        /// </summary>
        private void OnDeviceReconnectedCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (m_OnDeviceReconnected != null)
            {
                EventArgs e = new EventArgs();
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnDeviceReconnected((object)this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnDeviceReconnected((object)this, e);
                }
            }
        }

        /// <summary>
        /// Same shape again, targeting m_OnDeviceReconnecting. The synchronous dispatch means the
        /// native caller waits while the handler runs.
        /// </summary>
        private void OnDeviceReconnectingCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (m_OnDeviceReconnecting != null)
            {
                EventArgs e = new EventArgs();
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnDeviceReconnecting((object)this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnDeviceReconnecting((object)this, e);
                }
            }
        }

        /// <summary>
        /// URL, host name and port are forwarded as three separate values. HostUrl is not parsed or
        /// checked against the other two here.
        /// </summary>
        private void OnDirectNetworkStreamingHostUrlCb(System.IntPtr Object, System.IntPtr Sender, String HostUrl, String HostName, int HostPort)
        {
            if (m_OnDirectNetworkStreamingHostUrl != null)
            {
                TOnDirectNetworkStreamingHostUrlEventArgs e = new TOnDirectNetworkStreamingHostUrlEventArgs();
                e.sender = Sender;
                e.hostUrl = HostUrl;
                e.hostName = HostName;
                e.hostPort = HostPort;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnDirectNetworkStreamingHostUrl(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnDirectNetworkStreamingHostUrl(this, e);
                }
            }
        }

        /// <summary>
        /// Data-less callback with the same guard and thread check as the others.
        /// </summary>
        private void OnDiskFullCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (m_OnDiskFull != null)
            {
                EventArgs e = new EventArgs();
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnDiskFull((object)this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnDiskFull((object)this, e);
                }
            }
        }

        /// <summary>
        /// The numeric and text forms of the new state are forwarded side by side, as received.
        /// </summary>
        private void OnDVCommandCompletedCb(System.IntPtr Object, System.IntPtr Sender, int NewStateValue, string NewStateLabel)
        {
            if (m_OnDVCommandCompleted != null)
            {
                TOnDVCommandCompletedEventArgs e = new TOnDVCommandCompletedEventArgs();
                e.sender = Sender;
                e.newStateValue = NewStateValue;
                e.newStateLabel = NewStateLabel;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnDVCommandCompleted(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnDVCommandCompleted(this, e);
                }
            }
        }

        /// <summary>
        /// DeliverNewFrame is ref: its incoming value becomes e.deliverNewFrame, and the handler's
        /// final value is written back. Example: the native side passes true, the handler sets
        /// false, and the callback returns false. Without a subscriber the value stays true.
        /// </summary>
        private void OnDVDiscontinuityCb(System.IntPtr Object, System.IntPtr Sender, ref bool DeliverNewFrame)
        {
            if (m_OnDVDiscontinuity != null)
            {
                TOnDVDiscontinuityEventArgs e = new TOnDVDiscontinuityEventArgs();
                e.sender = Sender;
                e.deliverNewFrame = DeliverNewFrame;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnDVDiscontinuity(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnDVDiscontinuity(this, e);
                }
                // Reads e only after the handler finished, so an inline or dispatched handler's
                // change reaches the caller the same way.
                DeliverNewFrame = e.deliverNewFrame;
            }
        }

        /// <summary>
        /// Each call carries one window handle with its name and class. The handle is forwarded as
        /// a raw IntPtr, without any lookup.
        /// </summary>
        private void OnEnumerateWindowsCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr WindowHandle, string WindowName, string WindowClass)
        {
            if (m_OnEnumerateWindows != null)
            {
                TOnEnumerateWindowsEventArgs e = new TOnEnumerateWindowsEventArgs();
                e.sender = Sender;
                e.windowHandle = WindowHandle;
                e.windowName = WindowName;
                e.windowClass = WindowClass;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnEnumerateWindows(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnEnumerateWindows(this, e);
                }
            }
        }

        /// <summary>
        /// Whatever the handler leaves in e.rejectFilter is copied back into RejectFilter. With
        /// several subscribers, all share one args object and run in order, so the last one to
        /// write the flag decides the result.
        /// </summary>
        private void OnFilterSelectedCb(System.IntPtr Object, System.IntPtr Sender, string FilterName, ref bool RejectFilter)
        {
            if (m_OnFilterSelected != null)
            {
                TOnFilterSelectedEventArgs e = new TOnFilterSelectedEventArgs();
                e.sender = Sender;
                e.filterName = FilterName;
                e.rejectFilter = RejectFilter;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnFilterSelected(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnFilterSelected(this, e);
                }
                // Without this copy, the handler's decision would never reach the native caller,
                // because e is a separate object from the ref parameter.
                RejectFilter = e.rejectFilter;
            }
        }

        /// <summary>
        /// Data-less callback, dispatched the same way as OnGraphBuiltCb and the other
        /// parameterless ones.
        /// </summary>
        private void OnFirstFrameReceivedCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (m_OnFirstFrameReceived != null)
            {
                EventArgs e = new EventArgs();
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnFirstFrameReceived((object)this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnFirstFrameReceived((object)this, e);
                }
            }
        }

        /// <summary>
        /// FrameInfo and BitmapInfo are raw pointers forwarded unchanged. The handler runs before
        /// this callback returns, so it sees them while the native call is still in progress.
        /// </summary>
        private void OnFrameBitmapCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr FrameInfo, System.IntPtr BitmapInfo)
        {
            if (m_OnFrameBitmap != null)
            {
                TOnFrameBitmapEventArgs e = new TOnFrameBitmapEventArgs();
                e.sender = Sender;
                e.frameInfo = FrameInfo;
                e.bitmapInfo = BitmapInfo;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnFrameBitmap(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnFrameBitmap(this, e);
                }
            }
        }

        /// <summary>
        /// Ten values are copied one by one, including the raw FrameBitmapHandle and the Success
        /// flag. Nothing flows back, so the handler must branch on e.success itself.
        /// </summary>
        private void OnFrameCaptureCompletedCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr FrameBitmapHandle, int BitmapWidth, int BitmapHeight, uint FrameNumber, long FrameTime, TFrameCaptureDest DestType, String FileName, bool Success, int FrameId)
        {
            if (m_OnFrameCaptureCompleted != null)
            {
                TOnFrameCaptureCompletedEventArgs e = new TOnFrameCaptureCompletedEventArgs();
                e.sender = Sender;
                e.frameBitmapHandle = FrameBitmapHandle;
                e.bitmapWidth = BitmapWidth;
                e.bitmapHeight = BitmapHeight;
                e.frameNumber = FrameNumber;
                e.frameTime = FrameTime;
                e.destType = DestType;
                e.fileName = FileName;
                e.success = Success;
                e.frameId = FrameId;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnFrameCaptureCompleted(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnFrameCaptureCompleted(this, e);
                }
            }
        }

        /// <summary>
        /// Dc arrives as a uint and is forwarded in e.dc as-is, together with the frame number,
        /// time and id.
        /// </summary>
        private void OnFrameOverlayUsingDCCb(System.IntPtr Object, System.IntPtr Sender, uint Dc, uint FrameNumber, long FrameTime, int FrameId)
        {
            if (m_OnFrameOverlayUsingDC != null)
            {
                TOnFrameOverlayUsingDCEventArgs e = new TOnFrameOverlayUsingDCEventArgs();
                e.sender = Sender;
                e.dc = Dc;
                e.frameNumber = FrameNumber;
                e.frameTime = FrameTime;
                e.frameId = FrameId;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnFrameOverlayUsingDC(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnFrameOverlayUsingDC(this, e);
                }
            }
        }

        /// <summary>
        /// Like the DC variant, but it hands over a bitmap handle pointer instead of Dc. The
        /// handler runs before the native call returns.
        /// </summary>
        private void OnFrameOverlayUsingDIBCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr FrameBitmapHandle, uint FrameNumber, long FrameTime, int FrameId)
        {
            if (m_OnFrameOverlayUsingDIB != null)
            {
                TOnFrameOverlayUsingDIBEventArgs e = new TOnFrameOverlayUsingDIBEventArgs();
                e.sender = Sender;
                e.frameBitmapHandle = FrameBitmapHandle;
                e.frameNumber = FrameNumber;
                e.frameTime = FrameTime;
                e.frameId = FrameId;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnFrameOverlayUsingDIB(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnFrameOverlayUsingDIB(this, e);
                }
            }
        }

        /// <summary>
        /// Forwards only frame number, time and id. No pointers are involved, so e is
        /// self-contained after the call.
        /// </summary>
        private void OnFrameProgressCb(System.IntPtr Object, System.IntPtr Sender, uint FrameNumber, long FrameTime, int FrameId)
        {
            if (m_OnFrameProgress != null)
            {
                TOnFrameProgressEventArgs e = new TOnFrameProgressEventArgs();
                e.sender = Sender;
                e.frameNumber = FrameNumber;
                e.frameTime = FrameTime;
                e.frameId = FrameId;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnFrameProgress(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnFrameProgress(this, e);
                }
            }
        }

        /// <summary>
        /// Passes a single FrameInfo pointer through e.frameInfo without reading it.
        /// </summary>
        private void OnFrameProgress2Cb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr FrameInfo)
        {
            if (m_OnFrameProgress2 != null)
            {
                TOnFrameProgress2EventArgs e = new TOnFrameProgress2EventArgs();
                e.sender = Sender;
                e.frameInfo = FrameInfo;
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnFrameProgress2(this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnFrameProgress2(this, e);
                }
            }
        }

        /// <summary>
        /// Data-less callback. When no handler is attached, no EventArgs is allocated and nothing
        /// is dispatched.
        /// </summary>
        private void OnGraphBuiltCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (m_OnGraphBuilt != null)
            {
                EventArgs e = new EventArgs();
                if (IsDifferentThread())
                {
                    m_CurrentDispatcher.Invoke((DoAction)(delegate
                    {
                        m_OnGraphBuilt((object)this, e);
                    }), new object[0]);
                }
                else
                {
                    m_OnGraphBuilt((object)this, e);
                }
            }
        }
    }
}
