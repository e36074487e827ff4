/*
 * Turns native callbacks into .NET events, with one private handler per callback. Each handler
 * does nothing unless its m_On… delegate field is non-null. Otherwise it copies the native
 * arguments into an event-args object and raises the event with this VideoGrabber as sender, not
 * the native Sender pointer. When IsDifferentThread() returns true, the raise is wrapped in a
 * DoAction lambda and sent through m_CurrentDispatcher.Invoke, which waits until the handler has
 * run on the dispatcher's thread; otherwise the handler runs inline. In both cases the handler has
 * returned before the callback does, and the motion callbacks depend on this when they read back
 * the capture flag.
 */
using System;
using System.Windows;
using System.Security.Cryptography;
using System.Windows.Threading;

namespace VidGrabNoForm
{
	public partial class VideoGrabber : IDisposable
	{
		/// <summary>
		/// No handler in this file reads the Object argument. Parameterless notifications such as
		/// this one pass a fresh EventArgs, which carries none of the native arguments.
		/// </summary>
		private void OnInactiveCb(IntPtr Object, IntPtr Sender)
		{
			if (m_OnInactive != null)
			{
				EventArgs e = new EventArgs();
				// When no dispatcher hop is needed, the delegate is called directly, so no
				// blocking Invoke happens. Both branches make the same call with the same e.
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnInactive(this, e);
					}));
				else
					m_OnInactive(this, e);
			}
		}
		/// <summary>
		/// Same shape as OnInactiveCb: subscribers learn only that the notification arrived, with
		/// no further data.
		/// </summary>
		private void OnLastCommandCompletedCb(IntPtr Object, IntPtr Sender)
		{
			if (m_OnLastCommandCompleted != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnLastCommandCompleted(this, e);
					}));
				else
					m_OnLastCommandCompleted(this, e);
			}
		}
		/// <summary>
		/// All three values are copied into e before the thread check, so the lambda captures only
		/// e and this, not the callback's parameters.
		/// </summary>
		private void OnLogCb(IntPtr Object, IntPtr Sender, TLogType LogType, string Severity, string InfoMsg)
		{
			if (m_OnLog != null)
			{
				TOnLogEventArgs e = new TOnLogEventArgs();
				e.sender = Sender;
				e.logType = LogType;
				e.severity = Severity;
				e.infoMsg = InfoMsg;
				// On the dispatcher path, the calling thread is held inside Invoke until m_OnLog
				// returns.
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnLog(this, e);
					}));
				else
					m_OnLog(this, e);
			}
		}
		/// <summary>
		/// CaptureFrame is a ref parameter, and C# lambdas cannot capture ref parameters. Its value
		/// is therefore staged in e.captureFrame before the dispatch and copied back afterwards.
		/// </summary>
		private void OnMotionDetectedCb(IntPtr Object, IntPtr Sender, double GlobalMotionRatio, int MaxMotionCellX, int MaxMotionCellY, IntPtr FrameBitmap, uint FrameNumber, long FrameTime, int FrameId, ref bool CaptureFrame)
		{
			if (m_OnMotionDetected != null)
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
				// Seeding e with the incoming value means a handler that never touches the flag
				// returns it unchanged, e.g. true in gives true back.
				e.captureFrame = CaptureFrame;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnMotionDetected(this, e);
					}));
				else 
					m_OnMotionDetected(this, e);

				// Runs after either branch. Because Invoke is synchronous, e.captureFrame is read
				// only after the handler has returned, and the result goes back to the native
				// caller through the ref parameter.
				CaptureFrame = e.captureFrame;
			}
		}
		/// <summary>
		/// Same ref round trip as OnMotionDetectedCb, without the motion ratio or the max-motion
		/// cell coordinates.
		/// </summary>
		private void OnMotionNotDetectedCb(IntPtr Object, IntPtr Sender, IntPtr FrameBitmap, uint FrameNumber, long FrameTime, int FrameId, ref bool CaptureFrame)
		{
			if (m_OnMotionNotDetected != null)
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
						m_OnMotionNotDetected(this, e);
					}));
				else
					m_OnMotionNotDetected(this, e);
				// Written back whether or not the handler changed it, so the caller always
				// receives the current e.captureFrame.
				CaptureFrame = e.captureFrame;
			}
		}
		/// <summary>
		/// Enter and Leave both use TOnVideoMouseEventEventArgs. A handler attached to both can
		/// tell them apart only by which event fired.
		/// </summary>
		private void OnMouseEnterCb(IntPtr Object, IntPtr Sender, int VideoWindow)
		{
			if (m_OnMouseEnter != null)
			{
				TOnVideoMouseEventEventArgs e = new TOnVideoMouseEventEventArgs();
				e.sender = Sender;
				e.videoWindow = VideoWindow;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnMouseEnter(this, e);
					}));
				else
					m_OnMouseEnter(this, e);
			}
		}
		private void OnMouseLeaveCb(IntPtr Object, IntPtr Sender, int VideoWindow)
		{
			if (m_OnMouseLeave != null)
			{
				TOnVideoMouseEventEventArgs e = new TOnVideoMouseEventEventArgs();
				e.sender = Sender;
				e.videoWindow = VideoWindow;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnMouseLeave(this, e);
					}));
				else
					m_OnMouseLeave(this, e);
			}
		}
		/// <summary>
		/// DirectionUp, X and Y are copied as received; no coordinate conversion or validation
		/// happens here.
		/// </summary>
		private void OnMouseWheelCb(IntPtr Object, IntPtr Sender, int VideoWindow, bool DirectionUp, int X, int Y)
		{
			if (m_OnMouseWheel != null)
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
						m_OnMouseWheel(this, e);
					}));
				else
					m_OnMouseWheel(this, e);
			}
		}
		/// <summary>
		/// Only the event itself is raised; no device count or list is passed along.
		/// </summary>
		private void OnNoVideoDevicesCb(IntPtr Object, IntPtr Sender)
		{
			if (m_OnNoVideoDevices != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnNoVideoDevices(this, e);
					}));
				else
					m_OnNoVideoDevices(this, e);
			}
		}
		/// <summary>
		/// One event covers both transitions: StartingToBuffer is copied so the handler can tell
		/// which one occurred.
		/// </summary>
		private void OnPlayerBufferingDataCb(IntPtr Object, IntPtr Sender, bool StartingToBuffer)
		{
			if (m_OnPlayerBufferingData != null)
			{
				TOnPlayerBufferingDataEventArgs e = new TOnPlayerBufferingDataEventArgs();
				e.sender = Sender;
				e.startingToBuffer = StartingToBuffer;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
					m_OnPlayerBufferingData(this, e);
					}));
				else
					m_OnPlayerBufferingData(this, e);
			}
		}
		/// <summary>
		/// End of playlist has its own delegate, separate from end of stream, so subscribers to one
		/// do not receive the other.
		/// </summary>
		private void OnPlayerEndOfPlaylistCb(IntPtr Object, IntPtr Sender)
		{
			if (m_OnPlayerEndOfPlaylist != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
					m_OnPlayerEndOfPlaylist(this, e);
					}));
				else
					m_OnPlayerEndOfPlaylist(this, e);
			}
		}
		/// <summary>
		/// Raised with an empty EventArgs, so the handler gets no file name or position from this
		/// callback.
		/// </summary>
		private void OnPlayerEndOfStreamCb(IntPtr Object, IntPtr Sender)
		{
			if (m_OnPlayerEndOfStream != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
					m_OnPlayerEndOfStream(this, e);
					}));
				else
					m_OnPlayerEndOfStream(this, e);
			}
		}
		private void OnPlayerOpenedCb(IntPtr Object, IntPtr Sender)
		{
			if (m_OnPlayerOpened != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
					m_OnPlayerOpened(this, e);
					}));
				else
					m_OnPlayerOpened(this, e);
			}
		}
		/// <summary>
		/// Both the old and new states are passed, so a handler can react to a specific transition
		/// without keeping the previous state itself.
		/// </summary>
		private void OnPlayerStateChangedCb(IntPtr Object, IntPtr Sender, TPlayerState OldPlayerState, TPlayerState NewPlayerState)
		{
			if (m_OnPlayerStateChanged != null)
			{
				TOnPlayerStateChangedEventArgs e = new TOnPlayerStateChangedEventArgs();
				e.sender = Sender;
				e.oldPlayerState = OldPlayerState;
				e.newPlayerState = NewPlayerState;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnPlayerStateChanged(this, e);
					}));
				else
					m_OnPlayerStateChanged(this, e);
			}
		}
		/// <summary>
		/// When IsDifferentThread() is true, each call blocks its caller until the dispatcher
		/// thread has run the handler. A slow handler therefore delays the return of every trackbar
		/// callback.
		/// </summary>
		private void OnPlayerUpdateTrackbarPositionCb(IntPtr Object, IntPtr Sender, uint FrameNumber, long FrameTime, int FrameId)
		{
			if (m_OnPlayerUpdateTrackbarPosition != null)
			{
				TOnFrameProgressEventArgs e = new TOnFrameProgressEventArgs();
				e.sender = Sender;
				e.frameNumber = FrameNumber;
				e.frameTime = FrameTime;
				e.frameId = FrameId;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnPlayerUpdateTrackbarPosition(this, e);
					}));
				else
					m_OnPlayerUpdateTrackbarPosition(this, e);
			}
		}
		private void OnPreviewStartedCb(IntPtr Object, IntPtr Sender)
		{
			if (m_OnPreviewStarted != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
					m_OnPreviewStarted(this, e);
					}));
				else
					m_OnPreviewStarted(this, e);
			}
		}
		/// <summary>
		/// The buffer and format pointers go to the handler as raw IntPtr values; nothing is copied
		/// into managed memory here. Because the raise is synchronous, the handler runs before this
		/// callback returns.
		/// </summary>
		private void OnRawAudioSampleCb(IntPtr Object, IntPtr Sender, IntPtr pSampleBuffer, int SampleBufferSize, int SampleDataLength, TFormatType FormatType, IntPtr pFormat, IntPtr pWaveFormatEx, long SampleStartTime, long SampleStopTime)
		{
			if (m_OnRawAudioSample != null)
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
						m_OnRawAudioSample(this, e);
					}));
				else
					m_OnRawAudioSample(this, e);
			}
		}
		/// <summary>
		/// Mirrors OnRawAudioSampleCb, with pBitmapInfoHeader taking the place of pWaveFormatEx.
		/// </summary>
		private void OnRawVideoSampleCb(IntPtr Object, IntPtr Sender, IntPtr pSampleBuffer, int SampleBufferSize, int SampleDataLength, TFormatType FormatType, IntPtr pFormat, IntPtr pBitmapInfoHeader, long SampleStartTime, long SampleStopTime)
		{
			if (m_OnRawVideoSample != null)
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
						m_OnRawVideoSample(this, e);
					}));
				else
					m_OnRawVideoSample(this, e);
			}
		}
		/// <summary>
		/// Success is copied unchanged, so a failed recording still raises this event, with success
		/// set to false.
		/// </summary>
		private void OnRecordingCompletedCb(IntPtr Object, IntPtr Sender, string FileName, bool Success)
		{
			if (m_OnRecordingCompleted != null)
			{
				TOnRecordingCompletedEventArgs e = new TOnRecordingCompletedEventArgs();
				e.sender = Sender;
				e.fileName = FileName;
				e.success = Success;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnRecordingCompleted(this, e);
					}));
				else
					m_OnRecordingCompleted(this, e);
			}
		}
		/// <summary>
		/// Like the other parameterless callbacks, this one raises the event with an empty
		/// EventArgs.
		/// </summary>
		private void OnRecordingPausedCb(IntPtr Object, IntPtr Sender)
		{
			if (m_OnRecordingPaused != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnRecordingPaused(this, e);
					}));
				else
					m_OnRecordingPaused(this, e);
			}
		}
		private void OnRecordingReadyToStartCb(IntPtr Object, IntPtr Sender)
		{
			if (m_OnRecordingReadyToStart != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnRecordingReadyToStart(this, e);
					}));
				else
					m_OnRecordingReadyToStart(this, e);
			}
		}
		/// <summary>
		/// FileName is passed through without any path checks.
		/// </summary>
		private void OnRecordingStartedCb(IntPtr Object, IntPtr Sender, string FileName)
		{
			if (m_OnRecordingStarted != null)
			{
				TOnFileNotificationEventArgs e = new TOnFileNotificationEventArgs();
				e.sender = Sender;
				e.fileName = FileName;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnRecordingStarted(this, e);
					}));
				else
					m_OnRecordingStarted(this, e);
			}
		}
		/// <summary>
		/// Source and destination names travel together in one args object, so a handler can match
		/// a completion to its start event by the pair.
		/// </summary>
		private void OnReencodingCompletedCb(IntPtr Object, IntPtr Sender, string SourceFile, string DestFile, bool Success)
		{
			if (m_OnReencodingCompleted != null)
			{
				TOnSourceFileToDestFileCompletedEventArgs e = new TOnSourceFileToDestFileCompletedEventArgs();
				e.sender = Sender;
				e.sourceFile = SourceFile;
				e.destFile = DestFile;
				e.success = Success;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnReencodingCompleted(this, e);
					}));
				else
					m_OnReencodingCompleted(this, e);
			}
		}
		/// <summary>
		/// Percent, Position and Duration are passed exactly as received; Percent is not recomputed
		/// from Position and Duration here.
		/// </summary>
		private void OnReencodingProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration)
		{
			if (m_OnReencodingProgress != null)
			{
				TOnProgressEventArgs e = new TOnProgressEventArgs();
				e.sender = Sender;
				e.percent = Percent;
				e.position = Position;
				e.duration = Duration;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnReencodingProgress(this, e);
					}));
				else
					m_OnReencodingProgress(this, e);
			}
		}
		/// <summary>
		/// Carries the same source and destination pair that OnReencodingCompletedCb later reports.
		/// </summary>
		private void OnReencodingStartedCb(IntPtr Object, IntPtr Sender, string SourceFile, string DestFile)
		{
			if (m_OnReencodingStarted != null)
			{
				TOnSourceFileToDestFileStartedEventArgs e = new TOnSourceFileToDestFileStartedEventArgs();
				e.sender = Sender;
				e.sourceFile = SourceFile;
				e.destFile = DestFile;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnReencodingStarted(this, e);
					}));
				else
					m_OnReencodingStarted(this, e);
			}
		}
		/// <summary>
		/// Raised with an empty EventArgs, the same way as the other parameterless notifications.
		/// </summary>
		private void OnReinitializingCb(IntPtr Object, IntPtr Sender)
		{
			if (m_OnReinitializing != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
					m_OnReinitializing(this, e);
					}));
				else
					m_OnReinitializing(this, e);
			}
		}
		/// <summary>
		/// SourceWidth and SourceHeight are copied without scaling or bounds checks.
		/// </summary>
		private void OnResizeVideoCb(IntPtr Object, IntPtr Sender, int SourceWidth, int SourceHeight)
		{
			if (m_OnResizeVideo != null)
			{
				TOnResizeVideoEventArgs e = new TOnResizeVideoEventArgs();
				e.sender = Sender;
				e.sourceWidth = SourceWidth;
				e.sourceHeight = SourceHeight;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnResizeVideo(this, e);
					}));
				else
					m_OnResizeVideo(this, e);
			}
		}
		/// <summary>
		/// TextOverlayIndex is passed on without a range check.
		/// </summary>
		private void OnTextOverlayScrollingCompletedCb(IntPtr Object, IntPtr Sender, int TextOverlayIndex)
		{
			if (m_OnTextOverlayScrollingCompleted != null)
			{
				TOnTextOverlayScrollingCompletedEventArgs e = new TOnTextOverlayScrollingCompletedEventArgs();
				e.sender = Sender;
				e.textOverlayIndex = TextOverlayIndex;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnTextOverlayScrollingCompleted(this, e);
					}));
				else
					m_OnTextOverlayScrollingCompleted(this, e);
			}
		}
		/// <summary>
		/// Intf is stored in e as a raw IntPtr; this method does nothing else with it.
		/// </summary>
		private void OnThirdPartyFilterConnectedCb(IntPtr Object, IntPtr Sender, TThirdPartyFilterList Location, IntPtr Intf)
		{
			if (m_OnThirdPartyFilterConnected != null)
			{
				TOnThirdPartyFilterConnectedEventArgs e = new TOnThirdPartyFilterConnectedEventArgs();
				e.sender = Sender;
				e.location = Location;
				e.intf = Intf;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnThirdPartyFilterConnected(this, e);
					}));
				else
					m_OnThirdPartyFilterConnected(this, e);
			}
		}
		/// <summary>
		/// The handler receives ThreadSyncPoint and may run on the dispatcher thread rather than
		/// the thread that made the callback.
		/// </summary>
		private void OnThreadSyncCb(IntPtr Object, IntPtr Sender, TThreadSyncPoint ThreadSyncPoint)
		{
			if (m_OnThreadSync != null)
			{
				TOnThreadSyncEventArgs e = new TOnThreadSyncEventArgs();
				e.sender = Sender;
				e.threadSyncPoint = ThreadSyncPoint;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnThreadSync(this, e);
					}));
				else
					m_OnThreadSync(this, e);
			}
		}
		/// <summary>
		/// Gives no result data; subscribers get only an empty EventArgs.
		/// </summary>
		private void OnTVChannelScanCompletedCb(IntPtr Object, IntPtr Sender)
		{
			if (m_OnTVChannelScanCompleted != null)
			{
				EventArgs e = new EventArgs();
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
					m_OnTVChannelScanCompleted(this, e);
					}));
				else
					m_OnTVChannelScanCompleted(this, e);
			}
		}
		/// <summary>
		/// MinChannel and MaxChannel are copied as given; nothing here checks that MinChannel is
		/// not above MaxChannel.
		/// </summary>
		private void OnTVChannelScanStartedCb(IntPtr Object, IntPtr Sender, int MinChannel, int MaxChannel)
		{
			if (m_OnTVChannelScanStarted != null)
			{
				TOnTVChannelScanStartedEventArgs e = new TOnTVChannelScanStartedEventArgs();
				e.sender = Sender;
				e.minChannel = MinChannel;
				e.maxChannel = MaxChannel;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnTVChannelScanStarted(this, e);
					}));
				else
					m_OnTVChannelScanStarted(this, e);
			}
		}
		/// <summary>
		/// The default, overridden and tuner frequencies are copied side by side, so a handler can
		/// compare them without another query.
		/// </summary>
		private void OnTVChannelSelectedCb(IntPtr Object, IntPtr Sender, int Channel, bool Locked, int DefaultVideoFrequency, int OverriddenVideoFrequency, int TunerVideoFrequency, int TunerAudioFrequency)
		{
			if (m_OnTVChannelSelected != null)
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
						m_OnTVChannelSelected(this, e);
					}));
				else
					m_OnTVChannelSelected(this, e);
			}
		}
		/// <summary>
		/// Ten capability flags and default values are copied one-to-one. Each Can… flag and each
		/// Default… value keeps its own field in e.
		/// </summary>
		private void OnVideoCompressionSettingsCb(IntPtr Object, IntPtr Sender, bool CanKeyFrameRate, bool CanPFramesPerKeyFrame, bool CanQuality, bool CanWindowSize, bool CanSpecifyDataRate, int DefaultFrameRate, int DefaultPFramesPerKey, double DefaultQuality, int DefaultWindowSize, int DefaultDataRate)
		{
			if (m_OnVideoCompressionSettings != null)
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

				// As in every handler here, the thread check comes after e is built, so both paths
				// pass the same fully populated object.
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnVideoCompressionSettings(this, e);
					}));
				else
					m_OnVideoCompressionSettings(this, e);
			}
		}
		/// <summary>
		/// Raised with an empty EventArgs, so the selected device is not identified here.
		/// </summary>
		private void OnVideoDeviceSelectedCb(IntPtr Object, IntPtr Sender)
		{
			if (m_OnVideoDeviceSelected != null)
			{
				EventArgs e = new EventArgs();

				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnVideoDeviceSelected(this, e);
					}));
				else
					m_OnVideoDeviceSelected(this, e);
			}
		}
		/// <summary>
		/// FirstSample is copied into e.firstSample, so the handler can handle the first request
		/// differently from later ones.
		/// </summary>
		private void OnVideoFromBitmapsNextFrameNeededCb(IntPtr Object, IntPtr Sender, bool FirstSample)
		{
			if (m_OnVideoFromBitmapsNextFrameNeeded != null)
			{
				TOnVideoFromBitmapsNextFrameNeededEventArgs e = new TOnVideoFromBitmapsNextFrameNeededEventArgs();
				e.sender = Sender;
				e.firstSample = FirstSample;
				if (IsDifferentThread())
					m_CurrentDispatcher.Invoke(new DoAction(() =>
					{
						m_OnVideoFromBitmapsNextFrameNeeded(this, e);
					}));
				else
					m_OnVideoFromBitmapsNextFrameNeeded(this, e);
			}
		}
	}
}
