/*
 * Holds, for the partial VideoGrabber control, the private events that keep the managed subscriber
 * lists for engine notifications. Notifications with no data use System.EventHandler, and each
 * other one uses a delegate type named after its own notification. These declarations neither
 * raise nor subscribe; they only store delegates until other members of the class add to or invoke
 * them.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace VidGrab
{
    [ToolboxBitmap(typeof(VideoGrabber),"vidgrab.bmp")]
    public partial class VideoGrabber : System.Windows.Forms.UserControl, IDisposable
    {
        
        /// <summary>
        /// These private events hold the managed subscribers. Each public event below adds its
        /// handlers to the private event whose name has a trailing underscore, such as
        /// OnAudioDeviceSelected_ behind OnAudioDeviceSelected.
        /// </summary>
        private event System.EventHandler OnDeviceReconnecting_;

        private event OnDirectNetworkStreamingHostUrlEventHandler OnDirectNetworkStreamingHostUrl_;

        /// <summary>
        /// Like the other System.EventHandler events here, its subscribers get only a sender and an
        /// EventArgs, with no notification data.
        /// </summary>
        private event System.EventHandler OnDiskFull_;

        private event OnDragDropEventHandler OnDragDrop_;
        
        /// <summary>
        /// Its native counterpart, TOnDragOverCb, takes Accept by ref, so the engine's drag-over
        /// callback can receive a value written back from the managed side.
        /// </summary>
        private event OnDragOverEventHandler OnDragOver_;

        private event OnDVCommandCompletedEventHandler OnDVCommandCompleted_;

        /// <summary>
        /// TOnDVDiscontinuityCb passes DeliverNewFrame by ref, making this one of the notifications
        /// whose native callback accepts a value written back.
        /// </summary>
        private event OnDVDiscontinuityEventHandler OnDVDiscontinuity_;

        private event OnEnumerateWindowsEventHandler OnEnumerateWindows_;

        /// <summary>
        /// TOnFilterSelectedCb passes RejectFilter by ref next to the filter name, so the callback
        /// can write a rejection back to the engine.
        /// </summary>
        private event OnFilterSelectedEventHandler OnFilterSelected_;

        private event System.EventHandler OnFirstFrameReceived_;

        private event OnFrameBitmapEventHandler OnFrameBitmap_;

        private event OnFrameCaptureCompletedEventHandler OnFrameCaptureCompleted_;

        private event OnFrameOverlayUsingDCEventHandler OnFrameOverlayUsingDC_;

        private event OnFrameOverlayUsingDIBEventHandler OnFrameOverlayUsingDIB_;

        private event OnFrameProgressEventHandler OnFrameProgress_;

        private event OnFrameProgress2EventHandler OnFrameProgress2_;

        private event System.EventHandler OnGraphBuilt_;

        private event System.EventHandler OnInactive_;

        /// <summary>
        /// TOnKeyPressCb passes Key by ref, so the native key-press callback can return a changed
        /// character.
        /// </summary>
        private event OnKeyPressEventHandler OnKeyPress_;

        private event System.EventHandler OnLastCommandCompleted_;

        private event OnLogEventHandler OnLog_;

        /// <summary>
        /// Both motion callbacks, TOnMotionDetectedCb and TOnMotionNotDetectedCb, pass CaptureFrame
        /// by ref along with a raw frame bitmap pointer.
        /// </summary>
        private event OnMotionDetectedEventHandler OnMotionDetected_;

        private event OnMotionNotDetectedEventHandler OnMotionNotDetected_;

        private event OnMouseDownEventHandler OnMouseDown_;

        private event OnMouseEnterEventHandler OnMouseEnter_;

        private event OnMouseLeaveEventHandler OnMouseLeave_;

        private event OnMouseMoveEventHandler OnMouseMove_;

        private event OnMouseUpEventHandler OnMouseUp_;

        private event OnMouseWheelEventHandler OnMouseWheel_;

        private event System.EventHandler OnNoVideoDevices_;

        private event OnPlayerBufferingDataEventHandler OnPlayerBufferingData_;

        private event System.EventHandler OnPlayerEndOfPlaylist_;

        private event System.EventHandler OnPlayerEndOfStream_;

        private event System.EventHandler OnPlayerOpened_;

        private event OnPlayerStateChangedEventHandler OnPlayerStateChanged_;

        private event OnPlayerUpdateTrackbarPositionEventHandler OnPlayerUpdateTrackbarPosition_;

        private event System.EventHandler OnPreviewStarted_;

        private event OnRawAudioSampleEventHandler OnRawAudioSample_;

        /// <summary>
        /// TOnRawVideoSampleCb hands over the sample buffer, format block and bitmap header as raw
        /// pointers rather than marshaled arrays.
        /// </summary>
        private event OnRawVideoSampleEventHandler OnRawVideoSample_;

        private event OnRecordingCompletedEventHandler OnRecordingCompleted_;

        private event System.EventHandler OnRecordingPaused_;

        private event System.EventHandler OnRecordingReadyToStart_;

        private event OnRecordingStartedEventHandler OnRecordingStarted_;

        private event OnReencodingCompletedEventHandler OnReencodingCompleted_;

        private event OnReencodingProgressEventHandler OnReencodingProgress_;

        private event OnReencodingStartedEventHandler OnReencodingStarted_;

        private event System.EventHandler OnReinitializing_;

        private event OnResizeVideoEventHandler OnResizeVideo_;

        private event OnTextOverlayScrollingCompletedEventHandler OnTextOverlayScrollingCompleted_;

        private event OnThirdPartyFilterConnectedEventHandler OnThirdPartyFilterConnected_;

        private event OnThreadSyncEventHandler OnThreadSync_;

        private event System.EventHandler OnTVChannelScanCompleted_;

        private event OnTVChannelScanStartedEventHandler OnTVChannelScanStarted_;

        private event OnTVChannelSelectedEventHandler OnTVChannelSelected_;

        private event OnVideoCompressionSettingsEventHandler OnVideoCompressionSettings_;

        private event System.EventHandler OnVideoDeviceSelected_;

    }
}
