/*
 * Relays engine notifications to .NET events. Each On...Cb method has the parameter list of a
 * native callback. When its event has a subscriber, the method copies the arguments into a new
 * event-args object and raises the event with this control as sender. The engine's Sender handle
 * goes into the args' sender field where the args type has one. The Object argument is never read,
 * and events that use plain EventArgs drop both handles. The file also makes double buffering
 * public and copies each change to the engine object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Resources;

namespace VidGrab
{
	public partial class VideoGrabber : UserControl, IDisposable
	{

		/// <summary>
		/// The new modifier hides the inherited protected DoubleBuffered so it can be public, and
		/// Browsable(true) lists it in the designer's property grid.
		/// </summary>
		[Browsable(true)]
		public new bool DoubleBuffered
		{
			get
			{
				// The getter returns only the control's own flag and never asks the engine, so the
				// two agree only while every change goes through this setter.
				return base.DoubleBuffered;
			}
			set
			{
				// The control's flag is set first, then the same value goes to the engine object
				// in m_VideoGrabber. _SetVideoDoubleBuffered must already be bound by InitLibrary,
				// because invoking a null delegate field throws NullReferenceException.
				base.DoubleBuffered = value;
				_SetVideoDoubleBuffered(m_VideoGrabber, value);
			}
		} // DoubleBuffered

		/// <summary>
		/// Each relay builds its args only after the null test passes, so a notification with no
		/// handler costs just that test.
		/// </summary>
		void OnPlayerEndOfPlaylistCb(IntPtr Object, IntPtr Sender)
		{
			if (OnPlayerEndOfPlaylist_ != null)
			{
				EventArgs e = new EventArgs();
				OnPlayerEndOfPlaylist_(this, e);
			}
		}

		void OnPlayerEndOfStreamCb(IntPtr Object, IntPtr Sender)
		{
			if (OnPlayerEndOfStream_ != null)
			{
				EventArgs e = new EventArgs();
				OnPlayerEndOfStream_(this, e);
			}
		}

		void OnPlayerOpenedCb(IntPtr Object, IntPtr Sender)
		{
			if (OnPlayerOpened_ != null)
			{
				EventArgs e = new EventArgs();
				OnPlayerOpened_(this, e);
			}
		}

		/// <summary>
		/// Both states are copied as given, and nothing checks that the old and new values differ.
		/// </summary>
		void OnPlayerStateChangedCb(IntPtr Object, IntPtr Sender, TPlayerState OldPlayerState, TPlayerState NewPlayerState)
		{
			if (OnPlayerStateChanged_ != null)
			{
				TOnPlayerStateChangedEventArgs e = new TOnPlayerStateChangedEventArgs();
				e.sender = Sender;
				e.oldPlayerState = OldPlayerState;
				e.newPlayerState = NewPlayerState;
				OnPlayerStateChanged_(this, e);
			}
		}
		/// <summary>
		/// The values pass through unchanged: FrameNumber stays unsigned and FrameTime stays a
		/// 64-bit count, with no unit conversion here.
		/// </summary>
		void OnPlayerUpdateTrackbarPositionCb(IntPtr Object, IntPtr Sender, uint FrameNumber, long FrameTime, int FrameId)
		{
			if (OnPlayerUpdateTrackbarPosition_ != null)
			{
				TOnFrameProgressEventArgs e = new TOnFrameProgressEventArgs();
				e.sender = Sender;
				e.frameNumber = FrameNumber;
				e.frameTime = FrameTime;
				e.frameId = FrameId;
				OnPlayerUpdateTrackbarPosition_(this, e);
			}
		}

		void OnPreviewStartedCb(IntPtr Object, IntPtr Sender)
		{
			if (OnPreviewStarted_ != null)
			{
				EventArgs e = new EventArgs();
				OnPreviewStarted_(this, e);
			}
		}

		/// <summary>
		/// The buffer and format pointers are copied as addresses only, so handlers read the
		/// engine's memory directly. How long those addresses stay valid is set by the engine, not
		/// by this relay.
		/// </summary>
		void OnRawAudioSampleCb(IntPtr Object, IntPtr Sender, IntPtr pSampleBuffer, int SampleBufferSize, int SampleDataLength, TFormatType FormatType, IntPtr pFormat, IntPtr pWaveFormatEx, long SampleStartTime, long SampleStopTime)
		{
			if (OnRawAudioSample_ != null)
			{
				TOnRawAudioSampleEventArgs e = new TOnRawAudioSampleEventArgs();
				e.sender = Sender;
				e.pSampleBuffer = pSampleBuffer;
				e.sampleBufferSize = SampleBufferSize;
				e.sampleDataLength = SampleDataLength;
				e.formatType = FormatType;
				e.pFormat = pFormat;
				e.pWaveFormatEx = pWaveFormatEx;
				e.sampleStartTime = SampleStartTime;
				e.sampleStopTime = SampleStopTime;
				OnRawAudioSample_(this, e);
			}
		}

		/// <summary>
		/// Same relay as the audio case, with pBitmapInfoHeader in place of pWaveFormatEx. A
		/// per-frame call allocates one args object only while someone is subscribed.
		/// </summary>
		void OnRawVideoSampleCb(IntPtr Object, IntPtr Sender, IntPtr pSampleBuffer, int SampleBufferSize, int SampleDataLength, TFormatType FormatType, IntPtr pFormat, IntPtr pBitmapInfoHeader, long SampleStartTime, long SampleStopTime)
		{
			if (OnRawVideoSample_ != null)
			{
				TOnRawVideoSampleEventArgs e = new TOnRawVideoSampleEventArgs();
				e.sender = Sender;
				e.pSampleBuffer = pSampleBuffer;
				e.sampleBufferSize = SampleBufferSize;
				e.sampleDataLength = SampleDataLength;
				e.formatType = FormatType;
				e.pFormat = pFormat;
				e.pBitmapInfoHeader = pBitmapInfoHeader;
				e.sampleStartTime = SampleStartTime;
				e.sampleStopTime = SampleStopTime;
				OnRawVideoSample_(this, e);
			}
		}

		/// <summary>
		/// Success is passed on as the engine reports it, and the event fires for false as well, so
		/// handlers must check it.
		/// </summary>
		void OnRecordingCompletedCb(IntPtr Object, IntPtr Sender, string FileName, bool Success)
		{
			if (OnRecordingCompleted_ != null)
			{
				TOnRecordingCompletedEventArgs e = new TOnRecordingCompletedEventArgs();
				e.sender = Sender;
				e.fileName = FileName;
				e.success = Success;
				OnRecordingCompleted_(this, e);
			}
		}

		void OnRecordingPausedCb(IntPtr Object, IntPtr Sender)
		{
			if (OnRecordingPaused_ != null)
			{
				EventArgs e = new EventArgs();
				OnRecordingPaused_(this, e);
			}
		}

		void OnRecordingReadyToStartCb(IntPtr Object, IntPtr Sender)
		{
			if (OnRecordingReadyToStart_ != null)
			{
				EventArgs e = new EventArgs();
				OnRecordingReadyToStart_(this, e);
			}
		}

		void OnRecordingStartedCb(IntPtr Object, IntPtr Sender, string FileName)
		{
			if (OnRecordingStarted_ != null)
			{
				TOnFileNotificationEventArgs e = new TOnFileNotificationEventArgs();
				e.sender = Sender;
				e.fileName = FileName;
				OnRecordingStarted_(this, e);
			}
		}

		/// <summary>
		/// Both file names and the outcome are copied together, and the event fires for a failed
		/// run as well as a successful one.
		/// </summary>
		void OnReencodingCompletedCb(IntPtr Object, IntPtr Sender, string SourceFile, string DestFile, bool Success)
		{
			if (OnReencodingCompleted_ != null)
			{
				TOnSourceFileToDestFileCompletedEventArgs e = new TOnSourceFileToDestFileCompletedEventArgs();
				e.sender = Sender;
				e.sourceFile = SourceFile;
				e.destFile = DestFile;
				e.success = Success;
				OnReencodingCompleted_(this, e);
			}
		}

		/// <summary>
		/// Percent, Position and Duration are copied as separate values. None is computed from the
		/// others here, so a handler gets exactly what the engine sent.
		/// </summary>
		void OnReencodingProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration)
		{
			if (OnReencodingProgress_ != null)
			{
				TOnProgressEventArgs e = new TOnProgressEventArgs();
				e.sender = Sender;
				e.percent = Percent;
				e.position = Position;
				e.duration = Duration;
				OnReencodingProgress_(this, e);
			}
		}

		void OnReencodingStartedCb(IntPtr Object, IntPtr Sender, string SourceFile, string DestFile)
		{
			if (OnReencodingStarted_ != null)
			{
				TOnSourceFileToDestFileStartedEventArgs e = new TOnSourceFileToDestFileStartedEventArgs();
				e.sender = Sender;
				e.sourceFile = SourceFile;
				e.destFile = DestFile;
				OnReencodingStarted_(this, e);
			}
		}

		void OnReinitializingCb(IntPtr Object, IntPtr Sender)
		{
			if (OnReinitializing_ != null)
			{
				EventArgs e = new EventArgs();
				OnReinitializing_(this, e);
			}
		}

		void OnResizeVideoCb(IntPtr Object, IntPtr Sender, int SourceWidth, int SourceHeight)
		{
			if (OnResizeVideo_ != null)
			{
				TOnResizeVideoEventArgs e = new TOnResizeVideoEventArgs();
				e.sender = Sender;
				e.sourceWidth = SourceWidth;
				e.sourceHeight = SourceHeight;
				OnResizeVideo_(this, e);
			}
		}

		void OnTextOverlayScrollingCompletedCb(IntPtr Object, IntPtr Sender, int TextOverlayIndex)
		{
			if (OnTextOverlayScrollingCompleted_ != null)
			{
				TOnTextOverlayScrollingCompletedEventArgs e = new TOnTextOverlayScrollingCompletedEventArgs();
				e.sender = Sender;
				e.textOverlayIndex = TextOverlayIndex;
				OnTextOverlayScrollingCompleted_(this, e);
			}
		}

		/// <summary>
		/// Intf is a raw interface pointer passed through as an IntPtr. This relay neither wraps it
		/// nor takes a reference on it.
		/// </summary>
		void OnThirdPartyFilterConnectedCb(IntPtr Object, IntPtr Sender, TThirdPartyFilterList Location, IntPtr Intf)
		{
			if (OnThirdPartyFilterConnected_ != null)
			{
				TOnThirdPartyFilterConnectedEventArgs e = new TOnThirdPartyFilterConnectedEventArgs();
				e.sender = Sender;
				e.location = Location;
				e.intf = Intf;
				OnThirdPartyFilterConnected_(this, e);
			}
		}

		void OnThreadSyncCb(IntPtr Object, IntPtr Sender, TThreadSyncPoint ThreadSyncPoint)
		{
			if (OnThreadSync_ != null)
			{
				TOnThreadSyncEventArgs e = new TOnThreadSyncEventArgs();
				e.sender = Sender;
				e.threadSyncPoint = ThreadSyncPoint;
				OnThreadSync_(this, e);
			}
		}

		void OnTVChannelScanCompletedCb(IntPtr Object, IntPtr Sender)
		{
			if (OnTVChannelScanCompleted_ != null)
			{
				EventArgs e = new EventArgs();
				OnTVChannelScanCompleted_(this, e);
			}
		}
		void OnTVChannelScanStartedCb(IntPtr Object, IntPtr Sender, int MinChannel, int MaxChannel)
		{
			if (OnTVChannelScanStarted_ != null)
			{
				TOnTVChannelScanStartedEventArgs e = new TOnTVChannelScanStartedEventArgs();
				e.sender = Sender;
				e.minChannel = MinChannel;
				e.maxChannel = MaxChannel;
				OnTVChannelScanStarted_(this, e);
			}
		}

		/// <summary>
		/// All four frequency values are forwarded side by side, so a handler can compare the
		/// default, overridden and tuner values itself.
		/// </summary>
		void OnTVChannelSelectedCb(IntPtr Object, IntPtr Sender, int Channel, bool Locked, int DefaultVideoFrequency, int OverriddenVideoFrequency, int TunerVideoFrequency, int TunerAudioFrequency)
		{
			if (OnTVChannelSelected_ != null)
			{
				TOnTVChannelSelectedEventArgs e = new TOnTVChannelSelectedEventArgs();
				e.sender = Sender;
				e.channel = Channel;
				e.locked = Locked;
				e.defaultVideoFrequency = DefaultVideoFrequency;
				e.overriddenVideoFrequency = OverriddenVideoFrequency;
				e.tunerVideoFrequency = TunerVideoFrequency;
				e.tunerAudioFrequency = TunerAudioFrequency;
				OnTVChannelSelected_(this, e);
			}
		}

		/// <summary>
		/// Each Can... flag and Default... value is copied one-to-one into the args. DefaultQuality
		/// is the only floating-point value among them.
		/// </summary>
		void OnVideoCompressionSettingsCb(IntPtr Object, IntPtr Sender, bool CanKeyFrameRate, bool CanPFramesPerKeyFrame, bool CanQuality, bool CanWindowSize, bool CanSpecifyDataRate,
			int DefaultFrameRate, int DefaultPFramesPerKey, double DefaultQuality, int DefaultWindowSize, int DefaultDataRate)
		{
			if (OnVideoCompressionSettings_ != null)
			{
				TOnVideoCompressionSettingsEventArgs e = new TOnVideoCompressionSettingsEventArgs();
				e.sender = Sender;
				e.canKeyFrameRate = CanKeyFrameRate;
				e.canPFramesPerKeyFrame = CanPFramesPerKeyFrame;
				e.canQuality = CanQuality;
				e.canWindowSize = CanWindowSize;
				e.canSpecifyDataRate = CanSpecifyDataRate;
				e.defaultFrameRate = DefaultFrameRate;
				e.defaultPFramesPerKey = DefaultPFramesPerKey;
				e.defaultQuality = DefaultQuality;
				e.defaultWindowSize = DefaultWindowSize;
				e.defaultDataRate = DefaultDataRate;
				OnVideoCompressionSettings_(this, e);
			}
		}

		void OnVideoDeviceSelectedCb(IntPtr Object, IntPtr Sender)
		{
			if (OnVideoDeviceSelected_ != null)
			{
				EventArgs e = new EventArgs();
				OnVideoDeviceSelected_(this, e);
			}
		}

		void OnVideoFromBitmapsNextFrameNeededCb(IntPtr Object, IntPtr Sender, bool FirstSample)
		{
			// Unlike the other relays, this one tests and invokes the
			// m_OnVideoFromBitmapsNextFrameNeeded delegate field directly rather than an On..._
			// event.
			if (m_OnVideoFromBitmapsNextFrameNeeded != null)
			{
				TOnVideoFromBitmapsNextFrameNeededEventArgs e = new TOnVideoFromBitmapsNextFrameNeededEventArgs();
				e.sender = Sender;
				e.firstSample = FirstSample;
				m_OnVideoFromBitmapsNextFrameNeeded(this, e);
			}
		}
	}  // class VideoGrabber
}
