using System;
using System.Linq;

namespace VidGrabNoForm
{
    /// <summary>
    /// Contains methods and properties that allow a user to create a VideoGrabber object that can be used to 
    /// capture video and audio from an audio or video device, as well as play and re-encode various video and audio files.
    /// </summary>
    public partial class VideoGrabber : IDisposable
    {
        /// <summary>
        /// Called when motion is detected.
        /// </summary>
        private void OnMotionDetectedCb(System.IntPtr Object, System.IntPtr Sender, double GlobalMotionRatio, int MaxMotionCellX, int MaxMotionCellY, System.IntPtr FrameBitmap, uint FrameNumber, long FrameTime, int FrameId, ref bool CaptureFrame)
        {
            if (this.OnMotionDetected_ != null)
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

                this.OnMotionDetected_(this, e);

                CaptureFrame = e.captureFrame;
            }
        }

        /// <summary>
        /// Called when there is no motion detected.
        /// </summary>
        private void OnMotionNotDetectedCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr FrameBitmap, uint FrameNumber, long FrameTime, int FrameId, ref bool CaptureFrame)
        {
            if (this.OnMotionNotDetected_ != null)
            {
                TOnMotionNotDetectedEventArgs e = new TOnMotionNotDetectedEventArgs();
                e.sender = Sender;
                e.frameBitmap = FrameBitmap;
                e.frameNumber = FrameNumber;
                e.frameTime = FrameTime;
                e.frameId = FrameId;
                e.captureFrame = CaptureFrame;

                this.OnMotionNotDetected_(this, e);

                CaptureFrame = e.captureFrame;
            }
        }

        /// <summary>
        /// Called when a user's mouse enters the video window.
        /// </summary>
        private void OnMouseEnterCb(System.IntPtr Object, System.IntPtr Sender, int VideoWindow)
        {
            if (this.OnMouseEnter_ != null)
            {
                TOnVideoMouseEventEventArgs e = new TOnVideoMouseEventEventArgs();
                e.sender = Sender;
                e.videoWindow = VideoWindow;

                this.OnMouseEnter_(this, e);
            }
        }

        /// <summary>
        /// Called when a user's mouse leaves the video window.
        /// </summary>
        private void OnMouseLeaveCb(System.IntPtr Object, System.IntPtr Sender, int VideoWindow)
        {
            if (this.OnMouseLeave_ != null)
            {
                TOnVideoMouseEventEventArgs e = new TOnVideoMouseEventEventArgs();
                e.sender = Sender;
                e.videoWindow = VideoWindow;

                this.OnMouseLeave_(this, e);
            }
        }

        /// <summary>
        /// Called when a user uses the mouse wheel over the video window.
        /// </summary>
        private void OnMouseWheelCb(System.IntPtr Object, System.IntPtr Sender, int VideoWindow, bool DirectionUp, int X, int Y)
        {
            if (this.OnMouseWheel_ != null)
            {
                TOnMouseWheelEventArgs e = new TOnMouseWheelEventArgs();
                e.sender = Sender;
                e.videoWindow = VideoWindow;
                e.directionUp = DirectionUp;
                e.x = X;
                e.y = Y;

                this.OnMouseWheel_(this, e);
            }
        }

        /// <summary>
        /// Called when there are no video devices.
        /// </summary>
        private void OnNoVideoDevicesCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.OnNoVideoDevices_ != null)
            {
                System.EventArgs e = new System.EventArgs();

                this.OnNoVideoDevices_(this, e);
            }
        }

        /// <summary>
        /// Called when a player is buffering or is done buffering.
        /// </summary>
        private void OnPlayerBufferingDataCb(System.IntPtr Object, System.IntPtr Sender, bool StartingToBuffer)
        {
            if (this.OnPlayerBufferingData_ != null)
            {
                TOnPlayerBufferingDataEventArgs e = new TOnPlayerBufferingDataEventArgs();
                e.sender = Sender;
                e.startingToBuffer = StartingToBuffer;

                this.OnPlayerBufferingData_(this, e);
            }
        }

        /// <summary>
        /// Called when a playlist has ended.
        /// </summary>
        private void OnPlayerEndOfPlaylistCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.OnPlayerEndOfPlaylist_ != null)
            {
                System.EventArgs e = new System.EventArgs();

                this.OnPlayerEndOfPlaylist_(this, e);
            }
        }

        /// <summary>
        /// Called when a player has reached the end of the file it was playing.
        /// </summary>
        private void OnPlayerEndOfStreamCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.OnPlayerEndOfStream_ != null)
            {
                System.EventArgs e = new System.EventArgs();

                this.OnPlayerEndOfStream_(this, e);
            }
        }

        /// <summary>
        /// Called when a player is finished opening (but not necessarily playing) a file.
        /// </summary>
        private void OnPlayerOpenedCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.OnPlayerOpened_ != null)
            {
                System.EventArgs e = new System.EventArgs();

                this.OnPlayerOpened_(this, e);
            }
        }

        /// <summary>
        /// Called when the state of a player changes.
        /// </summary>
        private void OnPlayerStateChangedCb(System.IntPtr Object, System.IntPtr Sender, TPlayerState OldPlayerState, TPlayerState NewPlayerState)
        {
            if (this.OnPlayerStateChanged_ != null)
            {
                TOnPlayerStateChangedEventArgs e = new TOnPlayerStateChangedEventArgs();
                e.sender = Sender;
                e.oldPlayerState = OldPlayerState;
                e.newPlayerState = NewPlayerState;

                this.OnPlayerStateChanged_(this, e);
            }
        }

        /// <summary>
        /// Called when a track bar position needs to be updated (when a player is playing).
        /// </summary>
        private void OnPlayerUpdateTrackbarPositionCb(System.IntPtr Object, System.IntPtr Sender, uint FrameNumber, long FrameTime, int FrameId)
        {
            if (this.OnPlayerUpdateTrackbarPosition_ != null)
            {
                TOnFrameProgressEventArgs e = new TOnFrameProgressEventArgs();
                e.sender = Sender;
                e.frameNumber = FrameNumber;
                e.frameTime = FrameTime;
                e.frameId = FrameId;

                this.OnPlayerUpdateTrackbarPosition_(this, e);
            }
        }

        /// <summary>
        /// Called when the preview of the audio or video device starts.
        /// </summary>
        private void OnPreviewStartedCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.OnPreviewStarted_ != null)
            {
                System.EventArgs e = new System.EventArgs();

                this.OnPreviewStarted_(this, e);
            }
        }

        /// <summary>
        /// Called for each raw audio sample.
        /// </summary>
        private void OnRawAudioSampleCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr pSampleBuffer, int SampleBufferSize, int SampleDataLength, TFormatType FormatType, System.IntPtr pFormat, System.IntPtr pWaveFormatEx, long SampleStartTime, long SampleStopTime)
        {
            if (this.OnRawAudioSample_ != null)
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

                this.OnRawAudioSample_(this, e);
            }
        }

        /// <summary>
        /// Called for each raw video sample.
        /// </summary>
        private void OnRawVideoSampleCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr pSampleBuffer, int SampleBufferSize, int SampleDataLength, TFormatType FormatType, System.IntPtr pFormat, System.IntPtr pBitmapInfoHeader, long SampleStartTime, long SampleStopTime)
        {
            if (this.OnRawVideoSample_ != null)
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

                this.OnRawVideoSample_(this, e);
            }
        }

        /// <summary>
        /// Called when recording a file has been completed.
        /// </summary>
        private void OnRecordingCompletedCb(System.IntPtr Object, System.IntPtr Sender, string FileName, bool Success)
        {
            if (this.OnRecordingCompleted_ != null)
            {
                TOnRecordingCompletedEventArgs e = new TOnRecordingCompletedEventArgs();
                e.sender = Sender;
                e.fileName = FileName;
                e.success = Success;

                this.OnRecordingCompleted_(this, e);
            }
        }


        /// <summary>
        /// Called when recording a file has been paused.
        /// </summary>
        private void OnRecordingPausedCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.OnRecordingPaused_ != null)
            {
                System.EventArgs e = new System.EventArgs();
                this.OnRecordingPaused_(this, e);
            }
        }

        /// <summary>
        /// Called when recording is ready to start.
        /// </summary>
        private void OnRecordingReadyToStartCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.OnRecordingReadyToStart_ != null)
            {
                System.EventArgs e = new System.EventArgs();
                this.OnRecordingReadyToStart_(this, e);
            }
        }


        /// <summary>
        /// Called when recording a file has started.
        /// </summary>
        private void OnRecordingStartedCb(System.IntPtr Object, System.IntPtr Sender, string FileName)
        {
            if (this.OnRecordingStarted_ != null)
            {
                TOnFileNotificationEventArgs e = new TOnFileNotificationEventArgs();
                e.sender = Sender;
                e.fileName = FileName;

                this.OnRecordingStarted_(this, e);
            }
        }

        /// <summary>
        /// Called when a source file has finished re-encoding to a destination file.
        /// </summary>
        private void OnReencodingCompletedCb(System.IntPtr Object, System.IntPtr Sender, string SourceFile, string DestFile, bool Success)
        {
            if (this.OnReencodingCompleted_ != null)
            {
                TOnSourceFileToDestFileCompletedEventArgs e = new TOnSourceFileToDestFileCompletedEventArgs();
                e.sender = Sender;
                e.sourceFile = SourceFile;
                e.destFile = DestFile;
                e.success = Success;

                this.OnReencodingCompleted_(this, e);
            }
        }

        /// <summary>
        /// Called when the progress of a source file being re-encoded to a destination file is triggered.
        /// </summary>
        private void OnReencodingProgressCb(System.IntPtr Object, System.IntPtr Sender, int Percent, long Position, long Duration)
        {
            if (this.OnReencodingProgress_ != null)
            {
                TOnProgressEventArgs e = new TOnProgressEventArgs();
                e.sender = Sender;
                e.percent = Percent;
                e.position = Position;
                e.duration = Duration;

                this.OnReencodingProgress_(this, e);
            }
        }

        /// <summary>
        /// Called when a source file has started re-encoding to a destination file.
        /// </summary>
        private void OnReencodingStartedCb(System.IntPtr Object, System.IntPtr Sender, string SourceFile, string DestFile)
        {
            if (this.OnReencodingStarted_ != null)
            {
                TOnSourceFileToDestFileStartedEventArgs e = new TOnSourceFileToDestFileStartedEventArgs();
                e.sender = Sender;
                e.sourceFile = SourceFile;
                e.destFile = DestFile;

                this.OnReencodingStarted_(this, e);
            }
        }

        /// <summary>
        /// Called when the video grabber is being reinitialized.
        /// </summary>
        private void OnReinitializingCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.OnReinitializing_ != null)
            {
                System.EventArgs e = new System.EventArgs();

                this.OnReinitializing_(this, e);
            }
        }

        /// <summary>
        /// Called when the video is resized.
        /// </summary>
        private void OnResizeVideoCb(System.IntPtr Object, System.IntPtr Sender, int SourceWidth, int SourceHeight)
        {
            if (this.OnResizeVideo_ != null)
            {
                TOnResizeVideoEventArgs e = new TOnResizeVideoEventArgs();
                e.sender = Sender;
                e.sourceWidth = SourceWidth;
                e.sourceHeight = SourceHeight;

                this.OnResizeVideo_(this, e);
            }
        }

        /// <summary>
        /// Called when text overlay scrolling has completed.
        /// </summary>
        private void OnTextOverlayScrollingCompletedCb(System.IntPtr Object, System.IntPtr Sender, int TextOverlayIndex)
        {
            if (this.OnTextOverlayScrollingCompleted_ != null)
            {
                TOnTextOverlayScrollingCompletedEventArgs e = new TOnTextOverlayScrollingCompletedEventArgs();
                e.sender = Sender;
                e.textOverlayIndex = TextOverlayIndex;

                this.OnTextOverlayScrollingCompleted_(this, e);
            }
        }

        /// <summary>
        /// Called when a third party filter has been connected.
        /// </summary>
        private void OnThirdPartyFilterConnectedCb(System.IntPtr Object, System.IntPtr Sender, TThirdPartyFilterList Location, System.IntPtr Intf)
        {
            if (this.OnThirdPartyFilterConnected_ != null)
            {
                TOnThirdPartyFilterConnectedEventArgs e = new TOnThirdPartyFilterConnectedEventArgs();
                e.sender = Sender;
                e.location = Location;
                e.intf = Intf;

                this.OnThirdPartyFilterConnected_(this, e);
            }
        }

        /// <summary>
        /// Called at thread synchronization points.
        /// </summary>
        private void OnThreadSyncCb(System.IntPtr Object, System.IntPtr Sender, TThreadSyncPoint ThreadSyncPoint)
        {
            if (this.OnThreadSync_ != null)
            {
                TOnThreadSyncEventArgs e = new TOnThreadSyncEventArgs();
                e.sender = Sender;
                e.threadSyncPoint = ThreadSyncPoint;

                this.OnThreadSync_(this, e);
            }
        }

        /// <summary>
        /// Called when a TV Channel scan has completed.
        /// </summary>
        private void OnTVChannelScanCompletedCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.OnTVChannelScanCompleted_ != null)
            {
                System.EventArgs e = new System.EventArgs();
                this.OnTVChannelScanCompleted_(this, e);
            }
        }

        /// <summary>
        /// Called when a TV Channel scan has started.
        /// </summary>
        private void OnTVChannelScanStartedCb(System.IntPtr Object, System.IntPtr Sender, int MinChannel, int MaxChannel)
        {
            if (this.OnTVChannelScanStarted_ != null)
            {
                TOnTVChannelScanStartedEventArgs e = new TOnTVChannelScanStartedEventArgs();
                e.sender = Sender;
                e.minChannel = MinChannel;
                e.maxChannel = MaxChannel;

                this.OnTVChannelScanStarted_(this, e);
            }
        }

        /// <summary>
        /// Called when a new TV Tuner Channel has been selected.
        /// </summary>
        private void OnTVChannelSelectedCb(System.IntPtr Object, System.IntPtr Sender, int Channel, bool Locked, int DefaultVideoFrequency, int OverriddenVideoFrequency, int TunerVideoFrequency, int TunerAudioFrequency)
        {
            if (this.OnTVChannelSelected_ != null)
            {
                TOnTVChannelSelectedEventArgs e = new TOnTVChannelSelectedEventArgs();
                e.sender = Sender;
                e.channel = Channel;
                e.locked = Locked;
                e.defaultVideoFrequency = DefaultVideoFrequency;
                e.overriddenVideoFrequency = OverriddenVideoFrequency;
                e.tunerVideoFrequency = TunerVideoFrequency;
                e.tunerAudioFrequency = TunerAudioFrequency;

                this.OnTVChannelSelected_(this, e);
            }
        }

        /// <summary>
        /// Called with the capabilities and default values of the video compression settings.
        /// </summary>
        private void OnVideoCompressionSettingsCb(System.IntPtr Object, System.IntPtr Sender, bool CanKeyFrameRate, bool CanPFramesPerKeyFrame, bool CanQuality, bool CanWindowSize, bool CanSpecifyDataRate, int DefaultFrameRate, int DefaultPFramesPerKey, double DefaultQuality, int DefaultWindowSize, int DefaultDataRate)
        {
            if (this.OnVideoCompressionSettings_ != null)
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

                this.OnVideoCompressionSettings_(this, e);
            }
        }

        /// <summary>
        /// Called when a Video device is selected
        /// </summary>
        private void OnVideoDeviceSelectedCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.OnVideoDeviceSelected_ != null)
            {
                System.EventArgs e = new System.EventArgs();

                this.OnVideoDeviceSelected_(this, e);
            }
        }

        /// <summary>
        /// Called when the 'VideoFromBitmaps' renderer needs its next frame.
        /// </summary>
        private void OnVideoFromBitmapsNextFrameNeededCb(System.IntPtr Object, System.IntPtr Sender, bool FirstSample)
        {
            if (this.OnVideoFromBitmapsNextFrameNeeded_ != null)
            {
                TOnVideoFromBitmapsNextFrameNeededEventArgs e = new TOnVideoFromBitmapsNextFrameNeededEventArgs();
                e.sender = Sender;
                e.firstSample = FirstSample;

                this.OnVideoFromBitmapsNextFrameNeeded_(this, e);
            }
        }
    }
}
