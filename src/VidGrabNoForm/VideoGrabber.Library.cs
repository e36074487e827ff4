// The engine's side of the UI-less VideoGrabber: the engine library's names, LoadLibrary and
// InitLibrary that bind each static _Xxx field to the engine function Xxx, and the callback and
// event stores.
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace VidGrabNoForm
{
    public partial class VideoGrabber : IDisposable
    {
        /// <summary>
        /// Three file names for the engine library: one without a suffix, and one each ending in
        /// _x86 and _x64. They are compile-time constants, so a renamed engine file needs a
        /// matching change here. Whichever file is loaded must export a function for every static
        /// underscore-prefixed delegate field of this class, or InitLibrary refuses it.
        /// </summary>
        private const string DLLLib = "VidGrabEngine.dll";
        private const string DLLLib_x86 = "VidGrabEngine_x86.dll";
        private const string DLLLib_x64 = "VidGrabEngine_x64.dll";

        /// <summary>
        /// With CharSet.Unicode and without ExactSpelling, the runtime binds this declaration to
        /// the wide-character entry LoadLibraryW, and the path is passed as a null-terminated
        /// UTF-16 string. Win32 returns the module handle, or a zero handle when the file cannot be
        /// found or loaded. That handle is the ModHandle InitLibrary works on. The module has to
        /// stay loaded for as long as any delegate bound from it may be invoked.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPWStr)] string FileName);

        /// <summary>
        /// kernel32 exports GetProcAddress only under this exact name, and it takes the export name
        /// as an 8-bit string. CharSet.Ansi marshals the name that way, and ExactSpelling stops the
        /// runtime from looking for an A or W variant. The result is a zero pointer when the module
        /// has no export of that name. The lookup is case-sensitive and matches whole names, so
        /// each field name below, minus its underscore, must match the engine's export character
        /// for character.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern IntPtr GetProcAddress(IntPtr ModHandle, string ProcName);

        /// <summary>
        /// Binds every static _Xxx delegate field to the engine function Xxx; false when one is missing.
        /// </summary>
        private static bool InitLibrary(IntPtr ModHandle)
        {
            // Reflection over static non-public fields covers every part of this partial class,
            // since they compile into one type. Instance members, such as the events and the m_
            // callback fields below, are never visited. .NET does not define the order of the
            // returned array, so no field is guaranteed to be bound before another. Each binding
            // lands in a static field and is therefore shared by all VideoGrabber instances; a
            // second call with another handle overwrites earlier bindings with functions from that
            // module.
            foreach (FieldInfo field in typeof(VideoGrabber).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            {
                // A field is treated as an engine import only when both tests pass: its name
                // begins with an underscore and its type is a delegate type. Adding an
                // underscore-prefixed static delegate field that is not an engine export therefore
                // makes every InitLibrary call fail, so such a helper needs another name or a
                // non-delegate type. Fields that fail either test, such as the DLL name constants
                // above, are skipped without any lookup.
                if (!field.Name.StartsWith("_") || !typeof(Delegate).IsAssignableFrom(field.FieldType))
                    continue;
                // The export name is the field name minus its first character. For example,
                // _SetOnLog asks for SetOnLog, _InitSyncMgr for InitSyncMgr and
                // _GetVideoDoubleBuffered for GetVideoDoubleBuffered. Exactly one character is
                // dropped, so a field named __X would ask for _X.
                IntPtr proc = GetProcAddress(ModHandle, field.Name.Substring(1));
                // The first missing export ends the scan with false. Fields visited before it
                // already hold their new delegates, and fields after it keep whatever they held
                // before, and nothing records which were reached. A false result therefore leaves
                // the static bindings partly updated, and the set as a whole cannot be relied on.
                if (proc == IntPtr.Zero)
                    return false;
                // GetDelegateForFunctionPointer wraps the native address in a delegate of the
                // field's own type. The calling convention and string marshaling come from that
                // type's UnmanagedFunctionPointer attribute, which is StdCall and Unicode for
                // every T_ type declared in this file. A managed signature that differs from the
                // engine's real one is not detected here; it only shows when the delegate is
                // invoked. SetValue with a null target writes the static field.
                field.SetValue(null, Marshal.GetDelegateForFunctionPointer(proc, field.FieldType));
            }
            // Reached only when every qualifying field found its export. If no field qualified at
            // all, the loop body never runs and the result is also true.
            return true;
        }

        // true while this object owns an engine object
        private bool m_VideoGrabberAllocated = false;

        /// <summary>
        /// These events are private instance members, so each VideoGrabber keeps its own subscriber
        /// lists, and only code inside this class can subscribe to them or raise them. Their names
        /// end with an underscore rather than begin with one, and they are not static, so
        /// InitLibrary never takes them for engine imports. Some use System.EventHandler; the
        /// others use a handler type named after the event.
        /// </summary>
        private event System.EventHandler OnAudioDeviceSelected_;
        private event OnAudioPeakEventHandler OnAudioPeak_;
        private event OnAuthenticationNeededEventHandler OnAuthenticationNeeded_;
        private event OnAVIDurationUpdatedEventHandler OnAVIDurationUpdated_;
        private event System.EventHandler OnBacktimedFramesCountReached_;
        private event OnBitmapsLoadingProgressEventHandler OnBitmapsLoadingProgress_;
        private event OnClientConnectionEventHandler OnClientConnection_;
        private event OnColorKeyChangeEventHandler OnColorKeyChange_;
        private event OnCopyPreallocDataCompletedEventHandler OnCopyPreallocDataCompleted_;
        private event OnCopyPreallocDataProgressEventHandler OnCopyPreallocDataProgress_;
        private event OnCopyPreallocDataStartedEventHandler OnCopyPreallocDataStarted_;
        private event OnCreatePreallocFileCompletedEventHandler OnCreatePreallocFileCompleted_;
        private event OnCreatePreallocFileProgressEventHandler OnCreatePreallocFileProgress_;
        private event OnCreatePreallocFileStartedEventHandler OnCreatePreallocFileStarted_;
        private event System.EventHandler OnDblClick_;
        private event OnDeviceArrivalOrRemovalEventHandler OnDeviceArrivalOrRemoval_;
        private event System.EventHandler OnDeviceLost_;
        private event System.EventHandler OnDeviceReconnected_;
        private event System.EventHandler OnDeviceReconnecting_;
        private event OnDirectNetworkStreamingHostUrlEventHandler OnDirectNetworkStreamingHostUrl_;
        private event System.EventHandler OnDiskFull_;
        private event OnDVCommandCompletedEventHandler OnDVCommandCompleted_;
        private event OnDVDiscontinuityEventHandler OnDVDiscontinuity_;
        private event OnEnumerateWindowsEventHandler OnEnumerateWindows_;
        private event OnFilterSelectedEventHandler OnFilterSelected_;
        private event System.EventHandler OnFirstFrameReceived_;
        private event OnFrameBitmapEventHandler OnFrameBitmap_;
        private event OnFrameCaptureCompletedEventHandler OnFrameCaptureCompleted_;
        private event OnFrameOverlayUsingDCEventHandler OnFrameOverlayUsingDC_;
        private event OnFrameOverlayUsingDIBEventHandler OnFrameOverlayUsingDIB_;
        private event OnFrameProgressEventHandler OnFrameProgress_;
        /// <summary>
        /// OnFrameProgress_ and OnFrameProgress2_ are separate events with separate handler types,
        /// so a handler added to one is never invoked through the other.
        /// </summary>
        private event OnFrameProgress2EventHandler OnFrameProgress2_;
        private event System.EventHandler OnGraphBuilt_;
        private event System.EventHandler OnInactive_;
        private event System.EventHandler OnLastCommandCompleted_;
        private event OnLogEventHandler OnLog_;
        private event OnMotionDetectedEventHandler OnMotionDetected_;
        private event OnMotionNotDetectedEventHandler OnMotionNotDetected_;
        private event OnMouseEnterEventHandler OnMouseEnter_;
        private event OnMouseLeaveEventHandler OnMouseLeave_;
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
        private event OnVideoFromBitmapsNextFrameNeededEventHandler OnVideoFromBitmapsNextFrameNeeded_;

        /// <summary>
        /// Each m_OnXxxCb field has the same type as the Callback parameter of the matching
        /// _SetOnXxx import below. Passing a managed delegate to native code produces a function
        /// pointer that stays valid only while the delegate itself is reachable, and the garbage
        /// collector cannot see the engine's copy of that pointer. A delegate given to a _SetOnXxx
        /// function therefore needs a managed reference, such as one of these fields, for as long
        /// as the engine may call it; otherwise the engine could call into a collected thunk.
        /// Because these are instance fields, such a reference lasts as long as the object.
        /// </summary>
        private TOnAudioDeviceSelectedCb m_OnAudioDeviceSelectedCb;
        private TOnAudioPeakCb m_OnAudioPeakCb;
        private TOnAuthenticationNeededCb m_OnAuthenticationNeededCb;
        private TOnAVIDurationUpdatedCb m_OnAVIDurationUpdatedCb;
        private TOnBacktimedFramesCountReachedCb m_OnBacktimedFramesCountReachedCb;
        private TOnBitmapsLoadingProgressCb m_OnBitmapsLoadingProgressCb;
        private TOnClientConnectionCb m_OnClientConnectionCb;
        private TOnColorKeyChangeCb m_OnColorKeyChangeCb;
        private TOnCopyPreallocDataCompletedCb m_OnCopyPreallocDataCompletedCb;
        private TOnCopyPreallocDataProgressCb m_OnCopyPreallocDataProgressCb;
        private TOnCopyPreallocDataStartedCb m_OnCopyPreallocDataStartedCb;
        private TOnCreatePreallocFileCompletedCb m_OnCreatePreallocFileCompletedCb;
        private TOnCreatePreallocFileProgressCb m_OnCreatePreallocFileProgressCb;
        private TOnCreatePreallocFileStartedCb m_OnCreatePreallocFileStartedCb;
        private TOnDblClickCb m_OnDblClickCb;
        private TOnDeviceArrivalOrRemovalCb m_OnDeviceArrivalOrRemovalCb;
        private TOnDeviceLostCb m_OnDeviceLostCb;
        private TOnDeviceReconnectedCb m_OnDeviceReconnectedCb;
        private TOnDeviceReconnectingCb m_OnDeviceReconnectingCb;
        private TOnDirectNetworkStreamingHostUrlCb m_OnDirectNetworkStreamingHostUrlCb;
        private TOnDiskFullCb m_OnDiskFullCb;
        private TOnDVCommandCompletedCb m_OnDVCommandCompletedCb;
        private TOnDVDiscontinuityCb m_OnDVDiscontinuityCb;
        private TOnEnumerateWindowsCb m_OnEnumerateWindowsCb;
        private TOnFilterSelectedCb m_OnFilterSelectedCb;
        private TOnFirstFrameReceivedCb m_OnFirstFrameReceivedCb;
        private TOnFrameBitmapCb m_OnFrameBitmapCb;
        private TOnFrameCaptureCompletedCb m_OnFrameCaptureCompletedCb;
        private TOnFrameOverlayUsingDCCb m_OnFrameOverlayUsingDCCb;
        private TOnFrameOverlayUsingDIBCb m_OnFrameOverlayUsingDIBCb;
        /// <summary>
        /// Here the Progress2 store precedes the plain Progress store, the reverse of the event
        /// order above. The order of declaration has no effect, because nothing in this file
        /// reaches these fields by position.
        /// </summary>
        private TOnFrameProgress2Cb m_OnFrameProgress2Cb;
        private TOnFrameProgressCb m_OnFrameProgressCb;
        private TOnGraphBuiltCb m_OnGraphBuiltCb;
        private TOnInactiveCb m_OnInactiveCb;
        private TOnLastCommandCompletedCb m_OnLastCommandCompletedCb;
        private TOnLogCb m_OnLogCb;
        private TOnMotionDetectedCb m_OnMotionDetectedCb;
        private TOnMotionNotDetectedCb m_OnMotionNotDetectedCb;
        private TOnMouseEnterCb m_OnMouseEnterCb;
        private TOnMouseLeaveCb m_OnMouseLeaveCb;
        private TOnMouseWheelCb m_OnMouseWheelCb;
        private TOnNoVideoDevicesCb m_OnNoVideoDevicesCb;
        private TOnPlayerBufferingDataCb m_OnPlayerBufferingDataCb;
        private TOnPlayerEndOfPlaylistCb m_OnPlayerEndOfPlaylistCb;
        private TOnPlayerEndOfStreamCb m_OnPlayerEndOfStreamCb;
        private TOnPlayerOpenedCb m_OnPlayerOpenedCb;
        private TOnPlayerStateChangedCb m_OnPlayerStateChangedCb;
        private TOnPlayerUpdateTrackbarPositionCb m_OnPlayerUpdateTrackbarPositionCb;
        private TOnPreviewStartedCb m_OnPreviewStartedCb;
        private TOnRawAudioSampleCb m_OnRawAudioSampleCb;
        private TOnRawVideoSampleCb m_OnRawVideoSampleCb;
        private TOnRecordingCompletedCb m_OnRecordingCompletedCb;
        private TOnRecordingPausedCb m_OnRecordingPausedCb;
        private TOnRecordingReadyToStartCb m_OnRecordingReadyToStartCb;
        private TOnRecordingStartedCb m_OnRecordingStartedCb;
        private TOnReencodingCompletedCb m_OnReencodingCompletedCb;
        private TOnReencodingProgressCb m_OnReencodingProgressCb;
        private TOnReencodingStartedCb m_OnReencodingStartedCb;
        private TOnReinitializingCb m_OnReinitializingCb;
        private TOnResizeVideoCb m_OnResizeVideoCb;
        private TOnTextOverlayScrollingCompletedCb m_OnTextOverlayScrollingCompletedCb;
        private TOnThirdPartyFilterConnectedCb m_OnThirdPartyFilterConnectedCb;
        private TOnThreadSyncCb m_OnThreadSyncCb;
        private TOnTVChannelScanCompletedCb m_OnTVChannelScanCompletedCb;
        private TOnTVChannelScanStartedCb m_OnTVChannelScanStartedCb;
        private TOnTVChannelSelectedCb m_OnTVChannelSelectedCb;
        private TOnVideoCompressionSettingsCb m_OnVideoCompressionSettingsCb;
        private TOnVideoDeviceSelectedCb m_OnVideoDeviceSelectedCb;
        private TOnVideoFromBitmapsNextFrameNeededCb m_OnVideoFromBitmapsNextFrameNeededCb;

        /// <summary>
        /// Every setter import follows one pattern: a StdCall delegate type T_SetOnXxx, plus a
        /// static field _SetOnXxx that InitLibrary fills from the export SetOnXxx. When it is
        /// called, the TOnXxxCb argument is marshaled as a native function pointer, and a null
        /// Callback is passed as a null pointer. CharSet.Unicode has no effect on the setters
        /// themselves, since neither Sender nor Callback is a string.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnAudioDeviceSelected(IntPtr Sender, TOnAudioDeviceSelectedCb Callback);
        /// <summary>
        /// Until InitLibrary has bound it, this field is null, and invoking it throws
        /// NullReferenceException. The same holds for every underscore-prefixed static delegate
        /// field in this file.
        /// </summary>
        private static T_SetOnAudioDeviceSelected _SetOnAudioDeviceSelected;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnAudioPeak(IntPtr Sender, TOnAudioPeakCb Callback);
        /// <summary>
        /// Names travel in step across five declarations: delegate type T_SetOnAudioPeak, import
        /// _SetOnAudioPeak, callback type TOnAudioPeakCb, store m_OnAudioPeakCb and event
        /// OnAudioPeak_. Only the import's name is checked against the engine, so a typo in it
        /// fails loading, while a mismatch in the others goes unnoticed.
        /// </summary>
        private static T_SetOnAudioPeak _SetOnAudioPeak;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnAuthenticationNeeded(IntPtr Sender, TOnAuthenticationNeededCb Callback);
        private static T_SetOnAuthenticationNeeded _SetOnAuthenticationNeeded;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnAVIDurationUpdated(IntPtr Sender, TOnAVIDurationUpdatedCb Callback);
        private static T_SetOnAVIDurationUpdated _SetOnAVIDurationUpdated;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnBacktimedFramesCountReached(IntPtr Sender, TOnBacktimedFramesCountReachedCb Callback);
        /// <summary>
        /// Each import here is looked up separately. An engine file that lacks
        /// SetOnBacktimedFramesCountReached is rejected by InitLibrary even if no caller ever
        /// registers this callback.
        /// </summary>
        private static T_SetOnBacktimedFramesCountReached _SetOnBacktimedFramesCountReached;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnBitmapsLoadingProgress(IntPtr Sender, TOnBitmapsLoadingProgressCb Callback);
        private static T_SetOnBitmapsLoadingProgress _SetOnBitmapsLoadingProgress;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnClientConnection(IntPtr Sender, TOnClientConnectionCb Callback);
        private static T_SetOnClientConnection _SetOnClientConnection;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnColorKeyChange(IntPtr Sender, TOnColorKeyChangeCb Callback);
        private static T_SetOnColorKeyChange _SetOnColorKeyChange;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnCopyPreallocDataCompleted(IntPtr Sender, TOnCopyPreallocDataCompletedCb Callback);
        /// <summary>
        /// The three prealloc-copy setters and the three prealloc-file setters that follow are six
        /// distinct exports. All six must be present for InitLibrary to succeed.
        /// </summary>
        private static T_SetOnCopyPreallocDataCompleted _SetOnCopyPreallocDataCompleted;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnCopyPreallocDataProgress(IntPtr Sender, TOnCopyPreallocDataProgressCb Callback);
        private static T_SetOnCopyPreallocDataProgress _SetOnCopyPreallocDataProgress;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnCopyPreallocDataStarted(IntPtr Sender, TOnCopyPreallocDataStartedCb Callback);
        private static T_SetOnCopyPreallocDataStarted _SetOnCopyPreallocDataStarted;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnCreatePreallocFileCompleted(IntPtr Sender, TOnCreatePreallocFileCompletedCb Callback);
        private static T_SetOnCreatePreallocFileCompleted _SetOnCreatePreallocFileCompleted;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnCreatePreallocFileProgress(IntPtr Sender, TOnCreatePreallocFileProgressCb Callback);
        private static T_SetOnCreatePreallocFileProgress _SetOnCreatePreallocFileProgress;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnCreatePreallocFileStarted(IntPtr Sender, TOnCreatePreallocFileStartedCb Callback);
        private static T_SetOnCreatePreallocFileStarted _SetOnCreatePreallocFileStarted;

        /// <summary>
        /// The double-click and mouse setters are ordinary imports. InitLibrary needs the
        /// SetOnDblClick, SetOnMouseEnter, SetOnMouseLeave and SetOnMouseWheel exports whether or
        /// not any handler is ever attached.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnDblClick(IntPtr Sender, TOnDblClickCb Callback);
        private static T_SetOnDblClick _SetOnDblClick;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnDeviceArrivalOrRemoval(IntPtr Sender, TOnDeviceArrivalOrRemovalCb Callback);
        private static T_SetOnDeviceArrivalOrRemoval _SetOnDeviceArrivalOrRemoval;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnDeviceLost(IntPtr Sender, TOnDeviceLostCb Callback);
        private static T_SetOnDeviceLost _SetOnDeviceLost;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnDeviceReconnected(IntPtr Sender, TOnDeviceReconnectedCb Callback);
        private static T_SetOnDeviceReconnected _SetOnDeviceReconnected;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnDeviceReconnecting(IntPtr Sender, TOnDeviceReconnectingCb Callback);
        private static T_SetOnDeviceReconnecting _SetOnDeviceReconnecting;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnDirectNetworkStreamingHostUrl(IntPtr Sender, TOnDirectNetworkStreamingHostUrlCb Callback);
        private static T_SetOnDirectNetworkStreamingHostUrl _SetOnDirectNetworkStreamingHostUrl;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnDiskFull(IntPtr Sender, TOnDiskFullCb Callback);
        private static T_SetOnDiskFull _SetOnDiskFull;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnDVCommandCompleted(IntPtr Sender, TOnDVCommandCompletedCb Callback);
        private static T_SetOnDVCommandCompleted _SetOnDVCommandCompleted;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnDVDiscontinuity(IntPtr Sender, TOnDVDiscontinuityCb Callback);
        private static T_SetOnDVDiscontinuity _SetOnDVDiscontinuity;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnEnumerateWindows(IntPtr Sender, TOnEnumerateWindowsCb Callback);
        private static T_SetOnEnumerateWindows _SetOnEnumerateWindows;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnFilterSelected(IntPtr Sender, TOnFilterSelectedCb Callback);
        private static T_SetOnFilterSelected _SetOnFilterSelected;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnFirstFrameReceived(IntPtr Sender, TOnFirstFrameReceivedCb Callback);
        private static T_SetOnFirstFrameReceived _SetOnFirstFrameReceived;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnFrameBitmap(IntPtr Sender, TOnFrameBitmapCb Callback);
        private static T_SetOnFrameBitmap _SetOnFrameBitmap;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnFrameCaptureCompleted(IntPtr Sender, TOnFrameCaptureCompletedCb Callback);
        private static T_SetOnFrameCaptureCompleted _SetOnFrameCaptureCompleted;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnFrameOverlayUsingDC(IntPtr Sender, TOnFrameOverlayUsingDCCb Callback);
        private static T_SetOnFrameOverlayUsingDC _SetOnFrameOverlayUsingDC;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnFrameOverlayUsingDIB(IntPtr Sender, TOnFrameOverlayUsingDIBCb Callback);
        private static T_SetOnFrameOverlayUsingDIB _SetOnFrameOverlayUsingDIB;

        /// <summary>
        /// SetOnFrameProgress2 and SetOnFrameProgress are separate exports. GetProcAddress matches
        /// whole names, so neither can resolve to the other; each field needs its own entry in the
        /// engine.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnFrameProgress2(IntPtr Sender, TOnFrameProgress2Cb Callback);
        private static T_SetOnFrameProgress2 _SetOnFrameProgress2;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnFrameProgress(IntPtr Sender, TOnFrameProgressCb Callback);
        private static T_SetOnFrameProgress _SetOnFrameProgress;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnGraphBuilt(IntPtr Sender, TOnGraphBuiltCb Callback);
        private static T_SetOnGraphBuilt _SetOnGraphBuilt;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnInactive(IntPtr Sender, TOnInactiveCb Callback);
        private static T_SetOnInactive _SetOnInactive;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnLastCommandCompleted(IntPtr Sender, TOnLastCommandCompletedCb Callback);
        private static T_SetOnLastCommandCompleted _SetOnLastCommandCompleted;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnLog(IntPtr Sender, TOnLogCb Callback);
        /// <summary>
        /// Like every setter import, this one is static, so a single binding serves all
        /// VideoGrabber instances. Each call still targets one engine object through its Sender
        /// argument.
        /// </summary>
        private static T_SetOnLog _SetOnLog;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnMotionDetected(IntPtr Sender, TOnMotionDetectedCb Callback);
        private static T_SetOnMotionDetected _SetOnMotionDetected;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnMotionNotDetected(IntPtr Sender, TOnMotionNotDetectedCb Callback);
        private static T_SetOnMotionNotDetected _SetOnMotionNotDetected;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnMouseEnter(IntPtr Sender, TOnMouseEnterCb Callback);
        private static T_SetOnMouseEnter _SetOnMouseEnter;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnMouseLeave(IntPtr Sender, TOnMouseLeaveCb Callback);
        private static T_SetOnMouseLeave _SetOnMouseLeave;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnMouseWheel(IntPtr Sender, TOnMouseWheelCb Callback);
        private static T_SetOnMouseWheel _SetOnMouseWheel;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnNoVideoDevices(IntPtr Sender, TOnNoVideoDevicesCb Callback);
        private static T_SetOnNoVideoDevices _SetOnNoVideoDevices;

        /// <summary>
        /// The player setters, from buffering data through trackbar position, are six separate
        /// lookups in InitLibrary. Removing any one of these fields also removes its export
        /// requirement, but then code that invokes the field would meet a null reference.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnPlayerBufferingData(IntPtr Sender, TOnPlayerBufferingDataCb Callback);
        private static T_SetOnPlayerBufferingData _SetOnPlayerBufferingData;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnPlayerEndOfPlaylist(IntPtr Sender, TOnPlayerEndOfPlaylistCb Callback);
        private static T_SetOnPlayerEndOfPlaylist _SetOnPlayerEndOfPlaylist;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnPlayerEndOfStream(IntPtr Sender, TOnPlayerEndOfStreamCb Callback);
        private static T_SetOnPlayerEndOfStream _SetOnPlayerEndOfStream;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnPlayerOpened(IntPtr Sender, TOnPlayerOpenedCb Callback);
        private static T_SetOnPlayerOpened _SetOnPlayerOpened;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnPlayerStateChanged(IntPtr Sender, TOnPlayerStateChangedCb Callback);
        private static T_SetOnPlayerStateChanged _SetOnPlayerStateChanged;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnPlayerUpdateTrackbarPosition(IntPtr Sender, TOnPlayerUpdateTrackbarPositionCb Callback);
        private static T_SetOnPlayerUpdateTrackbarPosition _SetOnPlayerUpdateTrackbarPosition;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnPreviewStarted(IntPtr Sender, TOnPreviewStartedCb Callback);
        private static T_SetOnPreviewStarted _SetOnPreviewStarted;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnRawAudioSample(IntPtr Sender, TOnRawAudioSampleCb Callback);
        private static T_SetOnRawAudioSample _SetOnRawAudioSample;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnRawVideoSample(IntPtr Sender, TOnRawVideoSampleCb Callback);
        private static T_SetOnRawVideoSample _SetOnRawVideoSample;

        /// <summary>
        /// The recording setters (completed, paused, ready to start, started) and the three
        /// reencoding setters after them are bound one by one. A false result from InitLibrary does
        /// not say which of them was missing.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnRecordingCompleted(IntPtr Sender, TOnRecordingCompletedCb Callback);
        private static T_SetOnRecordingCompleted _SetOnRecordingCompleted;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnRecordingPaused(IntPtr Sender, TOnRecordingPausedCb Callback);
        private static T_SetOnRecordingPaused _SetOnRecordingPaused;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnRecordingReadyToStart(IntPtr Sender, TOnRecordingReadyToStartCb Callback);
        private static T_SetOnRecordingReadyToStart _SetOnRecordingReadyToStart;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnRecordingStarted(IntPtr Sender, TOnRecordingStartedCb Callback);
        private static T_SetOnRecordingStarted _SetOnRecordingStarted;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnReencodingCompleted(IntPtr Sender, TOnReencodingCompletedCb Callback);
        private static T_SetOnReencodingCompleted _SetOnReencodingCompleted;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnReencodingProgress(IntPtr Sender, TOnReencodingProgressCb Callback);
        private static T_SetOnReencodingProgress _SetOnReencodingProgress;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnReencodingStarted(IntPtr Sender, TOnReencodingStartedCb Callback);
        private static T_SetOnReencodingStarted _SetOnReencodingStarted;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnReinitializing(IntPtr Sender, TOnReinitializingCb Callback);
        private static T_SetOnReinitializing _SetOnReinitializing;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnResizeVideo(IntPtr Sender, TOnResizeVideoCb Callback);
        private static T_SetOnResizeVideo _SetOnResizeVideo;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnTextOverlayScrollingCompleted(IntPtr Sender, TOnTextOverlayScrollingCompletedCb Callback);
        private static T_SetOnTextOverlayScrollingCompleted _SetOnTextOverlayScrollingCompleted;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnThirdPartyFilterConnected(IntPtr Sender, TOnThirdPartyFilterConnectedCb Callback);
        private static T_SetOnThirdPartyFilterConnected _SetOnThirdPartyFilterConnected;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnThreadSync(IntPtr Sender, TOnThreadSyncCb Callback);
        /// <summary>
        /// The Callback parameter is marshaled as a function pointer only for the duration of this
        /// call, so keeping it usable afterwards relies on the delegate staying reachable, as
        /// described for the m_ stores.
        /// </summary>
        private static T_SetOnThreadSync _SetOnThreadSync;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnTVChannelScanCompleted(IntPtr Sender, TOnTVChannelScanCompletedCb Callback);
        private static T_SetOnTVChannelScanCompleted _SetOnTVChannelScanCompleted;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnTVChannelScanStarted(IntPtr Sender, TOnTVChannelScanStartedCb Callback);
        private static T_SetOnTVChannelScanStarted _SetOnTVChannelScanStarted;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnTVChannelSelected(IntPtr Sender, TOnTVChannelSelectedCb Callback);
        private static T_SetOnTVChannelSelected _SetOnTVChannelSelected;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnVideoCompressionSettings(IntPtr Sender, TOnVideoCompressionSettingsCb Callback);
        private static T_SetOnVideoCompressionSettings _SetOnVideoCompressionSettings;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnVideoDeviceSelected(IntPtr Sender, TOnVideoDeviceSelectedCb Callback);
        private static T_SetOnVideoDeviceSelected _SetOnVideoDeviceSelected;

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetOnVideoFromBitmapsNextFrameNeeded(IntPtr Sender, TOnVideoFromBitmapsNextFrameNeededCb Callback);
        /// <summary>
        /// This is the last setter in the group. Any further setter added here needs the same three
        /// parts: an UnmanagedFunctionPointer StdCall delegate type, an underscore-prefixed static
        /// field whose name after the underscore matches the export, and an export of that name in
        /// every engine file that may be loaded.
        /// </summary>
        private static T_SetOnVideoFromBitmapsNextFrameNeeded _SetOnVideoFromBitmapsNextFrameNeeded;

        /// <summary>
        /// This field has no delegate type declared beside it. It still qualifies for InitLibrary
        /// when its type is a delegate, and then it is bound from the export CreateVideoGrabber;
        /// its calling convention is whatever its own type declares.
        /// </summary>
        private static T_CreateVideoGrabber _CreateVideoGrabber;

        /// <summary>
        /// Bound from the export DestroyVideoGrabber on the same terms as _CreateVideoGrabber. Both
        /// are static, so every instance shares them.
        /// </summary>
        private static T_DestroyVideoGrabber _DestroyVideoGrabber;

        /// <summary>
        /// Bool parameters without a MarshalAs attribute are passed as 4-byte Win32 BOOL values,
        /// with true sent as 1 and false as 0. The engine side therefore receives 32-bit integers,
        /// not single bytes.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_InitSyncMgr(IntPtr Sender, bool DebuggerAttached, bool DesignTime);
        private static T_InitSyncMgr _InitSyncMgr;

        /// <summary>
        /// The License string is copied into a null-terminated UTF-16 buffer that lives only for
        /// the duration of the call, and a null string arrives as a null pointer. The engine has to
        /// copy the text if it needs it after the call returns.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetLicenseString(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string License);
        private static T_SetLicenseString _SetLicenseString;

        /// <summary>
        /// The bool return is read as a 4-byte Win32 BOOL, so any nonzero value the engine returns
        /// becomes true. For example, both 1 and -1 read as true, and only 0 reads as false.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_GetVideoDoubleBuffered(IntPtr Sender);
        private static T_GetVideoDoubleBuffered _GetVideoDoubleBuffered;

        /// <summary>
        /// This is a separate export from the getter above. Value is passed as a 4-byte BOOL, so
        /// true arrives as 1 and false as 0.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_SetVideoDoubleBuffered(IntPtr Sender, bool Value);
        private static T_SetVideoDoubleBuffered _SetVideoDoubleBuffered;
    }
}
