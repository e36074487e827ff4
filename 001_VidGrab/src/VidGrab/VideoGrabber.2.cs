using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Resources;

namespace VidGrab
{
	public partial class VideoGrabber : UserControl, IDisposable
	{

		[Browsable(true)]
		public new bool DoubleBuffered
		{
			get
			{
				return base.DoubleBuffered;
			}
			set
			{
				base.DoubleBuffered = value;
				_SetVideoDoubleBuffered(m_VideoGrabber, value);
			}
		} // DoubleBuffered

		void OnPlayerEndOfPlaylistCb(IntPtr Object, IntPtr Sender)
		{
			if (bf != null)
			{
				EventArgs e = new EventArgs();
				bf(this, e);
			}
		}

		void OnPlayerEndOfStreamCb(IntPtr Object, IntPtr Sender)
		{
			if (bg != null)
			{
				EventArgs e = new EventArgs();
				bg(this, e);
			}
		}

		void OnPlayerOpenedCb(IntPtr Object, IntPtr Sender)
		{
			if (bh != null)
			{
				EventArgs e = new EventArgs();
				bh(this, e);
			}
		}

		void OnPlayerStateChangedCb(IntPtr Object, IntPtr Sender, TPlayerState OldPlayerState, TPlayerState NewPlayerState)
		{
			if (bi != null)
			{
				TOnPlayerStateChangedEventArgs e = new TOnPlayerStateChangedEventArgs();
				e.sender = Sender;
				e.oldPlayerState = OldPlayerState;
				e.newPlayerState = NewPlayerState;
				bi(this, e);
			}
		}
		void OnPlayerUpdateTrackbarPositionCb(IntPtr Object, IntPtr Sender, uint FrameNumber, long FrameTime, int FrameId)
		{
			if (bj != null)
			{
				TOnFrameProgressEventArgs e = new TOnFrameProgressEventArgs();
				e.sender = Sender;
				e.frameNumber = FrameNumber;
				e.frameTime = FrameTime;
				e.frameId = FrameId;
				bj(this, e);
			}
		}

		void OnPreviewStartedCb(IntPtr Object, IntPtr Sender)
		{
			if (bk != null)
			{
				EventArgs e = new EventArgs();
				bk(this, e);
			}
		}

		void OnRawAudioSampleCb(IntPtr Object, IntPtr Sender, IntPtr pSampleBuffer, int SampleBufferSize, int SampleDataLength, TFormatType FormatType, IntPtr pFormat, IntPtr pWaveFormatEx, long SampleStartTime, long SampleStopTime)
		{
			if (bl != null)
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
				bl(this, e);
			}
		}

		void OnRawVideoSampleCb(IntPtr Object, IntPtr Sender, IntPtr pSampleBuffer, int SampleBufferSize, int SampleDataLength, TFormatType FormatType, IntPtr pFormat, IntPtr pBitmapInfoHeader, long SampleStartTime, long SampleStopTime)
		{
			if (bm != null)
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
				bm(this, e);
			}
		}

		void OnRecordingCompletedCb(IntPtr Object, IntPtr Sender, string FileName, bool Success)
		{
			if (bn != null)
			{
				TOnRecordingCompletedEventArgs e = new TOnRecordingCompletedEventArgs();
				e.sender = Sender;
				e.fileName = FileName;
				e.success = Success;
				bn(this, e);
			}
		}

		void OnRecordingPausedCb(IntPtr Object, IntPtr Sender)
		{
			if (bo != null)
			{
				EventArgs e = new EventArgs();
				bo(this, e);
			}
		}

		void OnRecordingReadyToStartCb(IntPtr Object, IntPtr Sender)
		{
			if (bp != null)
			{
				EventArgs e = new EventArgs();
				bp(this, e);
			}
		}

		void OnRecordingStartedCb(IntPtr Object, IntPtr Sender, string FileName)
		{
			if (bq != null)
			{
				TOnFileNotificationEventArgs e = new TOnFileNotificationEventArgs();
				e.sender = Sender;
				e.fileName = FileName;
				bq(this, e);
			}
		}

		void OnReencodingCompletedCb(IntPtr Object, IntPtr Sender, string SourceFile, string DestFile, bool Success)
		{
			if (br != null)
			{
				TOnSourceFileToDestFileCompletedEventArgs e = new TOnSourceFileToDestFileCompletedEventArgs();
				e.sender = Sender;
				e.sourceFile = SourceFile;
				e.destFile = DestFile;
				e.success = Success;
				br(this, e);
			}
		}

		void OnReencodingProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration)
		{
			if (bs != null)
			{
				TOnProgressEventArgs e = new TOnProgressEventArgs();
				e.sender = Sender;
				e.percent = Percent;
				e.position = Position;
				e.duration = Duration;
				bs(this, e);
			}
		}

		void OnReencodingStartedCb(IntPtr Object, IntPtr Sender, string SourceFile, string DestFile)
		{
			if (bt != null)
			{
				TOnSourceFileToDestFileStartedEventArgs e = new TOnSourceFileToDestFileStartedEventArgs();
				e.sender = Sender;
				e.sourceFile = SourceFile;
				e.destFile = DestFile;
				bt(this, e);
			}
		}

		void OnReinitializingCb(IntPtr Object, IntPtr Sender)
		{
			if (bu != null)
			{
				EventArgs e = new EventArgs();
				bu(this, e);
			}
		}

		void OnResizeVideoCb(IntPtr Object, IntPtr Sender, int SourceWidth, int SourceHeight)
		{
			if (bv != null)
			{
				TOnResizeVideoEventArgs e = new TOnResizeVideoEventArgs();
				e.sender = Sender;
				e.sourceWidth = SourceWidth;
				e.sourceHeight = SourceHeight;
				bv(this, e);
			}
		}

		void OnTextOverlayScrollingCompletedCb(IntPtr Object, IntPtr Sender, int TextOverlayIndex)
		{
			if (bw != null)
			{
				TOnTextOverlayScrollingCompletedEventArgs e = new TOnTextOverlayScrollingCompletedEventArgs();
				e.sender = Sender;
				e.textOverlayIndex = TextOverlayIndex;
				bw(this, e);
			}
		}

		void OnThirdPartyFilterConnectedCb(IntPtr Object, IntPtr Sender, TThirdPartyFilterList Location, IntPtr Intf)
		{
			if (bx != null)
			{
				TOnThirdPartyFilterConnectedEventArgs e = new TOnThirdPartyFilterConnectedEventArgs();
				e.sender = Sender;
				e.location = Location;
				e.intf = Intf;
				bx(this, e);
			}
		}

		void OnThreadSyncCb(IntPtr Object, IntPtr Sender, TThreadSyncPoint ThreadSyncPoint)
		{
			if (bz != null)
			{
				TOnThreadSyncEventArgs e = new TOnThreadSyncEventArgs();
				e.sender = Sender;
				e.threadSyncPoint = ThreadSyncPoint;
				bz(this, e);
			}
		}

		void OnTVChannelScanCompletedCb(IntPtr Object, IntPtr Sender)
		{
			if (ca != null)
			{
				EventArgs e = new EventArgs();
				ca(this, e);
			}
		}
		void OnTVChannelScanStartedCb(IntPtr Object, IntPtr Sender, int MinChannel, int MaxChannel)
		{
			if (cb != null)
			{
				TOnTVChannelScanStartedEventArgs e = new TOnTVChannelScanStartedEventArgs();
				e.sender = Sender;
				e.minChannel = MinChannel;
				e.maxChannel = MaxChannel;
				cb(this, e);
			}
		}

		void OnTVChannelSelectedCb(IntPtr Object, IntPtr Sender, int Channel, bool Locked, int DefaultVideoFrequency, int OverriddenVideoFrequency, int TunerVideoFrequency, int TunerAudioFrequency)
		{
			if (cc != null)
			{
				TOnTVChannelSelectedEventArgs e = new TOnTVChannelSelectedEventArgs();
				e.sender = Sender;
				e.channel = Channel;
				e.locked = Locked;
				e.defaultVideoFrequency = DefaultVideoFrequency;
				e.overriddenVideoFrequency = OverriddenVideoFrequency;
				e.tunerVideoFrequency = TunerVideoFrequency;
				e.tunerAudioFrequency = TunerAudioFrequency;
				cc(this, e);
			}
		}

		void OnVideoCompressionSettingsCb(IntPtr Object, IntPtr Sender, bool CanKeyFrameRate, bool CanPFramesPerKeyFrame, bool CanQuality, bool CanWindowSize, bool CanSpecifyDataRate,
			int DefaultFrameRate, int DefaultPFramesPerKey, double DefaultQuality, int DefaultWindowSize, int DefaultDataRate)
		{
			if (cd != null)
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
				cd(this, e);
			}
		}

		void OnVideoDeviceSelectedCb(IntPtr Object, IntPtr Sender)
		{
			if (ce != null)
			{
				EventArgs e = new EventArgs();
				ce(this, e);
			}
		}

		void OnVideoFromBitmapsNextFrameNeededCb(IntPtr Object, IntPtr Sender, bool FirstSample)
		{
			if (cf != null)
			{
				TOnVideoFromBitmapsNextFrameNeededEventArgs e = new TOnVideoFromBitmapsNextFrameNeededEventArgs();
				e.sender = Sender;
				e.firstSample = FirstSample;
				cf(this, e);
			}
		}
	}  // class VideoGrabber
}
