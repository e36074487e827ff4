// Types of the VideoGrabber control's events and engine calls: enums, event arguments and handlers.
using System;

namespace VidGrab
{
    /// <summary>
    /// Declares no named members, so a field of this type holds its default 0 unless a value is
    /// cast in, and ToString on it gives the bare number rather than a name.
    /// </summary>
    public enum TAVIInfoType
    {
    }

    /// <summary>
    /// Empty like TAVIInfoType; TOnAuthenticationNeededEventArgs.authenticationType is the field
    /// that carries it, and it reads as 0 when the raiser leaves it unset.
    /// </summary>
    public enum TAuthenticationType
    {
    }

    public enum TCameraControl
    {
    }

    /// <summary>
    /// Empty, so only cast values or the default 0 can appear wherever it is used.
    /// </summary>
    public enum TDVDInfoType
    {
    }

    /// <summary>
    /// Empty; it types TOnDragOverNotificationEventArgs.state, so a handler comparing state against
    /// names has none to compare with and can only test numbers.
    /// </summary>
    public enum TDragAction
    {
    }

    /// <summary>
    /// Empty; both raw sample argument classes carry a formatType of this type next to a pFormat
    /// pointer, and a handler can tell formats apart only by their numeric values.
    /// </summary>
    public enum TFormatType
    {
    }

    /// <summary>
    /// Empty; TOnFrameCaptureCompletedEventArgs.destType uses it, and its default 0 is what a
    /// handler sees when the raiser sets nothing.
    /// </summary>
    public enum TFrameCaptureDest
    {
    }

    /// <summary>
    /// Members take the implicit values 0, 1 and 2 in declared order, so an unset field reads
    /// grs_NotInitialised. Inserting or reordering members shifts these numbers, and any value
    /// stored or cast as an int would then map to a different name.
    /// </summary>
    public enum TGraphState
    {
        grs_NotInitialised,
        grs_Stopped,
        grs_Running
    }

    /// <summary>
    /// Empty, so any value of this type is a cast number or the default 0.
    /// </summary>
    public enum THeaderAttribute
    {
    }

    /// <summary>
    /// Empty; TOnLogEventArgs.logType uses it, while the same class also carries severity as a free
    /// string.
    /// </summary>
    public enum TLogType
    {
    }

    /// <summary>
    /// Empty; TOnVideoMouseUpDownEventArgs uses it for both its button and its shift fields.
    /// </summary>
    public enum TMouseButton
    {
    }

    /// <summary>
    /// ps_Stopped is 0 and ps_Playing is 1. TOnPlayerStateChangedEventArgs holds an old and a new
    /// value of this type, so a freshly created args object with nothing assigned reads as a change
    /// from ps_Stopped to ps_Stopped.
    /// </summary>
    public enum TPlayerState
    {
        ps_Stopped,
        ps_Playing
    }

    /// <summary>
    /// Empty; TOnThirdPartyFilterConnectedEventArgs.location uses it alongside an untyped intf
    /// pointer.
    /// </summary>
    public enum TThirdPartyFilterList
    {
    }

    /// <summary>
    /// The two values VideoGrabberThread.VideoGrabberSyncHandler switches on; any other cast value
    /// falls through its switch and does nothing.
    /// </summary>
    public enum TThreadSyncPoint
    {
        /// <summary>
        /// Value 0, and therefore the default of TOnThreadSyncEventArgs.threadSyncPoint: an args
        /// object raised without assigning this field is handled as a start, and the handler
        /// attaches the grabber to the parent control's window.
        /// </summary>
        tsp_Starting_CanSetParent,
        /// <summary>
        /// Value 1; the handler answers it by setting the grabber's parent window to IntPtr.Zero on
        /// the control's thread.
        /// </summary>
        tsp_Stop_UnSetParent
    }

    /// <summary>
    /// Each argument class here has public mutable fields and no constructor, so anything the
    /// raiser does not assign reads as null for strings, IntPtr.Zero for pointers, 0 for numbers
    /// and false for bools.
    /// </summary>
    public class TOnAVIDurationUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Kept apart from the delegate's own object sender parameter, which VideoGrabberThread's
        /// handler ignores.
        /// </summary>
        public IntPtr sender;
        public string fileName;
        public uint frameCount;
        public double frameRate;
        public long duration;
    }

    public class TOnAudioPeakEventArgs : EventArgs
    {
        public IntPtr sender;
        public double left_Percent;
        public double left_DB;
        public double right_Percent;
        public double right_DB;
    }

    /// <summary>
    /// A reference type passed to every subscriber, so a handler that assigns username or password
    /// changes the same object the raiser holds, and the raiser can read the values back once the
    /// handlers return.
    /// </summary>
    public class TOnAuthenticationNeededEventArgs : EventArgs
    {
        public IntPtr sender;
        public TAuthenticationType authenticationType;
        public string realm;
        public string server;
        public string username;
        public string password;
    }

    public class TOnClientConnectionEventArgs : EventArgs
    {
        public IntPtr sender;
        public bool connected;
        public string clientInfo;
    }

    public class TOnColorKeyChangeEventArgs : EventArgs
    {
        public IntPtr sender;
        public int colorKey;
    }

    public class TOnCreatePreallocatedFileCompletedEventArgs : EventArgs
    {
        public IntPtr sender;
        public string fileName;
        public bool success;
    }

    public class TOnDVCommandCompletedEventArgs : EventArgs
    {
        public IntPtr sender;
        public int newStateValue;
        public string newStateLabel;
    }

    public class TOnDVDiscontinuityEventArgs : EventArgs
    {
        public IntPtr sender;
        public bool deliverNewFrame;
    }

    public class TOnDeviceArrivalOrRemovalEventArgs : EventArgs
    {
        public IntPtr sender;
        public bool isDeviceArrival;
        public bool isVideoDevice;
        public string deviceName;
        public int deviceIndex;
    }

    public class TOnDirectNetworkStreamingHostUrlEventArgs : EventArgs
    {
        public IntPtr sender;
        public string hostUrl;
        public string hostName;
        public int hostPort;
    }

    public class TOnDragDropNotificationEventArgs : EventArgs
    {
        public IntPtr sender;
        public IntPtr source;
        public int x;
        public int y;
    }

    public class TOnDragOverNotificationEventArgs : EventArgs
    {
        public IntPtr sender;
        public IntPtr source;
        public int x;
        public int y;
        public TDragAction state;
        /// <summary>
        /// Starts false; because the args object is shared by reference, a handler's assignment
        /// here stays visible to the raiser after the call.
        /// </summary>
        public bool accept;
    }

    public class TOnEnumerateWindowsEventArgs : EventArgs
    {
        public IntPtr sender;
        public IntPtr windowHandle;
        public string windowName;
        public string windowClass;
    }

    public class TOnFileNotificationEventArgs : EventArgs
    {
        public IntPtr sender;
        public string fileName;
    }

    public class TOnFilterSelectedEventArgs : EventArgs
    {
        public IntPtr sender;
        public string filterName;
        /// <summary>
        /// Same pattern as accept: a handler sets it on the shared object, and it stays false when
        /// no handler touches it.
        /// </summary>
        public bool rejectFilter;
    }

    public class TOnFrameBitmapEventArgs : EventArgs
    {
        public IntPtr sender;
        public IntPtr frameInfo;
        public IntPtr bitmapInfo;
    }

    /// <summary>
    /// The richest completion record here: the frame's handle, size, number, time and id, plus
    /// where it went (destType, fileName) and whether it worked.
    /// </summary>
    public class TOnFrameCaptureCompletedEventArgs : EventArgs
    {
        public IntPtr sender;
        public IntPtr frameBitmapHandle;
        public int bitmapWidth;
        public int bitmapHeight;
        public uint frameNumber;
        public long frameTime;
        public TFrameCaptureDest destType;
        public string fileName;
        public bool success;
        public int frameId;
    }

    public class TOnFrameOverlayUsingDCEventArgs : EventArgs
    {
        public IntPtr sender;
        public uint dc;
        public uint frameNumber;
        public long frameTime;
        public int frameId;
    }

    public class TOnFrameOverlayUsingDIBEventArgs : EventArgs
    {
        public IntPtr sender;
        public IntPtr frameBitmapHandle;
        public uint frameNumber;
        public long frameTime;
        public int frameId;
    }

    public class TOnFrameProgress2EventArgs : EventArgs
    {
        public IntPtr sender;
        public IntPtr frameInfo;
    }

    /// <summary>
    /// Shared by OnFrameProgressEventHandler and OnPlayerUpdateTrackbarPositionEventHandler, so a
    /// single method can subscribe to both.
    /// </summary>
    public class TOnFrameProgressEventArgs : EventArgs
    {
        public IntPtr sender;
        public uint frameNumber;
        public long frameTime;
        public int frameId;
    }

    public class TOnLogEventArgs : EventArgs
    {
        public IntPtr sender;
        public TLogType logType;
        public string severity;
        public string infoMsg;
    }

    public class TOnMotionDetectedEventArgs : EventArgs
    {
        public IntPtr sender;
        public double globalMotionRatio;
        public int maxMotionCellX;
        public int maxMotionCellY;
        public IntPtr frameBitmap;
        public uint frameNumber;
        public long frameTime;
        public int frameId;
        /// <summary>
        /// Another field a handler may write back; it stays false unless a handler sets it.
        /// </summary>
        public bool captureFrame;
    }

    public class TOnMotionNotDetectedEventArgs : EventArgs
    {
        public IntPtr sender;
        public IntPtr frameBitmap;
        public uint frameNumber;
        public long frameTime;
        public int frameId;
        /// <summary>
        /// Mirrors TOnMotionDetectedEventArgs.captureFrame, but without the motion ratio and cell
        /// fields.
        /// </summary>
        public bool captureFrame;
    }

    public class TOnMouseWheelEventArgs : EventArgs
    {
        public IntPtr sender;
        public int videoWindow;
        public bool directionUp;
        public int x;
        public int y;
    }

    public class TOnPlayerBufferingDataEventArgs : EventArgs
    {
        public IntPtr sender;
        public bool startingToBuffer;
    }

    /// <summary>
    /// With the values fixed in TPlayerState, comparing oldPlayerState against newPlayerState gives
    /// 0 to 1 for stopped to playing and 1 to 0 for playing to stopped.
    /// </summary>
    public class TOnPlayerStateChangedEventArgs : EventArgs
    {
        public IntPtr sender;
        public TPlayerState oldPlayerState;
        public TPlayerState newPlayerState;
    }

    /// <summary>
    /// Repeats the three fields of TOnProgressEventArgs and adds comment, but it does not derive
    /// from that class, so a handler taking TOnProgressEventArgs cannot be attached to
    /// OnBitmapsLoadingProgressEventHandler.
    /// </summary>
    public class TOnProgressCommentedEventArgs : EventArgs
    {
        public IntPtr sender;
        public int percent;
        public long position;
        public long duration;
        public string comment;
    }

    /// <summary>
    /// Shared by the CopyPreallocData, CreatePreallocFile and Reencoding progress delegates;
    /// nothing in it names which operation is reporting, so a method subscribed to several of them
    /// cannot tell them apart from these fields alone.
    /// </summary>
    public class TOnProgressEventArgs : EventArgs
    {
        public IntPtr sender;
        public int percent;
        public long position;
        public long duration;
    }

    /// <summary>
    /// sampleBufferSize and sampleDataLength are separate values, and nothing here checks one
    /// against the other; code that copies out of pSampleBuffer, for example with Marshal.Copy,
    /// chooses which one to pass as the byte count.
    /// </summary>
    public class TOnRawAudioSampleEventArgs : EventArgs
    {
        public IntPtr sender;
        public IntPtr pSampleBuffer;
        public int sampleBufferSize;
        public int sampleDataLength;
        public TFormatType formatType;
        public IntPtr pFormat;
        public IntPtr pWaveFormatEx;
        public long sampleStartTime;
        public long sampleStopTime;
    }

    /// <summary>
    /// Laid out like the audio version, with pBitmapInfoHeader taking the place of pWaveFormatEx.
    /// </summary>
    public class TOnRawVideoSampleEventArgs : EventArgs
    {
        public IntPtr sender;
        public IntPtr pSampleBuffer;
        public int sampleBufferSize;
        public int sampleDataLength;
        public TFormatType formatType;
        public IntPtr pFormat;
        public IntPtr pBitmapInfoHeader;
        public long sampleStartTime;
        public long sampleStopTime;
    }

    public class TOnRecordingCompletedEventArgs : EventArgs
    {
        public IntPtr sender;
        public string fileName;
        public bool success;
    }

    public class TOnResizeVideoEventArgs : EventArgs
    {
        public IntPtr sender;
        public int sourceWidth;
        public int sourceHeight;
    }

    /// <summary>
    /// Shared by the CopyPreallocData and Reencoding completion delegates, which both report a
    /// source file, a destination file and success.
    /// </summary>
    public class TOnSourceFileToDestFileCompletedEventArgs : EventArgs
    {
        public IntPtr sender;
        public string sourceFile;
        public string destFile;
        public bool success;
    }

    /// <summary>
    /// The started counterpart of the class above, with the same two paths and no result field.
    /// </summary>
    public class TOnSourceFileToDestFileStartedEventArgs : EventArgs
    {
        public IntPtr sender;
        public string sourceFile;
        public string destFile;
    }

    public class TOnTVChannelScanStartedEventArgs : EventArgs
    {
        public IntPtr sender;
        public int minChannel;
        public int maxChannel;
    }

    public class TOnTVChannelSelectedEventArgs : EventArgs
    {
        public IntPtr sender;
        public int channel;
        public bool locked;
        public int defaultVideoFrequency;
        public int overriddenVideoFrequency;
        public int tunerVideoFrequency;
        public int tunerAudioFrequency;
    }

    public class TOnTextOverlayScrollingCompletedEventArgs : EventArgs
    {
        public IntPtr sender;
        public int textOverlayIndex;
    }

    public class TOnThirdPartyFilterConnectedEventArgs : EventArgs
    {
        public IntPtr sender;
        public TThirdPartyFilterList location;
        public IntPtr intf;
    }

    /// <summary>
    /// The only argument class the code in this document reads: VideoGrabberThread switches on
    /// threadSyncPoint and uses the grabber it owns, ignoring this class's sender field.
    /// </summary>
    public class TOnThreadSyncEventArgs : EventArgs
    {
        public IntPtr sender;
        public TThreadSyncPoint threadSyncPoint;
    }

    public class TOnVideoCompressionSettingsEventArgs : EventArgs
    {
        public IntPtr sender;
        public bool canKeyFrameRate;
        public bool canPFramesPerKeyFrame;
        public bool canQuality;
        public bool canWindowSize;
        public bool canSpecifyDataRate;
        public int defaultFrameRate;
        public int defaultPFramesPerKey;
        public double defaultQuality;
        public int defaultWindowSize;
        public int defaultDataRate;
    }

    public class TOnVideoFromBitmapsNextFrameNeededEventArgs : EventArgs
    {
        public IntPtr sender;
        public bool firstSample;
    }

    public class TOnVideoKeyPressEventArgs : EventArgs
    {
        public IntPtr sender;
        public int videoWindow;
        public char key;
        public int physicalKey;
        public int shiftState;
    }

    /// <summary>
    /// Carries no position or direction, so a method subscribed to both OnMouseEnter and
    /// OnMouseLeave learns which one happened only from the subscription it came through.
    /// </summary>
    public class TOnVideoMouseEventEventArgs : EventArgs
    {
        public IntPtr sender;
        public int videoWindow;
    }

    public class TOnVideoMouseMoveEventArgs : EventArgs
    {
        public IntPtr sender;
        public int videoWindow;
        public int shift;
        public int x;
        public int y;
    }

    /// <summary>
    /// Shared by the mouse-down and mouse-up delegates; no field says which one it was.
    /// </summary>
    public class TOnVideoMouseUpDownEventArgs : EventArgs
    {
        public IntPtr sender;
        public int videoWindow;
        public TMouseButton button;
        public TMouseButton shift;
        public int x;
        public int y;
    }

    /// <summary>
    /// Each delegate here has the (object, args) shape of EventHandler&lt;T&gt; but is a separate
    /// type, so a method group fits any of them whose args type matches, while an instance of one
    /// delegate type does not convert to another.
    /// </summary>
    public delegate void OnAVIDurationUpdatedEventHandler(object sender, TOnAVIDurationUpdatedEventArgs e);
    public delegate void OnAudioPeakEventHandler(object sender, TOnAudioPeakEventArgs e);
    public delegate void OnAuthenticationNeededEventHandler(object sender, TOnAuthenticationNeededEventArgs e);
    /// <summary>
    /// Unlike the other progress delegates, this one takes the commented progress arguments.
    /// </summary>
    public delegate void OnBitmapsLoadingProgressEventHandler(object sender, TOnProgressCommentedEventArgs e);
    public delegate void OnClientConnectionEventHandler(object sender, TOnClientConnectionEventArgs e);
    public delegate void OnColorKeyChangeEventHandler(object sender, TOnColorKeyChangeEventArgs e);
    public delegate void OnCopyPreallocDataCompletedEventHandler(object sender, TOnSourceFileToDestFileCompletedEventArgs e);
    public delegate void OnCopyPreallocDataProgressEventHandler(object sender, TOnProgressEventArgs e);
    public delegate void OnCopyPreallocDataStartedEventHandler(object sender, TOnSourceFileToDestFileStartedEventArgs e);
    public delegate void OnCreatePreallocFileCompletedEventHandler(object sender, TOnCreatePreallocatedFileCompletedEventArgs e);
    public delegate void OnCreatePreallocFileProgressEventHandler(object sender, TOnProgressEventArgs e);
    public delegate void OnCreatePreallocFileStartedEventHandler(object sender, TOnFileNotificationEventArgs e);
    public delegate void OnDVCommandCompletedEventHandler(object sender, TOnDVCommandCompletedEventArgs e);
    public delegate void OnDVDiscontinuityEventHandler(object sender, TOnDVDiscontinuityEventArgs e);
    public delegate void OnDeviceArrivalOrRemovalEventHandler(object sender, TOnDeviceArrivalOrRemovalEventArgs e);
    public delegate void OnDirectNetworkStreamingHostUrlEventHandler(object sender, TOnDirectNetworkStreamingHostUrlEventArgs e);
    public delegate void OnDragDropEventHandler(object sender, TOnDragDropNotificationEventArgs e);
    public delegate void OnDragOverEventHandler(object sender, TOnDragOverNotificationEventArgs e);
    public delegate void OnEnumerateWindowsEventHandler(object sender, TOnEnumerateWindowsEventArgs e);
    public delegate void OnFilterSelectedEventHandler(object sender, TOnFilterSelectedEventArgs e);
    public delegate void OnFrameBitmapEventHandler(object sender, TOnFrameBitmapEventArgs e);
    public delegate void OnFrameCaptureCompletedEventHandler(object sender, TOnFrameCaptureCompletedEventArgs e);
    public delegate void OnFrameOverlayUsingDCEventHandler(object sender, TOnFrameOverlayUsingDCEventArgs e);
    public delegate void OnFrameOverlayUsingDIBEventHandler(object sender, TOnFrameOverlayUsingDIBEventArgs e);
    public delegate void OnFrameProgress2EventHandler(object sender, TOnFrameProgress2EventArgs e);
    public delegate void OnFrameProgressEventHandler(object sender, TOnFrameProgressEventArgs e);
    public delegate void OnKeyPressEventHandler(object sender, TOnVideoKeyPressEventArgs e);
    public delegate void OnLogEventHandler(object sender, TOnLogEventArgs e);
    public delegate void OnMotionDetectedEventHandler(object sender, TOnMotionDetectedEventArgs e);
    public delegate void OnMotionNotDetectedEventHandler(object sender, TOnMotionNotDetectedEventArgs e);
    /// <summary>
    /// Shares its argument type with OnMouseUpEventHandler.
    /// </summary>
    public delegate void OnMouseDownEventHandler(object sender, TOnVideoMouseUpDownEventArgs e);
    /// <summary>
    /// Shares its argument type with OnMouseLeaveEventHandler.
    /// </summary>
    public delegate void OnMouseEnterEventHandler(object sender, TOnVideoMouseEventEventArgs e);
    public delegate void OnMouseLeaveEventHandler(object sender, TOnVideoMouseEventEventArgs e);
    public delegate void OnMouseMoveEventHandler(object sender, TOnVideoMouseMoveEventArgs e);
    public delegate void OnMouseUpEventHandler(object sender, TOnVideoMouseUpDownEventArgs e);
    public delegate void OnMouseWheelEventHandler(object sender, TOnMouseWheelEventArgs e);
    public delegate void OnPlayerBufferingDataEventHandler(object sender, TOnPlayerBufferingDataEventArgs e);
    public delegate void OnPlayerStateChangedEventHandler(object sender, TOnPlayerStateChangedEventArgs e);
    /// <summary>
    /// Takes frame progress arguments rather than percent progress, matching
    /// OnFrameProgressEventHandler.
    /// </summary>
    public delegate void OnPlayerUpdateTrackbarPositionEventHandler(object sender, TOnFrameProgressEventArgs e);
    public delegate void OnRawAudioSampleEventHandler(object sender, TOnRawAudioSampleEventArgs e);
    public delegate void OnRawVideoSampleEventHandler(object sender, TOnRawVideoSampleEventArgs e);
    public delegate void OnRecordingCompletedEventHandler(object sender, TOnRecordingCompletedEventArgs e);
    /// <summary>
    /// Takes the same argument type as OnCreatePreallocFileStartedEventHandler: only a sender and a
    /// file name.
    /// </summary>
    public delegate void OnRecordingStartedEventHandler(object sender, TOnFileNotificationEventArgs e);
    public delegate void OnReencodingCompletedEventHandler(object sender, TOnSourceFileToDestFileCompletedEventArgs e);
    public delegate void OnReencodingProgressEventHandler(object sender, TOnProgressEventArgs e);
    public delegate void OnReencodingStartedEventHandler(object sender, TOnSourceFileToDestFileStartedEventArgs e);
    public delegate void OnResizeVideoEventHandler(object sender, TOnResizeVideoEventArgs e);
    public delegate void OnTVChannelScanStartedEventHandler(object sender, TOnTVChannelScanStartedEventArgs e);
    public delegate void OnTVChannelSelectedEventHandler(object sender, TOnTVChannelSelectedEventArgs e);
    public delegate void OnTextOverlayScrollingCompletedEventHandler(object sender, TOnTextOverlayScrollingCompletedEventArgs e);
    public delegate void OnThirdPartyFilterConnectedEventHandler(object sender, TOnThirdPartyFilterConnectedEventArgs e);
    /// <summary>
    /// VideoGrabberThread subscribes to this in its constructor; its handler may run off the UI
    /// thread and reaches the parent control through Control.Invoke, which blocks the calling
    /// thread until the attach or detach has finished.
    /// </summary>
    public delegate void OnThreadSyncEventHandler(object sender, TOnThreadSyncEventArgs e);
    public delegate void OnVideoCompressionSettingsEventHandler(object sender, TOnVideoCompressionSettingsEventArgs e);
    public delegate void OnVideoFromBitmapsNextFrameNeededEventHandler(object sender, TOnVideoFromBitmapsNextFrameNeededEventArgs e);
}
