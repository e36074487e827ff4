using System;
using System.Windows;
using System.Security.Cryptography;
using System.Windows.Threading;

namespace VidGrabNoForm
{
	public partial class VideoGrabber : IDisposable
	{
		private void OnInactiveCb(IntPtr Object, IntPtr Sender)
		{
			if (df != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						df(this, e);
					}));
				else
					df(this, e);
			}
		}
		private void OnLastCommandCompletedCb(IntPtr Object, IntPtr Sender)
		{
			if (dg != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						dg(this, e);
					}));
				else
					dg(this, e);
			}
		}
		private void OnLogCb(IntPtr Object, IntPtr Sender, TLogType LogType, string Severity, string InfoMsg)
		{
			if (dh != null)
			{
				TOnLogEventArgs e = new TOnLogEventArgs();
				e.sender = Sender;
				e.logType = LogType;
				e.severity = Severity;
				e.infoMsg = InfoMsg;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						dh(this, e);
					}));
				else
					dh(this, e);
			}
		}
		private void OnMotionDetectedCb(IntPtr Object, IntPtr Sender, double GlobalMotionRatio, int MaxMotionCellX, int MaxMotionCellY, IntPtr FrameBitmap, uint FrameNumber, long FrameTime, int FrameId, ref bool CaptureFrame)
		{
			if (di != null)
			{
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
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						di(this, e);
					}));
				else 
					di(this, e);

				CaptureFrame = e.captureFrame;
			}
		}
		private void OnMotionNotDetectedCb(IntPtr Object, IntPtr Sender, IntPtr FrameBitmap, uint FrameNumber, long FrameTime, int FrameId, ref bool CaptureFrame)
		{
			if (dj != null)
			{
				TOnMotionNotDetectedEventArgs e = new TOnMotionNotDetectedEventArgs();
				e.sender = Sender;
				e.frameBitmap = FrameBitmap;
				e.frameNumber = FrameNumber;
				e.frameTime = FrameTime;
				e.frameId = FrameId;
				e.captureFrame = CaptureFrame;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						dj(this, e);
					}));
				else
					dj(this, e);
				CaptureFrame = e.captureFrame;
			}
		}
		private void OnMouseEnterCb(IntPtr Object, IntPtr Sender, int VideoWindow)
		{
			if (dk != null)
			{
				TOnVideoMouseEventEventArgs e = new TOnVideoMouseEventEventArgs();
				e.sender = Sender;
				e.videoWindow = VideoWindow;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						dk(this, e);
					}));
				else
					dk(this, e);
			}
		}
		private void OnMouseLeaveCb(IntPtr Object, IntPtr Sender, int VideoWindow)
		{
			if (dl != null)
			{
				TOnVideoMouseEventEventArgs e = new TOnVideoMouseEventEventArgs();
				e.sender = Sender;
				e.videoWindow = VideoWindow;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						dl(this, e);
					}));
				else
					dl(this, e);
			}
		}
		private void OnMouseWheelCb(IntPtr Object, IntPtr Sender, int VideoWindow, bool DirectionUp, int X, int Y)
		{
			if (dm != null)
			{
				TOnMouseWheelEventArgs e = new TOnMouseWheelEventArgs();
				e.sender = Sender;
				e.videoWindow = VideoWindow;
				e.directionUp = DirectionUp;
				e.x = X;
				e.y = Y;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						dm(this, e);
					}));
				else
					dm(this, e);
			}
		}
		private void OnNoVideoDevicesCb(IntPtr Object, IntPtr Sender)
		{
			if (dn != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						dn(this, e);
					}));
				else
					dn(this, e);
			}
		}
		private void OnPlayerBufferingDataCb(IntPtr Object, IntPtr Sender, bool StartingToBuffer)
		{
			if (dp != null)
			{
				TOnPlayerBufferingDataEventArgs e = new TOnPlayerBufferingDataEventArgs();
				e.sender = Sender;
				e.startingToBuffer = StartingToBuffer;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
					dp(this, e);
					}));
				else
					dp(this, e);
			}
		}
		private void OnPlayerEndOfPlaylistCb(IntPtr Object, IntPtr Sender)
		{
			if (dq != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
					dq(this, e);
					}));
				else
					dq(this, e);
			}
		}
		private void OnPlayerEndOfStreamCb(IntPtr Object, IntPtr Sender)
		{
			if (dr != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
					dr(this, e);
					}));
				else
					dr(this, e);
			}
		}
		private void OnPlayerOpenedCb(IntPtr Object, IntPtr Sender)
		{
			if (ds != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
					ds(this, e);
					}));
				else
					ds(this, e);
			}
		}
		private void OnPlayerStateChangedCb(IntPtr Object, IntPtr Sender, TPlayerState OldPlayerState, TPlayerState NewPlayerState)
		{
			if (dt != null)
			{
				TOnPlayerStateChangedEventArgs e = new TOnPlayerStateChangedEventArgs();
				e.sender = Sender;
				e.oldPlayerState = OldPlayerState;
				e.newPlayerState = NewPlayerState;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						dt(this, e);
					}));
				else
					dt(this, e);
			}
		}
		private void OnPlayerUpdateTrackbarPositionCb(IntPtr Object, IntPtr Sender, uint FrameNumber, long FrameTime, int FrameId)
		{
			if (du != null)
			{
				TOnFrameProgressEventArgs e = new TOnFrameProgressEventArgs();
				e.sender = Sender;
				e.frameNumber = FrameNumber;
				e.frameTime = FrameTime;
				e.frameId = FrameId;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						du(this, e);
					}));
				else
					du(this, e);
			}
		}
		private void OnPreviewStartedCb(IntPtr Object, IntPtr Sender)
		{
			if (dv != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
					dv(this, e);
					}));
				else
					dv(this, e);
			}
		}
		private void OnRawAudioSampleCb(IntPtr Object, IntPtr Sender, IntPtr pSampleBuffer, int SampleBufferSize, int SampleDataLength, TFormatType FormatType, IntPtr pFormat, IntPtr pWaveFormatEx, long SampleStartTime, long SampleStopTime)
		{
			if (dw != null)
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
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						dw(this, e);
					}));
				else
					dw(this, e);
			}
		}
		private void OnRawVideoSampleCb(IntPtr Object, IntPtr Sender, IntPtr pSampleBuffer, int SampleBufferSize, int SampleDataLength, TFormatType FormatType, IntPtr pFormat, IntPtr pBitmapInfoHeader, long SampleStartTime, long SampleStopTime)
		{
			if (dx != null)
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
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						dx(this, e);
					}));
				else
					dx(this, e);
			}
		}
		private void OnRecordingCompletedCb(IntPtr Object, IntPtr Sender, string FileName, bool Success)
		{
			if (dy != null)
			{
				TOnRecordingCompletedEventArgs e = new TOnRecordingCompletedEventArgs();
				e.sender = Sender;
				e.fileName = FileName;
				e.success = Success;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						dy(this, e);
					}));
				else
					dy(this, e);
			}
		}
		private void OnRecordingPausedCb(IntPtr Object, IntPtr Sender)
		{
			if (dz != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						dz(this, e);
					}));
				else
					dz(this, e);
			}
		}
		private void OnRecordingReadyToStartCb(IntPtr Object, IntPtr Sender)
		{
			if (ea != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						ea(this, e);
					}));
				else
					ea(this, e);
			}
		}
		private void OnRecordingStartedCb(IntPtr Object, IntPtr Sender, string FileName)
		{
			if (eb != null)
			{
				TOnFileNotificationEventArgs e = new TOnFileNotificationEventArgs();
				e.sender = Sender;
				e.fileName = FileName;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						eb(this, e);
					}));
				else
					eb(this, e);
			}
		}
		private void OnReencodingCompletedCb(IntPtr Object, IntPtr Sender, string SourceFile, string DestFile, bool Success)
		{
			if (ec != null)
			{
				TOnSourceFileToDestFileCompletedEventArgs e = new TOnSourceFileToDestFileCompletedEventArgs();
				e.sender = Sender;
				e.sourceFile = SourceFile;
				e.destFile = DestFile;
				e.success = Success;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						ec(this, e);
					}));
				else
					ec(this, e);
			}
		}
		private void OnReencodingProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration)
		{
			if (ed != null)
			{
				TOnProgressEventArgs e = new TOnProgressEventArgs();
				e.sender = Sender;
				e.percent = Percent;
				e.position = Position;
				e.duration = Duration;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						ed(this, e);
					}));
				else
					ed(this, e);
			}
		}
		private void OnReencodingStartedCb(IntPtr Object, IntPtr Sender, string SourceFile, string DestFile)
		{
			if (ee != null)
			{
				TOnSourceFileToDestFileStartedEventArgs e = new TOnSourceFileToDestFileStartedEventArgs();
				e.sender = Sender;
				e.sourceFile = SourceFile;
				e.destFile = DestFile;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						ee(this, e);
					}));
				else
					ee(this, e);
			}
		}
		private void OnReinitializingCb(IntPtr Object, IntPtr Sender)
		{
			if (ef != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
					ef(this, e);
					}));
				else
					ef(this, e);
			}
		}
		private void OnResizeVideoCb(IntPtr Object, IntPtr Sender, int SourceWidth, int SourceHeight)
		{
			if (eg != null)
			{
				TOnResizeVideoEventArgs e = new TOnResizeVideoEventArgs();
				e.sender = Sender;
				e.sourceWidth = SourceWidth;
				e.sourceHeight = SourceHeight;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						eg(this, e);
					}));
				else
					eg(this, e);
			}
		}
		private void OnTextOverlayScrollingCompletedCb(IntPtr Object, IntPtr Sender, int TextOverlayIndex)
		{
			if (eh != null)
			{
				TOnTextOverlayScrollingCompletedEventArgs e = new TOnTextOverlayScrollingCompletedEventArgs();
				e.sender = Sender;
				e.textOverlayIndex = TextOverlayIndex;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						eh(this, e);
					}));
				else
					eh(this, e);
			}
		}
		private void OnThirdPartyFilterConnectedCb(IntPtr Object, IntPtr Sender, TThirdPartyFilterList Location, IntPtr Intf)
		{
			if (ei != null)
			{
				TOnThirdPartyFilterConnectedEventArgs e = new TOnThirdPartyFilterConnectedEventArgs();
				e.sender = Sender;
				e.location = Location;
				e.intf = Intf;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						ei(this, e);
					}));
				else
					ei(this, e);
			}
		}
		private void OnThreadSyncCb(IntPtr Object, IntPtr Sender, TThreadSyncPoint ThreadSyncPoint)
		{
			if (ej != null)
			{
				TOnThreadSyncEventArgs e = new TOnThreadSyncEventArgs();
				e.sender = Sender;
				e.threadSyncPoint = ThreadSyncPoint;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						ej(this, e);
					}));
				else
					ej(this, e);
			}
		}
		private void OnTVChannelScanCompletedCb(IntPtr Object, IntPtr Sender)
		{
			if (ek != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
					ek(this, e);
					}));
				else
					ek(this, e);
			}
		}
		private void OnTVChannelScanStartedCb(IntPtr Object, IntPtr Sender, int MinChannel, int MaxChannel)
		{
			if (el != null)
			{
				TOnTVChannelScanStartedEventArgs e = new TOnTVChannelScanStartedEventArgs();
				e.sender = Sender;
				e.minChannel = MinChannel;
				e.maxChannel = MaxChannel;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						el(this, e);
					}));
				else
					el(this, e);
			}
		}
		private void OnTVChannelSelectedCb(IntPtr Object, IntPtr Sender, int Channel, bool Locked, int DefaultVideoFrequency, int OverriddenVideoFrequency, int TunerVideoFrequency, int TunerAudioFrequency)
		{
			if (em != null)
			{
				TOnTVChannelSelectedEventArgs e = new TOnTVChannelSelectedEventArgs();
				e.sender = Sender;
				e.channel = Channel;
				e.locked = Locked;
				e.defaultVideoFrequency = DefaultVideoFrequency;
				e.overriddenVideoFrequency = OverriddenVideoFrequency;
				e.tunerVideoFrequency = TunerVideoFrequency;
				e.tunerAudioFrequency = TunerAudioFrequency;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						em(this, e);
					}));
				else
					em(this, e);
			}
		}
		private void OnVideoCompressionSettingsCb(IntPtr Object, IntPtr Sender, bool CanKeyFrameRate, bool CanPFramesPerKeyFrame, bool CanQuality, bool CanWindowSize, bool CanSpecifyDataRate, int DefaultFrameRate, int DefaultPFramesPerKey, double DefaultQuality, int DefaultWindowSize, int DefaultDataRate)
		{
			if (en != null)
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

				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						en(this, e);
					}));
				else
					en(this, e);
			}
		}
		private void OnVideoDeviceSelectedCb(IntPtr Object, IntPtr Sender)
		{
			if (eo != null)
			{
				EventArgs e = new EventArgs();

				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						eo(this, e);
					}));
				else
					eo(this, e);
			}
		}
		private void OnVideoFromBitmapsNextFrameNeededCb(IntPtr Object, IntPtr Sender, bool FirstSample)
		{
			if (ep != null)
			{
				TOnVideoFromBitmapsNextFrameNeededEventArgs e = new TOnVideoFromBitmapsNextFrameNeededEventArgs();
				e.sender = Sender;
				e.firstSample = FirstSample;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						ep(this, e);
					}));
				else
					ep(this, e);
			}
		}
	}
}
