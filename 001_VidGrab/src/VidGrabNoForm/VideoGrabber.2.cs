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
            if (this.dq != null)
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

                this.dq(this, e);

                CaptureFrame = e.captureFrame;
            }
        }

        /// <summary>
        /// Called when there is no motion detected.
        /// </summary>
        private void OnMotionNotDetectedCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr FrameBitmap, uint FrameNumber, long FrameTime, int FrameId, ref bool CaptureFrame)
        {
            if (this.dr != null)
            {
                TOnMotionNotDetectedEventArgs e = new TOnMotionNotDetectedEventArgs();
                e.sender = Sender;
                e.frameBitmap = FrameBitmap;
                e.frameNumber = FrameNumber;
                e.frameTime = FrameTime;
                e.frameId = FrameId;
                e.captureFrame = CaptureFrame;

                this.dr(this, e);

                CaptureFrame = e.captureFrame;
            }
        }

        /// <summary>
        /// Called when a user's mouse enters the video window.
        /// </summary>
        private void OnMouseEnterCb(System.IntPtr Object, System.IntPtr Sender, int VideoWindow)
        {
            if (this.ds != null)
            {
                TOnVideoMouseEventEventArgs e = new TOnVideoMouseEventEventArgs();
                e.sender = Sender;
                e.videoWindow = VideoWindow;

                this.ds(this, e);
            }
        }

        /// <summary>
        /// Called when a user's mouse leaves the video window.
        /// </summary>
        private void OnMouseLeaveCb(System.IntPtr Object, System.IntPtr Sender, int VideoWindow)
        {
            if (this.dt != null)
            {
                TOnVideoMouseEventEventArgs e = new TOnVideoMouseEventEventArgs();
                e.sender = Sender;
                e.videoWindow = VideoWindow;

                this.dt(this, e);
            }
        }

        /// <summary>
        /// Called when a user uses the mouse wheel over the video window.
        /// </summary>
        private void OnMouseWheelCb(System.IntPtr Object, System.IntPtr Sender, int VideoWindow, bool DirectionUp, int X, int Y)
        {
            if (this.du != null)
            {
                TOnMouseWheelEventArgs e = new TOnMouseWheelEventArgs();
                e.sender = Sender;
                e.videoWindow = VideoWindow;
                e.directionUp = DirectionUp;
                e.x = X;
                e.y = Y;

                this.du(this, e);
            }
        }

        /// <summary>
        /// Called when there are no video devices.
        /// </summary>
        private void OnNoVideoDevicesCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.dv != null)
            {
                System.EventArgs e = new System.EventArgs();

                this.dv(this, e);
            }
        }

        /// <summary>
        /// Called when a player is buffering or is done buffering.
        /// </summary>
        private void OnPlayerBufferingDataCb(System.IntPtr Object, System.IntPtr Sender, bool StartingToBuffer)
        {
            if (this.dw != null)
            {
                TOnPlayerBufferingDataEventArgs e = new TOnPlayerBufferingDataEventArgs();
                e.sender = Sender;
                e.startingToBuffer = StartingToBuffer;

                this.dw(this, e);
            }
        }

        /// <summary>
        /// Called when a playlist has ended.
        /// </summary>
        private void OnPlayerEndOfPlaylistCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.dx != null)
            {
                System.EventArgs e = new System.EventArgs();

                this.dx(this, e);
            }
        }

        /// <summary>
        /// Called when a player has reached the end of the file it was playing.
        /// </summary>
        private void OnPlayerEndOfStreamCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.dy != null)
            {
                System.EventArgs e = new System.EventArgs();

                this.dy(this, e);
            }
        }

        /// <summary>
        /// Called when a player is finished opening (but not necessarily playing) a file.
        /// </summary>
        private void OnPlayerOpenedCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.dz != null)
            {
                System.EventArgs e = new System.EventArgs();

                this.dz(this, e);
            }
        }

        /// <summary>
        /// Called when the state of a player changes.
        /// </summary>
        private void OnPlayerStateChangedCb(System.IntPtr Object, System.IntPtr Sender, TPlayerState OldPlayerState, TPlayerState NewPlayerState)
        {
            if (this.ea != null)
            {
                TOnPlayerStateChangedEventArgs e = new TOnPlayerStateChangedEventArgs();
                e.sender = Sender;
                e.oldPlayerState = OldPlayerState;
                e.newPlayerState = NewPlayerState;

                this.ea(this, e);
            }
        }

        /// <summary>
        /// Called when a track bar position needs to be updated (when a player is playing).
        /// </summary>
        private void OnPlayerUpdateTrackbarPositionCb(System.IntPtr Object, System.IntPtr Sender, uint FrameNumber, long FrameTime, int FrameId)
        {
            if (this.eb != null)
            {
                TOnFrameProgressEventArgs e = new TOnFrameProgressEventArgs();
                e.sender = Sender;
                e.frameNumber = FrameNumber;
                e.frameTime = FrameTime;
                e.frameId = FrameId;

                this.eb(this, e);
            }
        }

        /// <summary>
        /// Called when the preview of the audio or video device starts.
        /// </summary>
        private void OnPreviewStartedCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.ec != null)
            {
                System.EventArgs e = new System.EventArgs();

                this.ec(this, e);
            }
        }

        /// <summary>
        /// Called for each raw audio sample.
        /// </summary>
        private void OnRawAudioSampleCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr pSampleBuffer, int SampleBufferSize, int SampleDataLength, TFormatType FormatType, System.IntPtr pFormat, System.IntPtr pWaveFormatEx, long SampleStartTime, long SampleStopTime)
        {
            if (this.ed != null)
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

                this.ed(this, e);
            }
        }

        /// <summary>
        /// Called for each raw video sample.
        /// </summary>
        private void OnRawVideoSampleCb(System.IntPtr Object, System.IntPtr Sender, System.IntPtr pSampleBuffer, int SampleBufferSize, int SampleDataLength, TFormatType FormatType, System.IntPtr pFormat, System.IntPtr pBitmapInfoHeader, long SampleStartTime, long SampleStopTime)
        {
            if (this.ee != null)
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

                this.ee(this, e);
            }
        }

        /// <summary>
        /// Called when recording a file has been completed.
        /// </summary>
        private void OnRecordingCompletedCb(System.IntPtr Object, System.IntPtr Sender, string FileName, bool Success)
        {
            if (this.ef != null)
            {
                TOnRecordingCompletedEventArgs e = new TOnRecordingCompletedEventArgs();
                e.sender = Sender;
                e.fileName = FileName;
                e.success = Success;

                this.ef(this, e);
            }
        }


        /// <summary>
        /// Called when recording a file has been paused.
        /// </summary>
        private void OnRecordingPausedCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.eg != null)
            {
                System.EventArgs e = new System.EventArgs();
                this.eg(this, e);
            }
        }

        /// <summary>
        /// Called when recording is ready to start.
        /// </summary>
        private void OnRecordingReadyToStartCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.eh != null)
            {
                System.EventArgs e = new System.EventArgs();
                this.eh(this, e);
            }
        }


        /// <summary>
        /// Called when recording a file has started.
        /// </summary>
        private void OnRecordingStartedCb(System.IntPtr Object, System.IntPtr Sender, string FileName)
        {
            if (this.ei != null)
            {
                TOnFileNotificationEventArgs e = new TOnFileNotificationEventArgs();
                e.sender = Sender;
                e.fileName = FileName;

                this.ei(this, e);
            }
        }

        /// <summary>
        /// Called when a source file has finished re-encoding to a destination file.
        /// </summary>
        private void OnReencodingCompletedCb(System.IntPtr Object, System.IntPtr Sender, string SourceFile, string DestFile, bool Success)
        {
            if (this.ej != null)
            {
                TOnSourceFileToDestFileCompletedEventArgs e = new TOnSourceFileToDestFileCompletedEventArgs();
                e.sender = Sender;
                e.sourceFile = SourceFile;
                e.destFile = DestFile;
                e.success = Success;

                this.ej(this, e);
            }
        }

        /// <summary>
        /// Called when the progress of a source file being re-encoded to a destination file is triggered.
        /// </summary>
        private void OnReencodingProgressCb(System.IntPtr Object, System.IntPtr Sender, int Percent, long Position, long Duration)
        {
            if (this.ek != null)
            {
                TOnProgressEventArgs e = new TOnProgressEventArgs();
                e.sender = Sender;
                e.percent = Percent;
                e.position = Position;
                e.duration = Duration;

                this.ek(this, e);
            }
        }

        /// <summary>
        /// Called when a source file has started re-encoding to a destination file.
        /// </summary>
        private void OnReencodingStartedCb(System.IntPtr Object, System.IntPtr Sender, string SourceFile, string DestFile)
        {
            if (this.el != null)
            {
                TOnSourceFileToDestFileStartedEventArgs e = new TOnSourceFileToDestFileStartedEventArgs();
                e.sender = Sender;
                e.sourceFile = SourceFile;
                e.destFile = DestFile;

                this.el(this, e);
            }
        }

        /// <summary>
        /// Called when the video grabber is being reinitialized.
        /// </summary>
        private void OnReinitializingCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.em != null)
            {
                System.EventArgs e = new System.EventArgs();

                this.em(this, e);
            }
        }

        /// <summary>
        /// Called when the video is resized.
        /// </summary>
        private void OnResizeVideoCb(System.IntPtr Object, System.IntPtr Sender, int SourceWidth, int SourceHeight)
        {
            if (this.en != null)
            {
                TOnResizeVideoEventArgs e = new TOnResizeVideoEventArgs();
                e.sender = Sender;
                e.sourceWidth = SourceWidth;
                e.sourceHeight = SourceHeight;

                this.en(this, e);
            }
        }

        /// <summary>
        /// Called when text overlay scrolling has completed.
        /// </summary>
        private void OnTextOverlayScrollingCompletedCb(System.IntPtr Object, System.IntPtr Sender, int TextOverlayIndex)
        {
            if (this.eo != null)
            {
                TOnTextOverlayScrollingCompletedEventArgs e = new TOnTextOverlayScrollingCompletedEventArgs();
                e.sender = Sender;
                e.textOverlayIndex = TextOverlayIndex;

                this.eo(this, e);
            }
        }

        /// <summary>
        /// Called when a third party filter has been connected.
        /// </summary>
        private void OnThirdPartyFilterConnectedCb(System.IntPtr Object, System.IntPtr Sender, TThirdPartyFilterList Location, System.IntPtr Intf)
        {
            if (this.ep != null)
            {
                TOnThirdPartyFilterConnectedEventArgs e = new TOnThirdPartyFilterConnectedEventArgs();
                e.sender = Sender;
                e.location = Location;
                e.intf = Intf;

                this.ep(this, e);
            }
        }

        /// <summary>
        /// Called at thread synchronization points.
        /// </summary>
        private void OnThreadSyncCb(System.IntPtr Object, System.IntPtr Sender, TThreadSyncPoint ThreadSyncPoint)
        {
            if (this.eq != null)
            {
                TOnThreadSyncEventArgs e = new TOnThreadSyncEventArgs();
                e.sender = Sender;
                e.threadSyncPoint = ThreadSyncPoint;

                this.eq(this, e);
            }
        }

        /// <summary>
        /// Called when a TV Channel scan has completed.
        /// </summary>
        private void OnTVChannelScanCompletedCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.er != null)
            {
                System.EventArgs e = new System.EventArgs();
                this.er(this, e);
            }
        }

        /// <summary>
        /// Called when a TV Channel scan has started.
        /// </summary>
        private void OnTVChannelScanStartedCb(System.IntPtr Object, System.IntPtr Sender, int MinChannel, int MaxChannel)
        {
            if (this.es != null)
            {
                TOnTVChannelScanStartedEventArgs e = new TOnTVChannelScanStartedEventArgs();
                e.sender = Sender;
                e.minChannel = MinChannel;
                e.maxChannel = MaxChannel;

                this.es(this, e);
            }
        }

        /// <summary>
        /// Called when a new TV Tuner Channel has been selected.
        /// </summary>
        private void OnTVChannelSelectedCb(System.IntPtr Object, System.IntPtr Sender, int Channel, bool Locked, int DefaultVideoFrequency, int OverriddenVideoFrequency, int TunerVideoFrequency, int TunerAudioFrequency)
        {
            if (this.et != null)
            {
                TOnTVChannelSelectedEventArgs e = new TOnTVChannelSelectedEventArgs();
                e.sender = Sender;
                e.channel = Channel;
                e.locked = Locked;
                e.defaultVideoFrequency = DefaultVideoFrequency;
                e.overriddenVideoFrequency = OverriddenVideoFrequency;
                e.tunerVideoFrequency = TunerVideoFrequency;
                e.tunerAudioFrequency = TunerAudioFrequency;

                this.et(this, e);
            }
        }

        /// <summary>
        /// Called with the capabilities and default values of the video compression settings.
        /// </summary>
        private void OnVideoCompressionSettingsCb(System.IntPtr Object, System.IntPtr Sender, bool CanKeyFrameRate, bool CanPFramesPerKeyFrame, bool CanQuality, bool CanWindowSize, bool CanSpecifyDataRate, int DefaultFrameRate, int DefaultPFramesPerKey, double DefaultQuality, int DefaultWindowSize, int DefaultDataRate)
        {
            if (this.eu != null)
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

                this.eu(this, e);
            }
        }

        /// <summary>
        /// Called when a Video device is selected
        /// </summary>
        private void OnVideoDeviceSelectedCb(System.IntPtr Object, System.IntPtr Sender)
        {
            if (this.ev != null)
            {
                System.EventArgs e = new System.EventArgs();

                this.ev(this, e);
            }
        }

        /// <summary>
        /// Called when the 'VideoFromBitmaps' renderer needs its next frame.
        /// </summary>
        private void OnVideoFromBitmapsNextFrameNeededCb(System.IntPtr Object, System.IntPtr Sender, bool FirstSample)
        {
            if (this.ew != null)
            {
                TOnVideoFromBitmapsNextFrameNeededEventArgs e = new TOnVideoFromBitmapsNextFrameNeededEventArgs();
                e.sender = Sender;
                e.firstSample = FirstSample;

                this.ew(this, e);
            }
        }
    }
}
