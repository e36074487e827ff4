/*
 * Turns callbacks from the grabber handle m_VideoGrabber into ordinary .NET events on the
 * VideoGrabber control. The add accessors append a handler to a private backing delegate, create a
 * callback delegate once and keep it in an m_...Cb field, then register it through the matching
 * _Set... call. Most remove accessors register null once their backing delegate is empty. When a
 * callback fires, its private ...Cb method checks the backing delegate, copies the arguments into
 * an event args object and raises the event with this control as sender. For ref parameters,
 * values the handlers change in the args are written back so the caller receives them.
 */
using System;
using System.Windows.Forms;

namespace VidGrab
{
	public partial class VideoGrabber : UserControl, IDisposable
	{
		// events
		public event OnPlayerUpdateTrackbarPositionEventHandler OnPlayerUpdateTrackbarPosition
		{
			// This runs on every subscription, not just the first, so
			// _SetOnPlayerUpdateTrackbarPosition is called again with the same callback instance
			// each time a handler is added.
			add {
            // The handler joins the backing delegate before the callback is registered, so once
            // registration takes effect the forwarder's null check already finds a subscriber.
            OnPlayerUpdateTrackbarPosition_ += value;
				// The callback delegate is created once and kept in this field. Later adds reuse
				// it, so every registration passes the same instance, and the field keeps that
				// instance reachable as long as the control is.
				if (m_OnPlayerUpdateTrackbarPositionCb == null)
		    		m_OnPlayerUpdateTrackbarPositionCb = new TOnPlayerUpdateTrackbarPositionCb(OnPlayerUpdateTrackbarPositionCb);

        		// Pairs the grabber handle with the stored callback. Repeating this call with an
        		// unchanged delegate is part of the normal add path.
        		_SetOnPlayerUpdateTrackbarPosition(m_VideoGrabber, m_OnPlayerUpdateTrackbarPositionCb);
			} 
			remove {
				// As with any C# delegate subtraction, removing a handler that was never added
				// leaves the backing delegate unchanged. If nothing was subscribed it stays null,
				// and the next check then registers null again.
				OnPlayerUpdateTrackbarPosition_ -= value;
				// The callback is unregistered only when the last handler has gone.
				// m_OnPlayerUpdateTrackbarPositionCb keeps its delegate, so a later add registers
				// that same instance again instead of building a new one.
				if (OnPlayerUpdateTrackbarPosition_ == null)
					_SetOnPlayerUpdateTrackbarPosition(m_VideoGrabber, null);
			}
		}

		/// <summary>
		/// This follows the same add and remove steps as above, using the plain System.EventHandler
		/// signature instead of a custom handler type.
		/// </summary>
		public event System.EventHandler OnPreviewStarted
		{
			add {
            OnPreviewStarted_ += value;
				if (m_OnPreviewStartedCb == null)
		    		m_OnPreviewStartedCb = new TOnPreviewStartedCb(OnPreviewStartedCb);

        		// Called after the backing delegate is updated. Adding two handlers therefore
        		// makes two registration calls, and both pass m_OnPreviewStartedCb.
        		_SetOnPreviewStarted(m_VideoGrabber, m_OnPreviewStartedCb);
			} 
			remove {
				OnPreviewStarted_ -= value;
				if (OnPreviewStarted_ == null)
					_SetOnPreviewStarted(m_VideoGrabber, null);
			}
		}

		/// <summary>
		/// Raw audio samples use the same lazy callback creation. The callback stays registered
		/// while at least one handler remains attached.
		/// </summary>
		public event OnRawAudioSampleEventHandler OnRawAudioSample
		{
			add {
            OnRawAudioSample_ += value;
				if (m_OnRawAudioSampleCb == null)
		    		m_OnRawAudioSampleCb = new TOnRawAudioSampleCb(OnRawAudioSampleCb);

        		_SetOnRawAudioSample(m_VideoGrabber, m_OnRawAudioSampleCb);
			} 
			remove {
				OnRawAudioSample_ -= value;
				if (OnRawAudioSample_ == null)
					_SetOnRawAudioSample(m_VideoGrabber, null);
			}
		}

		/// <summary>
		/// Raw video samples follow the identical pattern, so a subscriber that is never removed
		/// keeps the callback registered for the control's lifetime.
		/// </summary>
		public event OnRawVideoSampleEventHandler OnRawVideoSample
		{
			add {
            OnRawVideoSample_ += value;
				if (m_OnRawVideoSampleCb == null)
		    		m_OnRawVideoSampleCb = new TOnRawVideoSampleCb(OnRawVideoSampleCb);

        		_SetOnRawVideoSample(m_VideoGrabber, m_OnRawVideoSampleCb);
			} 
			remove {
				OnRawVideoSample_ -= value;
				if (OnRawVideoSample_ == null)
					_SetOnRawVideoSample(m_VideoGrabber, null);
			}
		}

		public event OnRecordingCompletedEventHandler OnRecordingCompleted
		{
			add {
            // The backing delegate can hold several handlers, and all of them are invoked in
            // subscription order from the one registered callback.
            OnRecordingCompleted_ += value;
				if (m_OnRecordingCompletedCb == null)
		    		m_OnRecordingCompletedCb = new TOnRecordingCompletedCb(OnRecordingCompletedCb);

        		_SetOnRecordingCompleted(m_VideoGrabber, m_OnRecordingCompletedCb);
			} 
			remove {
				OnRecordingCompleted_ -= value;
				if (OnRecordingCompleted_ == null)
					_SetOnRecordingCompleted(m_VideoGrabber, null);
			}
		}

		public event System.EventHandler OnRecordingPaused
		{
			add {
            OnRecordingPaused_ += value;
				if (m_OnRecordingPausedCb == null)
		    		m_OnRecordingPausedCb = new TOnRecordingPausedCb(OnRecordingPausedCb);

        		_SetOnRecordingPaused(m_VideoGrabber, m_OnRecordingPausedCb);
			} 
			remove {
				OnRecordingPaused_ -= value;
				if (OnRecordingPaused_ == null)
					_SetOnRecordingPaused(m_VideoGrabber, null);
			}
		}

		/// <summary>
		/// Plain System.EventHandler event with the same registration steps. Unsubscribing every
		/// handler hands null to _SetOnRecordingReadyToStart.
		/// </summary>
		public event System.EventHandler OnRecordingReadyToStart
		{
			add {
            OnRecordingReadyToStart_ += value;
				if (m_OnRecordingReadyToStartCb == null)
		    		m_OnRecordingReadyToStartCb = new TOnRecordingReadyToStartCb(OnRecordingReadyToStartCb);

        		_SetOnRecordingReadyToStart(m_VideoGrabber, m_OnRecordingReadyToStartCb);
			} 
			remove {
				OnRecordingReadyToStart_ -= value;
				if (OnRecordingReadyToStart_ == null)
					_SetOnRecordingReadyToStart(m_VideoGrabber, null);
			}
		}

		public event OnRecordingStartedEventHandler OnRecordingStarted
		{
			add {
            OnRecordingStarted_ += value;
				if (m_OnRecordingStartedCb == null)
		    		m_OnRecordingStartedCb = new TOnRecordingStartedCb(OnRecordingStartedCb);

        		_SetOnRecordingStarted(m_VideoGrabber, m_OnRecordingStartedCb);
			} 
			remove {
				OnRecordingStarted_ -= value;
				if (OnRecordingStarted_ == null)
					_SetOnRecordingStarted(m_VideoGrabber, null);
			}
		}

		/// <summary>
		/// The re-encoding events (completed, progress, started) each keep their own backing
		/// delegate and callback field, so subscribing to one does not register the others.
		/// </summary>
		public event OnReencodingCompletedEventHandler OnReencodingCompleted
		{
			add {
            OnReencodingCompleted_ += value;
				if (m_OnReencodingCompletedCb == null)
		    		m_OnReencodingCompletedCb = new TOnReencodingCompletedCb(OnReencodingCompletedCb);

        		_SetOnReencodingCompleted(m_VideoGrabber, m_OnReencodingCompletedCb);
			} 
			remove {
				OnReencodingCompleted_ -= value;
				if (OnReencodingCompleted_ == null)
					_SetOnReencodingCompleted(m_VideoGrabber, null);
			}
		}

		public event OnReencodingProgressEventHandler OnReencodingProgress
		{
			add {
            OnReencodingProgress_ += value;
				if (m_OnReencodingProgressCb == null)
		    		m_OnReencodingProgressCb = new TOnReencodingProgressCb(OnReencodingProgressCb);

        		_SetOnReencodingProgress(m_VideoGrabber, m_OnReencodingProgressCb);
			} 
			remove {
				OnReencodingProgress_ -= value;
				if (OnReencodingProgress_ == null)
					_SetOnReencodingProgress(m_VideoGrabber, null);
			}
		}

		public event OnReencodingStartedEventHandler OnReencodingStarted
		{
			add {
            OnReencodingStarted_ += value;
				if (m_OnReencodingStartedCb == null)
		    		m_OnReencodingStartedCb = new TOnReencodingStartedCb(OnReencodingStartedCb);

        		_SetOnReencodingStarted(m_VideoGrabber, m_OnReencodingStartedCb);
			} 
			remove {
				OnReencodingStarted_ -= value;
				if (OnReencodingStarted_ == null)
					_SetOnReencodingStarted(m_VideoGrabber, null);
			}
		}

		/// <summary>
		/// Plain System.EventHandler event; add and remove follow the standard pattern used
		/// throughout this class.
		/// </summary>
		public event System.EventHandler OnReinitializing
		{
			add {
            OnReinitializing_ += value;
				if (m_OnReinitializingCb == null)
		    		m_OnReinitializingCb = new TOnReinitializingCb(OnReinitializingCb);

        		_SetOnReinitializing(m_VideoGrabber, m_OnReinitializingCb);
			} 
			remove {
				OnReinitializing_ -= value;
				if (OnReinitializing_ == null)
					_SetOnReinitializing(m_VideoGrabber, null);
			}
		}

		public event OnResizeVideoEventHandler OnResizeVideo
		{
			add {
            OnResizeVideo_ += value;
				if (m_OnResizeVideoCb == null)
		    		m_OnResizeVideoCb = new TOnResizeVideoCb(OnResizeVideoCb);

        		_SetOnResizeVideo(m_VideoGrabber, m_OnResizeVideoCb);
			} 
			remove {
				OnResizeVideo_ -= value;
				if (OnResizeVideo_ == null)
					_SetOnResizeVideo(m_VideoGrabber, null);
			}
		}

		public event OnTextOverlayScrollingCompletedEventHandler OnTextOverlayScrollingCompleted
		{
			add {
            OnTextOverlayScrollingCompleted_ += value;
				if (m_OnTextOverlayScrollingCompletedCb == null)
		    		m_OnTextOverlayScrollingCompletedCb = new TOnTextOverlayScrollingCompletedCb(OnTextOverlayScrollingCompletedCb);

        		_SetOnTextOverlayScrollingCompleted(m_VideoGrabber, m_OnTextOverlayScrollingCompletedCb);
			} 
			remove {
				OnTextOverlayScrollingCompleted_ -= value;
				if (OnTextOverlayScrollingCompleted_ == null)
					_SetOnTextOverlayScrollingCompleted(m_VideoGrabber, null);
			}
		}

		public event OnThirdPartyFilterConnectedEventHandler OnThirdPartyFilterConnected
		{
			add {
            OnThirdPartyFilterConnected_ += value;
				if (m_OnThirdPartyFilterConnectedCb == null)
		    		m_OnThirdPartyFilterConnectedCb = new TOnThirdPartyFilterConnectedCb(OnThirdPartyFilterConnectedCb);

        		_SetOnThirdPartyFilterConnected(m_VideoGrabber, m_OnThirdPartyFilterConnectedCb);
			} 
			remove {
				OnThirdPartyFilterConnected_ -= value;
				if (OnThirdPartyFilterConnected_ == null)
					_SetOnThirdPartyFilterConnected(m_VideoGrabber, null);
			}
		}

		/// <summary>
		/// Thread sync follows the same scheme. The code here does not switch threads; handlers run
		/// on whatever thread invokes the callback.
		/// </summary>
		public event OnThreadSyncEventHandler OnThreadSync
		{
			add {
            OnThreadSync_ += value;
				if (m_OnThreadSyncCb == null)
		    		m_OnThreadSyncCb = new TOnThreadSyncCb(OnThreadSyncCb);

        		_SetOnThreadSync(m_VideoGrabber, m_OnThreadSyncCb);
			} 
			remove {
				OnThreadSync_ -= value;
				if (OnThreadSync_ == null)
					_SetOnThreadSync(m_VideoGrabber, null);
			}
		}

		/// <summary>
		/// The TV channel scan events each register independently through their own _Set call and
		/// m_...Cb field.
		/// </summary>
		public event System.EventHandler OnTVChannelScanCompleted
		{
			add {
            OnTVChannelScanCompleted_ += value;
				if (m_OnTVChannelScanCompletedCb == null)
		    		m_OnTVChannelScanCompletedCb = new TOnTVChannelScanCompletedCb(OnTVChannelScanCompletedCb);

        		_SetOnTVChannelScanCompleted(m_VideoGrabber, m_OnTVChannelScanCompletedCb);
			} 
			remove {
				OnTVChannelScanCompleted_ -= value;
				if (OnTVChannelScanCompleted_ == null)
					_SetOnTVChannelScanCompleted(m_VideoGrabber, null);
			}
		}

		public event OnTVChannelScanStartedEventHandler OnTVChannelScanStarted
		{
			add {
            OnTVChannelScanStarted_ += value;
				if (m_OnTVChannelScanStartedCb == null)
		    		m_OnTVChannelScanStartedCb = new TOnTVChannelScanStartedCb(OnTVChannelScanStartedCb);

        		_SetOnTVChannelScanStarted(m_VideoGrabber, m_OnTVChannelScanStartedCb);
			} 
			remove {
				OnTVChannelScanStarted_ -= value;
				if (OnTVChannelScanStarted_ == null)
					_SetOnTVChannelScanStarted(m_VideoGrabber, null);
			}
		}

		public event OnTVChannelSelectedEventHandler OnTVChannelSelected
		{
			add {
            OnTVChannelSelected_ += value;
				if (m_OnTVChannelSelectedCb == null)
		    		m_OnTVChannelSelectedCb = new TOnTVChannelSelectedCb(OnTVChannelSelectedCb);

        		_SetOnTVChannelSelected(m_VideoGrabber, m_OnTVChannelSelectedCb);
			} 
			remove {
				OnTVChannelSelected_ -= value;
				if (OnTVChannelSelected_ == null)
					_SetOnTVChannelSelected(m_VideoGrabber, null);
			}
		}

		/// <summary>
		/// Compression settings use a custom handler type but the same lazy creation and
		/// null-on-empty unregistration.
		/// </summary>
		public event OnVideoCompressionSettingsEventHandler OnVideoCompressionSettings
		{
			add {
            OnVideoCompressionSettings_ += value;
				if (m_OnVideoCompressionSettingsCb == null)
		    		m_OnVideoCompressionSettingsCb = new TOnVideoCompressionSettingsCb(OnVideoCompressionSettingsCb);

        		_SetOnVideoCompressionSettings(m_VideoGrabber, m_OnVideoCompressionSettingsCb);
			} 
			remove {
				OnVideoCompressionSettings_ -= value;
				if (OnVideoCompressionSettings_ == null)
					_SetOnVideoCompressionSettings(m_VideoGrabber, null);
			}
		}

		public event System.EventHandler OnVideoDeviceSelected
		{
			add {
            OnVideoDeviceSelected_ += value;
				if (m_OnVideoDeviceSelectedCb == null)
		    		m_OnVideoDeviceSelectedCb = new TOnVideoDeviceSelectedCb(OnVideoDeviceSelectedCb);

        		_SetOnVideoDeviceSelected(m_VideoGrabber, m_OnVideoDeviceSelectedCb);
			} 
			remove {
				OnVideoDeviceSelected_ -= value;
				if (OnVideoDeviceSelected_ == null)
					_SetOnVideoDeviceSelected(m_VideoGrabber, null);
			}
		}

		/// <summary>
		/// The add side matches the other events: it appends to OnVideoFromBitmapsNextFrameNeeded_,
		/// then creates and registers m_OnVideoFromBitmapsNextFrameNeededCb.
		/// </summary>
		public event OnVideoFromBitmapsNextFrameNeededEventHandler OnVideoFromBitmapsNextFrameNeeded
		{
			add {
            OnVideoFromBitmapsNextFrameNeeded_ += value;
				if (m_OnVideoFromBitmapsNextFrameNeededCb == null)
		    		m_OnVideoFromBitmapsNextFrameNeededCb = new TOnVideoFromBitmapsNextFrameNeededCb(OnVideoFromBitmapsNextFrameNeededCb);

        		_SetOnVideoFromBitmapsNextFrameNeeded(m_VideoGrabber, m_OnVideoFromBitmapsNextFrameNeededCb);
			} 
			remove {
				OnVideoFromBitmapsNextFrameNeeded_ -= value;
				if (m_OnVideoFromBitmapsNextFrameNeeded == null)
					_SetOnVideoFromBitmapsNextFrameNeeded(m_VideoGrabber, null);
			}
		}
    	#region Event Forwards
    
    	/// <summary>
    	/// Forwards the audio-device-selected callback. With no subscriber it returns without
    	/// allocating. Otherwise handlers get this control as sender and an empty EventArgs, so the
    	/// callback's own Sender pointer is not passed on.
    	/// </summary>
    	private void OnAudioDeviceSelectedCb(System.IntPtr Object, System.IntPtr Sender)
		{
			if (OnAudioDeviceSelected_ != null)
			{        			
				// set up parameters
				EventArgs e = new EventArgs();

				// raise the event
				OnAudioDeviceSelected_(this, e);
			}
		}

		/// <summary>
		/// The four peak readings are copied into the args exactly as received; nothing here
		/// scales, clamps or converts between the percent and decibel figures.
		/// </summary>
		private void OnAudioPeakCb(System.IntPtr Object, System.IntPtr Sender, double Left_Percent, double Left_DB, double Right_Percent, double Right_DB)
		{
			if (OnAudioPeak_ != null)
			{        			
				// set up parameters
				TOnAudioPeakEventArgs e = new TOnAudioPeakEventArgs();
				// The callback's Sender pointer is stored in the args. This keeps it separate from
				// the event's sender argument, which is always this control.
				e.sender = Sender;
				e.left_Percent = Left_Percent;
				e.left_DB = Left_DB;
				e.right_Percent = Right_Percent;
				e.right_DB = Right_DB;

				// raise the event
				OnAudioPeak_(this, e);
			}
		}

		/// <summary>
		/// Username and Password are ref parameters. Their incoming values go into the args,
		/// handlers may replace them, and the lines after the raise write the results back to the
		/// caller. With no subscriber both are left exactly as passed in.
		/// </summary>
		private void OnAuthenticationNeededCb(System.IntPtr Object, System.IntPtr Sender, TAuthenticationType AuthenticationType, string Realm, string Server, ref string Username, ref string Password)
		{
			if (OnAuthenticationNeeded_ != null)
			{
        			      
				// set up parameters
				TOnAuthenticationNeededEventArgs e = new TOnAuthenticationNeededEventArgs();
				e.sender = Sender;
				e.authenticationType = AuthenticationType;
				e.realm = Realm;
				e.server = Server;
				e.username = Username;
				e.password = Password;

				// raise the event
				OnAuthenticationNeeded_(this, e);
				// Every handler shares one args object, so with several subscribers the
				// credentials returned are whatever the last handler to assign them left. If no
				// handler assigns them, the incoming values go back unchanged.
				Username = e.username;
				Password = e.password;
			}
		}

		private void OnAVIDurationUpdatedCb(System.IntPtr Object, System.IntPtr Sender, string FileName, uint FrameCount, ref double FrameRate, ref long Duration)
		{
			if (OnAVIDurationUpdated_ != null)
			{
        			      
				// set up parameters
				TOnAVIDurationUpdatedEventArgs e = new TOnAVIDurationUpdatedEventArgs();
				e.sender = Sender;
				e.fileName = FileName;
				e.frameCount = FrameCount;
				e.frameRate = FrameRate;
				e.duration = Duration;

				// raise the event
				OnAVIDurationUpdated_(this, e);
				// These write-backs must come after the raise. Moving them before it would return
				// the original values and silently drop the handlers' changes.
				FrameRate = e.frameRate;
				Duration = e.duration;
			}
		}

		private void OnBacktimedFramesCountReachedCb(System.IntPtr Object, System.IntPtr Sender)
		{
			if (OnBacktimedFramesCountReached_ != null)
			{        			
				// set up parameters
				EventArgs e = new EventArgs();

				// raise the event
				OnBacktimedFramesCountReached_(this, e);
			}
		}

		/// <summary>
		/// Uses the commented progress args, which carry percent, position and duration plus a
		/// comment string. Percent is copied as given, with no check that it lies within 0 to 100.
		/// </summary>
		private void OnBitmapsLoadingProgressCb(System.IntPtr Object, System.IntPtr Sender, int Percent, long Position, long Duration, string Comment)
		{
			if (OnBitmapsLoadingProgress_ != null)
			{        			
				// set up parameters
				TOnProgressCommentedEventArgs e = new TOnProgressCommentedEventArgs();
				e.sender = Sender;
				e.percent = Percent;
				e.position = Position;
				e.duration = Duration;
				e.comment = Comment;

				// raise the event
				OnBitmapsLoadingProgress_(this, e);
			}
		}

		private void OnClickCb(System.IntPtr Object, System.IntPtr Sender)
		{
			if (OnClick_ != null)
			{        			
				// set up parameters
				EventArgs e = new EventArgs();

				// raise the event
				OnClick_(this, e);
			}
		}

		/// <summary>
		/// One callback reports both connects and disconnects, told apart by Connected. ClientInfo
		/// is passed through as received.
		/// </summary>
		private void OnClientConnectionCb(System.IntPtr Object, System.IntPtr Sender, bool Connected, string ClientInfo)
		{
			if (OnClientConnection_ != null)
			{        			
				// set up parameters
				TOnClientConnectionEventArgs e = new TOnClientConnectionEventArgs();
				e.sender = Sender;
				e.connected = Connected;
				e.clientInfo = ClientInfo;

				// raise the event
				OnClientConnection_(this, e);
			}
		}

		private void OnColorKeyChangeCb(System.IntPtr Object, System.IntPtr Sender, int ColorKey)
		{
			if (OnColorKeyChange_ != null)
			{        			
				// set up parameters
				TOnColorKeyChangeEventArgs e = new TOnColorKeyChangeEventArgs();
				e.sender = Sender;
				e.colorKey = ColorKey;

				// raise the event
				OnColorKeyChange_(this, e);
			}
		}

		/// <summary>
		/// Completion of a source-to-destination copy. Success is handed to handlers unchanged, so
		/// a false value reaches them through the same event as a successful copy.
		/// </summary>
		private void OnCopyPreallocDataCompletedCb(System.IntPtr Object, System.IntPtr Sender, string SourceFile, string DestFile, bool Success)
		{
			if (OnCopyPreallocDataCompleted_ != null)
			{        			
				// set up parameters
				TOnSourceFileToDestFileCompletedEventArgs e = new TOnSourceFileToDestFileCompletedEventArgs();
				e.sender = Sender;
				e.sourceFile = SourceFile;
				e.destFile = DestFile;
				e.success = Success;

				// raise the event
				OnCopyPreallocDataCompleted_(this, e);
			}
		}

		/// <summary>
		/// Shares TOnProgressEventArgs with the preallocated-file progress forwarder, so handlers
		/// for both see the same field set.
		/// </summary>
		private void OnCopyPreallocDataProgressCb(System.IntPtr Object, System.IntPtr Sender, int Percent, long Position, long Duration)
		{
			if (OnCopyPreallocDataProgress_ != null)
			{        			
				// set up parameters
				TOnProgressEventArgs e = new TOnProgressEventArgs();
				e.sender = Sender;
				e.percent = Percent;
				e.position = Position;
				e.duration = Duration;

				// raise the event
				OnCopyPreallocDataProgress_(this, e);
			}
		}

		/// <summary>
		/// The started notification carries only the two paths; the matching completion forwarder
		/// adds the Success flag.
		/// </summary>
		private void OnCopyPreallocDataStartedCb(System.IntPtr Object, System.IntPtr Sender, string SourceFile, string DestFile)
		{
			if (OnCopyPreallocDataStarted_ != null)
			{        			
				// set up parameters
				TOnSourceFileToDestFileStartedEventArgs e = new TOnSourceFileToDestFileStartedEventArgs();
				e.sender = Sender;
				e.sourceFile = SourceFile;
				e.destFile = DestFile;

				// raise the event
				OnCopyPreallocDataStarted_(this, e);
			}
		}

		/// <summary>
		/// Reports the end of preallocated file creation with the file name and Success, both
		/// copied unchanged.
		/// </summary>
		private void OnCreatePreallocFileCompletedCb(System.IntPtr Object, System.IntPtr Sender, string FileName, bool Success)
		{
			if (OnCreatePreallocFileCompleted_ != null)
			{        			
				// set up parameters
				TOnCreatePreallocatedFileCompletedEventArgs e = new TOnCreatePreallocatedFileCompletedEventArgs();
				e.sender = Sender;
				e.fileName = FileName;
				e.success = Success;

				// raise the event
				OnCreatePreallocFileCompleted_(this, e);
			}
		}

		private void OnCreatePreallocFileProgressCb(System.IntPtr Object, System.IntPtr Sender, int Percent, long Position, long Duration)
		{
			if (OnCreatePreallocFileProgress_ != null)
			{        			
				// set up parameters
				TOnProgressEventArgs e = new TOnProgressEventArgs();
				e.sender = Sender;
				e.percent = Percent;
				e.position = Position;
				e.duration = Duration;

				// raise the event
				OnCreatePreallocFileProgress_(this, e);
			}
		}

		/// <summary>
		/// Uses the generic file notification args, which carry only the sender pointer and the
		/// file name.
		/// </summary>
		private void OnCreatePreallocFileStartedCb(System.IntPtr Object, System.IntPtr Sender, string FileName)
		{
			if (OnCreatePreallocFileStarted_ != null)
			{        			
				// set up parameters
				TOnFileNotificationEventArgs e = new TOnFileNotificationEventArgs();
				e.sender = Sender;
				e.fileName = FileName;

				// raise the event
				OnCreatePreallocFileStarted_(this, e);
			}
		}

		private void OnDblClickCb(System.IntPtr Object, System.IntPtr Sender)
		{
			if (OnDblClick_ != null)
			{        			
				// set up parameters
				EventArgs e = new EventArgs();

				// raise the event
				OnDblClick_(this, e);
			}
		}

		/// <summary>
		/// One callback covers both arrival and removal, and both device kinds, flagged by
		/// IsVideoDevice. DeviceName and DeviceIndex are copied without validation.
		/// </summary>
		private void OnDeviceArrivalOrRemovalCb(System.IntPtr Object, System.IntPtr Sender, bool IsDeviceArrival, bool IsVideoDevice, string DeviceName, int DeviceIndex)
		{
			if (OnDeviceArrivalOrRemoval_ != null)
			{        			
				// set up parameters
				TOnDeviceArrivalOrRemovalEventArgs e = new TOnDeviceArrivalOrRemovalEventArgs();
				e.sender = Sender;
				e.isDeviceArrival = IsDeviceArrival;
				e.isVideoDevice = IsVideoDevice;
				e.deviceName = DeviceName;
				e.deviceIndex = DeviceIndex;

				// raise the event
				OnDeviceArrivalOrRemoval_(this, e);
			}
		}

		/// <summary>
		/// The device lost, reconnecting and reconnected forwarders all raise an empty EventArgs.
		/// Handlers tell the states apart only by which event fired.
		/// </summary>
		private void OnDeviceLostCb(System.IntPtr Object, System.IntPtr Sender)
		{
			if (OnDeviceLost_ != null)
			{        			
				// set up parameters
				EventArgs e = new EventArgs();

				// raise the event
				OnDeviceLost_(this, e);
			}
		}

		private void OnDeviceReconnectedCb(System.IntPtr Object, System.IntPtr Sender)
		{
			if (OnDeviceReconnected_ != null)
			{        			
				// set up parameters
				EventArgs e = new EventArgs();

				// raise the event
				OnDeviceReconnected_(this, e);
			}
		}

		private void OnDeviceReconnectingCb(System.IntPtr Object, System.IntPtr Sender)
		{
			if (OnDeviceReconnecting_ != null)
			{        			
				// set up parameters
				EventArgs e = new EventArgs();

				// raise the event
				OnDeviceReconnecting_(this, e);
			}
		}

		/// <summary>
		/// The URL, host name and port are passed through separately as received. This method does
		/// not parse or combine them.
		/// </summary>
		private void OnDirectNetworkStreamingHostUrlCb(System.IntPtr Object, System.IntPtr Sender, string HostUrl, string HostName, int HostPort)
		{
			if (OnDirectNetworkStreamingHostUrl_ != null)
			{        			
				// set up parameters
				TOnDirectNetworkStreamingHostUrlEventArgs e = new TOnDirectNetworkStreamingHostUrlEventArgs();
				e.sender = Sender;
				e.hostUrl = HostUrl;
				e.hostName = HostName;
				e.hostPort = HostPort;

				// raise the event
				OnDirectNetworkStreamingHostUrl_(this, e);
			}
		}

		private void OnDiskFullCb(System.IntPtr Object, System.IntPtr Sender)
		{
			if (OnDiskFull_ != null)
			{        			
				// set up parameters
				EventArgs e = new EventArgs();

				// raise the event
				OnDiskFull_(this, e);
			}
		}

		/// <summary>
		/// Source is an opaque pointer passed to handlers unchanged, together with the drop
		/// coordinates.
		/// </summary>
		private void OnDragDropCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr Source, int X, int Y)
		{
			if (OnDragDrop_ != null)
			{        			
				// set up parameters
				TOnDragDropNotificationEventArgs e = new TOnDragDropNotificationEventArgs();
				e.sender = Sender;
				e.source = Source;
				e.x = X;
				e.y = Y;

				// raise the event
				OnDragDrop_(this, e);
			}
		}

		/// <summary>
		/// Accept is the answer to the drag. Its incoming value seeds e.accept, so a handler that
		/// does nothing returns the caller's original value.
		/// </summary>
		private void OnDragOverCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr Source, int X, int Y, TDragAction State, ref bool Accept)
		{
			if (OnDragOver_ != null)
			{        			
				// set up parameters
				TOnDragOverNotificationEventArgs e = new TOnDragOverNotificationEventArgs();
				e.sender = Sender;
				e.source = Source;
				e.x = X;
				e.y = Y;
				e.state = State;
				e.accept = Accept;

				// raise the event
				OnDragOver_(this, e);
				// Copying e.accept back is what lets handlers accept or refuse the drag. For
				// example, Accept arrives false, a handler sets e.accept = true, and the caller
				// sees true after return.
				Accept = e.accept;
			}
		}

		/// <summary>
		/// The numeric state value and its text label are forwarded together, unchecked against
		/// each other.
		/// </summary>
		private void OnDVCommandCompletedCb(System.IntPtr Object, System.IntPtr Sender, int NewStateValue, string NewStateLabel)
		{
			if (OnDVCommandCompleted_ != null)
			{        			
				// set up parameters
				TOnDVCommandCompletedEventArgs e = new TOnDVCommandCompletedEventArgs();
				e.sender = Sender;
				e.newStateValue = NewStateValue;
				e.newStateLabel = NewStateLabel;

				// raise the event
				OnDVCommandCompleted_(this, e);
			}
		}

		/// <summary>
		/// DeliverNewFrame is in/out. The handler's final choice in e.deliverNewFrame replaces the
		/// caller's value; with no subscriber the value is left untouched.
		/// </summary>
		private void OnDVDiscontinuityCb(System.IntPtr Object, System.IntPtr Sender, ref bool DeliverNewFrame)
		{
			if (OnDVDiscontinuity_ != null)
			{
        			      
				// set up parameters
				TOnDVDiscontinuityEventArgs e = new TOnDVDiscontinuityEventArgs();
				e.sender = Sender;
				e.deliverNewFrame = DeliverNewFrame;

				// raise the event
				OnDVDiscontinuity_(this, e);
				DeliverNewFrame = e.deliverNewFrame;
			}
		}

		/// <summary>
		/// Called once per window reported by the callback, with the handle, name and class copied
		/// as received.
		/// </summary>
		private void OnEnumerateWindowsCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr WindowHandle, string WindowName, string WindowClass)
		{
			if (OnEnumerateWindows_ != null)
			{        			
				// set up parameters
				TOnEnumerateWindowsEventArgs e = new TOnEnumerateWindowsEventArgs();
				e.sender = Sender;
				e.windowHandle = WindowHandle;
				e.windowName = WindowName;
				e.windowClass = WindowClass;

				// raise the event
				OnEnumerateWindows_(this, e);
			}
		}

		/// <summary>
		/// RejectFilter lets handlers veto a filter by name. It starts at the caller's value, and
		/// any handler may flip it.
		/// </summary>
		private void OnFilterSelectedCb(System.IntPtr Object, System.IntPtr Sender, string FilterName, ref bool RejectFilter)
		{
			if (OnFilterSelected_ != null)
			{
        			      
				// set up parameters
				TOnFilterSelectedEventArgs e = new TOnFilterSelectedEventArgs();
				e.sender = Sender;
				e.filterName = FilterName;
				e.rejectFilter = RejectFilter;

				// raise the event
				OnFilterSelected_(this, e);
				// As with the other ref write-backs, the last handler's assignment wins when
				// several are attached.
				RejectFilter = e.rejectFilter;
			}
		}

		private void OnFirstFrameReceivedCb(System.IntPtr Object, System.IntPtr Sender)
		{
			if (OnFirstFrameReceived_ != null)
			{        			
				// set up parameters
				EventArgs e = new EventArgs();

				// raise the event
				OnFirstFrameReceived_(this, e);
			}
		}

		/// <summary>
		/// FrameInfo and BitmapInfo are raw pointers handed to handlers as they are. This method
		/// neither reads through them nor copies what they point to.
		/// </summary>
		private void OnFrameBitmapCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr FrameInfo, System.IntPtr BitmapInfo)
		{
			if (OnFrameBitmap_ != null)
			{        			
				// set up parameters
				TOnFrameBitmapEventArgs e = new TOnFrameBitmapEventArgs();
				e.sender = Sender;
				e.frameInfo = FrameInfo;
				e.bitmapInfo = BitmapInfo;

				// raise the event
				OnFrameBitmap_(this, e);
			}
		}

		/// <summary>
		/// Every value after Sender is copied into the args. FrameBitmapHandle goes through as a
		/// raw handle alongside its width and height, and Success and FileName describe the outcome
		/// for the destination given by DestType.
		/// </summary>
		private void OnFrameCaptureCompletedCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr FrameBitmapHandle, int BitmapWidth, int BitmapHeight, uint FrameNumber, long FrameTime, TFrameCaptureDest DestType, string FileName, bool Success, int FrameId)
		{
			if (OnFrameCaptureCompleted_ != null)
			{        			
				// set up parameters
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

				// raise the event
				OnFrameCaptureCompleted_(this, e);
			}
		}

		/// <summary>
		/// Dc arrives as a uint and is stored in the args unchanged, next to the frame number, time
		/// and id used by the other frame forwarders.
		/// </summary>
		private void OnFrameOverlayUsingDCCb(System.IntPtr Object, System.IntPtr Sender, uint Dc, uint FrameNumber, long FrameTime, int FrameId)
		{
			if (OnFrameOverlayUsingDC_ != null)
			{        			
				// set up parameters
				TOnFrameOverlayUsingDCEventArgs e = new TOnFrameOverlayUsingDCEventArgs();
				e.sender = Sender;
				e.dc = Dc;
				e.frameNumber = FrameNumber;
				e.frameTime = FrameTime;
				e.frameId = FrameId;

				// raise the event
				OnFrameOverlayUsingDC_(this, e);
			}
		}

		/// <summary>
		/// Same frame identifiers as the DC variant, but the frame is supplied through
		/// FrameBitmapHandle instead of Dc.
		/// </summary>
		private void OnFrameOverlayUsingDIBCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr FrameBitmapHandle, uint FrameNumber, long FrameTime, int FrameId)
		{
			if (OnFrameOverlayUsingDIB_ != null)
			{        			
				// set up parameters
				TOnFrameOverlayUsingDIBEventArgs e = new TOnFrameOverlayUsingDIBEventArgs();
				e.sender = Sender;
				e.frameBitmapHandle = FrameBitmapHandle;
				e.frameNumber = FrameNumber;
				e.frameTime = FrameTime;
				e.frameId = FrameId;

				// raise the event
				OnFrameOverlayUsingDIB_(this, e);
			}
		}

		/// <summary>
		/// Carries only the frame number, time and id. The second progress forwarder below passes a
		/// single FrameInfo pointer instead.
		/// </summary>
		private void OnFrameProgressCb(System.IntPtr Object, System.IntPtr Sender, uint FrameNumber, long FrameTime, int FrameId)
		{
			if (OnFrameProgress_ != null)
			{        			
				// set up parameters
				TOnFrameProgressEventArgs e = new TOnFrameProgressEventArgs();
				e.sender = Sender;
				e.frameNumber = FrameNumber;
				e.frameTime = FrameTime;
				e.frameId = FrameId;

				// raise the event
				OnFrameProgress_(this, e);
			}
		}

		/// <summary>
		/// All frame details stay behind the FrameInfo pointer, which is copied but not
		/// dereferenced here.
		/// </summary>
		private void OnFrameProgress2Cb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr FrameInfo)
		{
			if (OnFrameProgress2_ != null)
			{        			
				// set up parameters
				TOnFrameProgress2EventArgs e = new TOnFrameProgress2EventArgs();
				e.sender = Sender;
				e.frameInfo = FrameInfo;

				// raise the event
				OnFrameProgress2_(this, e);
			}
		}

		private void OnGraphBuiltCb(System.IntPtr Object, System.IntPtr Sender)
		{
			if (OnGraphBuilt_ != null)
			{        			
				// set up parameters
				EventArgs e = new EventArgs();

				// raise the event
				OnGraphBuilt_(this, e);
			}
		}

		private void OnInactiveCb(System.IntPtr Object, System.IntPtr Sender)
		{
			if (OnInactive_ != null)
			{        			
				// set up parameters
				EventArgs e = new EventArgs();

				// raise the event
				OnInactive_(this, e);
			}
		}

		/// <summary>
		/// Key is ref. Handlers see it in e.key, and whatever they leave there replaces the
		/// caller's character, so a handler can substitute a different key.
		/// </summary>
		private void OnKeyPressCb(System.IntPtr Object, System.IntPtr Sender, int VideoWindow, ref char Key, int PhysicalKey, int ShiftState)
		{
			if (OnKeyPress_ != null)
			{
        			      
				// set up parameters
				TOnVideoKeyPressEventArgs e = new TOnVideoKeyPressEventArgs();
				e.sender = Sender;
				e.videoWindow = VideoWindow;
				e.key = Key;
				e.physicalKey = PhysicalKey;
				e.shiftState = ShiftState;

				// raise the event
				OnKeyPress_(this, e);
				// Written back only when handlers exist; otherwise Key keeps the value the caller
				// passed in.
				Key = e.key;
			}
		}

		private void OnLastCommandCompletedCb(System.IntPtr Object, System.IntPtr Sender)
		{
			if (OnLastCommandCompleted_ != null)
			{        			
				// set up parameters
				EventArgs e = new EventArgs();

				// raise the event
				OnLastCommandCompleted_(this, e);
			}
		}

		/// <summary>
		/// LogType, Severity and InfoMsg are forwarded as received. Severity is a string here, not
		/// an enumeration.
		/// </summary>
		private void OnLogCb(System.IntPtr Object, System.IntPtr Sender, TLogType LogType, string Severity, string InfoMsg)
		{
			if (OnLog_ != null)
			{        			
				// set up parameters
				TOnLogEventArgs e = new TOnLogEventArgs();
				e.sender = Sender;
				e.logType = LogType;
				e.severity = Severity;
				e.infoMsg = InfoMsg;

				// raise the event
				OnLog_(this, e);
			}
		}

		/// <summary>
		/// Besides the motion measurements and frame identifiers, CaptureFrame is in/out. If it
		/// arrives false and a handler sets e.captureFrame to true, the caller gets true back.
		/// </summary>
		private void OnMotionDetectedCb(System.IntPtr Object, System.IntPtr Sender, double GlobalMotionRatio, int MaxMotionCellX, int MaxMotionCellY, System.IntPtr FrameBitmap, uint FrameNumber, long FrameTime, int FrameId, ref bool CaptureFrame)
		{
			if (OnMotionDetected_ != null)
			{
        			      
				// set up parameters
				TOnMotionDetectedEventArgs e = new TOnMotionDetectedEventArgs();
				e.sender = Sender;
				e.globalMotionRatio = GlobalMotionRatio;
				e.maxMotionCellX = MaxMotionCellX;
				e.maxMotionCellY = MaxMotionCellY;
				e.frameBitmap = FrameBitmap;
				e.frameNumber = FrameNumber;
				e.frameTime = FrameTime;
				e.frameId = FrameId;
				e.captureFrame = CaptureFrame;

				// raise the event
				OnMotionDetected_(this, e);
				// Written back after all handlers ran, so the last handler to assign
				// e.captureFrame decides.
				CaptureFrame = e.captureFrame;
			}
		}

		/// <summary>
		/// Mirrors the motion-detected forwarder without the motion ratio and cell coordinates, and
		/// returns CaptureFrame the same way.
		/// </summary>
		private void OnMotionNotDetectedCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr FrameBitmap, uint FrameNumber, long FrameTime, int FrameId, ref bool CaptureFrame)
		{
			if (OnMotionNotDetected_ != null)
			{
        			      
				// set up parameters
				TOnMotionNotDetectedEventArgs e = new TOnMotionNotDetectedEventArgs();
				e.sender = Sender;
				e.frameBitmap = FrameBitmap;
				e.frameNumber = FrameNumber;
				e.frameTime = FrameTime;
				e.frameId = FrameId;
				e.captureFrame = CaptureFrame;

				// raise the event
				OnMotionNotDetected_(this, e);
				CaptureFrame = e.captureFrame;
			}
		}

		/// <summary>
		/// Shift is typed TMouseButton here like Button, and both are copied unchanged. The
		/// mouse-up forwarder uses the same args type.
		/// </summary>
		private void OnMouseDownCb(System.IntPtr Object, System.IntPtr Sender, int VideoWindow, TMouseButton Button, TMouseButton Shift, int X, int Y)
		{
			if (OnMouseDown_ != null)
			{        			
				// set up parameters
				TOnVideoMouseUpDownEventArgs e = new TOnVideoMouseUpDownEventArgs();
				e.sender = Sender;
				e.videoWindow = VideoWindow;
				e.button = Button;
				e.shift = Shift;
				e.x = X;
				e.y = Y;

				// raise the event
				OnMouseDown_(this, e);
			}
		}

		/// <summary>
		/// Enter and leave share TOnVideoMouseEventEventArgs, which carries only the sender pointer
		/// and the video window index.
		/// </summary>
		private void OnMouseEnterCb(System.IntPtr Object, System.IntPtr Sender, int VideoWindow)
		{
			if (OnMouseEnter_ != null)
			{        			
				// set up parameters
				TOnVideoMouseEventEventArgs e = new TOnVideoMouseEventEventArgs();
				e.sender = Sender;
				e.videoWindow = VideoWindow;

				// raise the event
				OnMouseEnter_(this, e);
			}
		}

		private void OnMouseLeaveCb(System.IntPtr Object, System.IntPtr Sender, int VideoWindow)
		{
			if (OnMouseLeave_ != null)
			{        			
				// set up parameters
				TOnVideoMouseEventEventArgs e = new TOnVideoMouseEventEventArgs();
				e.sender = Sender;
				e.videoWindow = VideoWindow;

				// raise the event
				OnMouseLeave_(this, e);
			}
		}

		/// <summary>
		/// Unlike the button forwarders, Shift arrives here as an int and is stored as an int.
		/// </summary>
		private void OnMouseMoveCb(System.IntPtr Object, System.IntPtr Sender, int VideoWindow, int Shift, int X, int Y)
		{
			if (OnMouseMove_ != null)
			{        			
				// set up parameters
				TOnVideoMouseMoveEventArgs e = new TOnVideoMouseMoveEventArgs();
				e.sender = Sender;
				e.videoWindow = VideoWindow;
				e.shift = Shift;
				e.x = X;
				e.y = Y;

				// raise the event
				OnMouseMove_(this, e);
			}
		}

		private void OnMouseUpCb(System.IntPtr Object, System.IntPtr Sender, int VideoWindow, TMouseButton Button, TMouseButton Shift, int X, int Y)
		{
			if (OnMouseUp_ != null)
			{        			
				// set up parameters
				TOnVideoMouseUpDownEventArgs e = new TOnVideoMouseUpDownEventArgs();
				e.sender = Sender;
				e.videoWindow = VideoWindow;
				e.button = Button;
				e.shift = Shift;
				e.x = X;
				e.y = Y;

				// raise the event
				OnMouseUp_(this, e);
			}
		}

		/// <summary>
		/// DirectionUp is the only wheel information passed on. No wheel delta is available in this
		/// callback.
		/// </summary>
		private void OnMouseWheelCb(System.IntPtr Object, System.IntPtr Sender, int VideoWindow, bool DirectionUp, int X, int Y)
		{
			if (OnMouseWheel_ != null)
			{        			
				// set up parameters
				TOnMouseWheelEventArgs e = new TOnMouseWheelEventArgs();
				e.sender = Sender;
				e.videoWindow = VideoWindow;
				e.directionUp = DirectionUp;
				e.x = X;
				e.y = Y;

				// raise the event
				OnMouseWheel_(this, e);
			}
		}

		/// <summary>
		/// Raises an empty EventArgs when the callback reports no video devices. No device count is
		/// passed.
		/// </summary>
		private void OnNoVideoDevicesCb(System.IntPtr Object, System.IntPtr Sender)
		{
			if (OnNoVideoDevices_ != null)
			{        			
				// set up parameters
				EventArgs e = new EventArgs();

				// raise the event
				OnNoVideoDevices_(this, e);
			}
		}

		/// <summary>
		/// StartingToBuffer is passed through as received.
		/// </summary>
		private void OnPlayerBufferingDataCb(System.IntPtr Object, System.IntPtr Sender, bool StartingToBuffer)
		{
			if (OnPlayerBufferingData_ != null)
			{        			
				// set up parameters
				TOnPlayerBufferingDataEventArgs e = new TOnPlayerBufferingDataEventArgs();
				e.sender = Sender;
				e.startingToBuffer = StartingToBuffer;

				// raise the event
				OnPlayerBufferingData_(this, e);
			}
		}
    	#endregion
    }
}
