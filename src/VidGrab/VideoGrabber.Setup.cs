/*
 * Loads the native engine library, creates one engine object for the control and keeps that
 * object's video window matched to the control. The private delegate types are marshaling
 * signatures for the engine's callbacks and for its entry points. The static loader runs first,
 * from Preinitialize or the constructor. The constructor then starts the sync manager, creates the
 * engine object and stores its pointer in m_VideoGrabber, which every later engine call receives.
 * Layout, size, handle and load handlers forward the client area, parent window and mode to the
 * engine, and Dispose destroys the object once.
 */
namespace VidGrab
{
using System.Runtime.InteropServices;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Reflection;
using System.IO;

public partial class VideoGrabber : UserControl, IDisposable
{
    /// <summary>
    /// Callback signatures for the native engine: each starts with the IntPtr pair Object and
    /// Sender, and strings arrive as UTF-16 LPWStr. Ref parameters, such as FrameRate and Duration
    /// here, are copied back to the native caller when the managed method returns, so a handler can
    /// overwrite them.
    /// </summary>
    private delegate void TOnAVIDurationUpdatedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string FileName, uint FrameCount, ref double FrameRate, ref long Duration);

    private delegate void TOnAudioDeviceSelectedCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnAudioPeakCb(IntPtr Object, IntPtr Sender, double Left_Percent, double Left_DB, double Right_Percent, double Right_DB);

    /// <summary>
    /// Username and Password are ref LPWStr strings, so credentials set by managed code are
    /// marshaled back to the engine when the callback returns.
    /// </summary>
    private delegate void TOnAuthenticationNeededCb(IntPtr Object, IntPtr Sender, TAuthenticationType AuthenticationType,
    [MarshalAs(UnmanagedType.LPWStr)] string Realm, [MarshalAs(UnmanagedType.LPWStr)] string Server, [MarshalAs(UnmanagedType.LPWStr)] ref string Username, [MarshalAs(UnmanagedType.LPWStr)] ref string Password);

    private delegate void TOnBacktimedFramesCountReachedCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnBitmapsLoadingProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration, [MarshalAs(UnmanagedType.LPWStr)] string Comment);
    private delegate void TOnClickCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnClientConnectionCb(IntPtr Object, IntPtr Sender, bool Connected, [MarshalAs(UnmanagedType.LPWStr)] string ClientInfo);
    private delegate void TOnColorKeyChangeCb(IntPtr Object, IntPtr Sender, int ColorKey);
    private delegate void TOnCopyPreallocDataCompletedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string SourceFile, [MarshalAs(UnmanagedType.LPWStr)] string DestFile, bool Success);
    private delegate void TOnCopyPreallocDataProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration);
    private delegate void TOnCopyPreallocDataStartedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string SourceFile, [MarshalAs(UnmanagedType.LPWStr)] string DestFile);
    private delegate void TOnCreatePreallocFileCompletedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string FileName, bool Success);
    private delegate void TOnCreatePreallocFileProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration);
    private delegate void TOnCreatePreallocFileStartedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string FileName);
    private delegate void TOnDVCommandCompletedCb(IntPtr Object, IntPtr Sender, int NewStateValue, [MarshalAs(UnmanagedType.LPWStr)] string NewStateLabel);
    /// <summary>
    /// DeliverNewFrame is passed by ref, so the value the callback leaves in it goes back to the
    /// engine.
    /// </summary>
    private delegate void TOnDVDiscontinuityCb(IntPtr Object, IntPtr Sender, ref bool DeliverNewFrame);
    private delegate void TOnDblClickCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnDeviceArrivalOrRemovalCb(IntPtr Object, IntPtr Sender, bool IsDeviceArrival, bool IsVideoDevice, [MarshalAs(UnmanagedType.LPWStr)] string DeviceName, int DeviceIndex);
    private delegate void TOnDeviceLostCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnDeviceReconnectedCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnDeviceReconnectingCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnDirectNetworkStreamingHostUrlCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string HostUrl, [MarshalAs(UnmanagedType.LPWStr)] string HostName, int HostPort);
    private delegate void TOnDiskFullCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnDragDropCb(IntPtr Object, IntPtr Sender, IntPtr Source, int X, int Y);
    private delegate void TOnDragOverCb(IntPtr Object, IntPtr Sender, IntPtr Source, int X, int Y, TDragAction State, ref bool Accept);
    private delegate void TOnEnumerateWindowsCb(IntPtr Object, IntPtr Sender, IntPtr WindowHandle, [MarshalAs(UnmanagedType.LPWStr)] string WindowName, [MarshalAs(UnmanagedType.LPWStr)] string WindowClass);
    private delegate void TOnEventNotificationCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnFilterSelectedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string FilterName, ref bool RejectFilter);
    private delegate void TOnFirstFrameReceivedCb(IntPtr Object, IntPtr Sender);
    /// <summary>
    /// FrameInfo and BitmapInfo arrive as bare pointers; reading them needs a structure layout that
    /// this delegate does not declare.
    /// </summary>
    private delegate void TOnFrameBitmapCb(IntPtr Object, IntPtr Sender, IntPtr FrameInfo, IntPtr BitmapInfo);
    private delegate void TOnFrameCaptureCompletedCb(IntPtr Object, IntPtr Sender, IntPtr FrameBitmapHandle, int BitmapWidth, int BitmapHeight, uint FrameNumber, long FrameTime, TFrameCaptureDest DestType, [MarshalAs(UnmanagedType.LPWStr)] string FileName, bool Success, int FrameId);
    private delegate void TOnFrameOverlayUsingDCCb(IntPtr Object, IntPtr Sender, UInt32 Dc, uint FrameNumber, long FrameTime, int FrameId);
    private delegate void TOnFrameOverlayUsingDIBCb(IntPtr Object, IntPtr Sender, IntPtr FrameBitmapHandle, uint FrameNumber, long FrameTime, int FrameId);
    private delegate void TOnFrameProgress2Cb(IntPtr Object, IntPtr Sender, IntPtr FrameInfo);
    private delegate void TOnFrameProgressCb(IntPtr Object, IntPtr Sender, uint FrameNumber, long FrameTime, int FrameId);
    private delegate void TOnGraphBuiltCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnInactiveCb(IntPtr Object, IntPtr Sender);
    /// <summary>
    /// Key is a ref char that the handler may change, while PhysicalKey and ShiftState are plain
    /// ints passed by value.
    /// </summary>
    private delegate void TOnKeyPressCb(IntPtr Object, IntPtr Sender, int VideoWindow, ref char Key, int PhysicalKey, int ShiftState);
    private delegate void TOnLastCommandCompletedCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnLogCb(IntPtr Object, IntPtr Sender, TLogType LogType, [MarshalAs(UnmanagedType.LPWStr)] string Severity, [MarshalAs(UnmanagedType.LPWStr)] string InfoMsg);
    /// <summary>
    /// CaptureFrame is the only ref parameter; the rest, including the FrameBitmap pointer, are
    /// inputs only.
    /// </summary>
    private delegate void TOnMotionDetectedCb(IntPtr Object, IntPtr Sender, double GlobalMotionRatio, int MaxMotionCellX, int MaxMotionCellY, IntPtr FrameBitmap, uint FrameNumber, Int64 FrameTime, int FrameId, ref bool CaptureFrame);
    private delegate void TOnMotionNotDetectedCb(IntPtr Object, IntPtr Sender, IntPtr FrameBitmap, uint FrameNumber, Int64 FrameTime, int FrameId, ref bool CaptureFrame);

    private delegate void TOnMouseDownCb(IntPtr Object, IntPtr Sender, int VideoWindow, TMouseButton Button, TMouseButton Shift, int X, int Y);
    private delegate void TOnMouseEnterCb(IntPtr Object, IntPtr Sender, int VideoWindow);
    private delegate void TOnMouseLeaveCb(IntPtr Object, IntPtr Sender, int VideoWindow);
    private delegate void TOnMouseMoveCb(IntPtr Object, IntPtr Sender, int VideoWindow, Int32 Shift, int X, int Y);
    private delegate void TOnMouseUpCb(IntPtr Object, IntPtr Sender, int VideoWindow, TMouseButton Button, TMouseButton Shift, int X, int Y);
    private delegate void TOnMouseWheelCb(IntPtr Object, IntPtr Sender, int VideoWindow, bool DirectionUp, int X, int Y);

    private delegate void TOnNoVideoDevicesCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnPlayerBufferingDataCb(IntPtr Object, IntPtr Sender, bool StartingToBuffer);
    private delegate void TOnPlayerEndOfPlaylistCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnPlayerEndOfStreamCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnPlayerOpenedCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnPlayerStateChangedCb(IntPtr Object, IntPtr Sender, TPlayerState OldPlayerState, TPlayerState NewPlayerState);
    private delegate void TOnPlayerUpdateTrackbarPositionCb(IntPtr Object, IntPtr Sender, uint FrameNumber, long FrameTime, int FrameId);
    private delegate void TOnPreviewStartedCb(IntPtr Object, IntPtr Sender);
    /// <summary>
    /// Sample buffers, format blocks and headers are raw pointers, and SampleBufferSize and
    /// SampleDataLength are passed separately, so marshaling copies no sample data.
    /// </summary>
    private delegate void TOnRawAudioSampleCb(IntPtr Object, IntPtr Sender, IntPtr pSampleBuffer, int SampleBufferSize, int SampleDataLength, TFormatType FormatType, IntPtr pFormat, IntPtr pWaveFormatEx, Int64 SampleStartTime, Int64 SampleStopTime);
    private delegate void TOnRawVideoSampleCb(IntPtr Object, IntPtr Sender, IntPtr pSampleBuffer, int SampleBufferSize, int SampleDataLength, TFormatType FormatType, IntPtr pFormat, IntPtr pBitmapInfoHeader, Int64 SampleStartTime, Int64 SampleStopTime);
    private delegate void TOnRecordingCompletedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string FileName, bool Success);
    private delegate void TOnRecordingPausedCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnRecordingReadyToStartCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnRecordingStartedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string FileName);
    private delegate void TOnReencodingCompletedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string SourceFile, [MarshalAs(UnmanagedType.LPWStr)] string DestFile, bool Success);
    private delegate void TOnReencodingProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration);
    private delegate void TOnReencodingStartedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string SourceFile, [MarshalAs(UnmanagedType.LPWStr)] string DestFile);
    private delegate void TOnReinitializingCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnResizeVideoCb(IntPtr Object, IntPtr Sender, int SourceWidth, int SourceHeight);
    private delegate void TOnTVChannelScanCompletedCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnTVChannelScanStartedCb(IntPtr Object, IntPtr Sender, int MinChannel, int MaxChannel);
    private delegate void TOnTVChannelSelectedCb(IntPtr Object, IntPtr Sender, int Channel, bool Locked, int DefaultVideoFrequency, int OverriddenVideoFrequency, int TunerVideoFrequency, int TunerAudioFrequency);
    private delegate void TOnTextOverlayScrollingCompletedCb(IntPtr Object, IntPtr Sender, int TextOverlayIndex);
    private delegate void TOnThirdPartyFilterConnectedCb(IntPtr Object, IntPtr Sender, TThirdPartyFilterList Location, IntPtr Intf);
    private delegate void TOnThreadSyncCb(IntPtr Object, IntPtr Sender, TThreadSyncPoint ThreadSyncPoint);
    /// <summary>
    /// Every parameter is passed by value, so the handler cannot send any value back through this
    /// callback.
    /// </summary>
    private delegate void TOnVideoCompressionSettingsCb(IntPtr Object, IntPtr Sender, bool CanKeyFrameRate, bool CanPFramesPerKeyFrame, bool CanQuality, bool CanWindowSize, bool CanSpecifyDataRate, int DefaultFrameRate, int DefaultPFramesPerKey, double DefaultQuality, int DefaultWindowSize, int DefaultDataRate);
    private delegate void TOnVideoDeviceSelectedCb(IntPtr Object, IntPtr Sender);
    private delegate void TOnVideoFromBitmapsNextFrameNeededCb(IntPtr Object, IntPtr Sender, bool FirstSample);



    /// <summary>
    /// Entry-point delegate types: each is marked stdcall with Unicode strings and takes Sender as
    /// its first IntPtr.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate IntPtr T_ASFStreaming_GetAuthorizationList(IntPtr Sender);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate IntPtr T_ASFStreaming_GetConnectedClients(IntPtr Sender);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate int T_ASFStreaming_GetConnectedClientsCount(IntPtr Sender);

    /// <summary>
    /// A bool return or argument with no MarshalAs uses default marshaling as a 4-byte Win32 BOOL.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate bool T_ASFStreaming_ResetAuthorizations(IntPtr Sender);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate bool T_ASFStreaming_SetAuthorization(IntPtr Sender, bool Allowed, [MarshalAs(UnmanagedType.LPWStr)] String IP, [MarshalAs(UnmanagedType.LPWStr)] String Mask);

    /// <summary>
    /// Duration and FrameCount are out parameters written by the native side, returned alongside
    /// the bool result.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate bool T_AVIDuration(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] String AVIFile, out long Duration, out long FrameCount);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate IntPtr T_AVIHeaderInfo(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] String AVIFile, THeaderAttribute HeaderAttribute);

    /// <summary>
    /// Eleven out values come back from one call, with VideoCodec and AudioCodec as out LPWStr
    /// strings that are converted to managed strings on return.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate bool T_AVIInfo(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] String AVIFile, out long Duration, out long FrameCount, out int _VideoWidth, out int _VideoHeight, out double VideoFrameRateFps, out int AvgBitRate, out int AudioChannels, out int AudioSamplesPerSec, out int AudioBitsPerSample, [MarshalAs(UnmanagedType.LPWStr)] out string VideoCodec, [MarshalAs(UnmanagedType.LPWStr)] out string AudioCodec);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate IntPtr T_AVIInfo2(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] String AVIFile, TAVIInfoType AVIInfoType);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate void T_About(IntPtr Sender);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate int T_AnalogVideoStandardIndex(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] String Value);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate bool T_AssociateMultiplexedSlave(IntPtr Sender, int InputNumber, int SlaveUniqueID);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate int T_AudioCompressorIndex(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] String Value);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate int T_AudioDeviceIndex(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] String Value);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate int T_AudioInputIndex(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] String Value);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate int T_AudioRendererIndex(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] String Value);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate bool T_CameraControlAuto(IntPtr Sender, TCameraControl Setting);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate int T_CameraControlDefault(IntPtr Sender, TCameraControl Setting);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate int T_CameraControlMax(IntPtr Sender, TCameraControl Setting);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate int T_CameraControlMin(IntPtr Sender, TCameraControl Setting);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate int T_CameraControlStep(IntPtr Sender, TCameraControl Setting);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate int T_CameraControlValue(IntPtr Sender, TCameraControl Setting);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate bool T_CanProcessMessages(IntPtr Sender);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate bool T_Cancel(IntPtr Sender);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate bool T_CaptureFrameSyncTo(IntPtr Sender, TFrameCaptureDest Dest, [MarshalAs(UnmanagedType.LPWStr)] String FileName);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate bool T_CaptureFrameTo(IntPtr Sender, TFrameCaptureDest Dest, [MarshalAs(UnmanagedType.LPWStr)] String FileName);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate void T_ClearHeaderAttributes(IntPtr Sender);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate void T_ClosePlayer(IntPtr Sender);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate void T_ContinueProcessing(IntPtr Sender);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate bool T_CreatePreallocCapFile(IntPtr Sender);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate IntPtr T_CreateVideoGrabber(IntPtr Sender);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate double T_DVDInfo(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] String DVDRootDirectory, TDVDInfoType DVDInfoType, int TitleNumber);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate void T_DestroyVideoGrabber(IntPtr Sender);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate void T_Display_SetLocation(IntPtr Sender, int WindowLeft, int WindowTop, int WindowWidth, int WindowHeight);

    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    private unsafe delegate bool T_DrawBitmapOverFrame(IntPtr Sender, IntPtr BitmapHandle,
        bool Stretched, int LeftLocation, int TopLocation, int bmWidth, int bmHeight, bool Transparent, bool UseTransparentColor, uint TransparentColorValue,
        bool AlphaBlend, int AlphaBlendValue, bool ChromaKey, int ChromaKeyRGBColor, int ChromaKeyLeewayPercent);

    /// <summary>
    /// Static, so one successful load covers every VideoGrabber instance in the process. It is set
    /// only after loading and InitLibrary both succeed, because PopupDLLError throws before the
    /// last line otherwise, which leaves a later call free to try again.
    /// </summary>
    static bool m_DLLTested = false;

    static private void TryLoadDLL(string DLLLib)
    {
        if (m_DLLTested) return;

        string DLL = "";
        // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so the library chosen
        // matches the bitness of the running process.
        if (IntPtr.Size == 8)
            DLL = DLLLib_x64;
        else
            DLL = DLLLib_x86;

        // A copy beside the executing assembly is tried first by full path. Only when no file
        // exists there is the bare name handed to LoadLibrary, which then uses the system search
        // order.
        string dllPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), DLL);
        IntPtr ModHandle = IntPtr.Zero;
        if (System.IO.File.Exists(dllPath))
            ModHandle = LoadLibrary(dllPath);
        else
            ModHandle = LoadLibrary(DLL);

        // A zero handle means LoadLibrary failed; both that case and an InitLibrary failure end in
        // PopupDLLError.
        if (ModHandle != IntPtr.Zero)
        {
            if (!InitLibrary(ModHandle))
                PopupDLLError(DLL);
        }
        else
            PopupDLLError(DLL);

        m_DLLTested = true;
    }

    /// <summary>
    /// Shows a modal message box first, then throws FileNotFoundException carrying the same text
    /// and the library name. It never returns normally, so callers stop at this call.
    /// </summary>
    static void PopupDLLError(string DLLLib)
    {
        String msg = DLLLib + " failed to load.\n";
        msg += "\nIF YOUR DEVELOPMENT PLATFORM IS WINDOWS 32 BITS:\n";
        msg += " copy the 32 bits " + DLLLib + " (located under x86)\n";
        msg += " to c:\\Windows\\System32\n";
        msg += "\nIF YOUR DEVELOPMENT PLATFORM IS WINDOWS 64 BITS:\n";
        msg += " 1) copy the 32 bits " + DLLLib + " (located under x86)\n";
        msg += "    to c:\\Windows\\SysWOW64\n";
        msg += " 2) copy the 64 bits " + DLLLib + " (located under x64)\n";
        msg += "    to c:\\Windows\\System32\n";
        msg += "\nFOR THE END-USER APPLICATION DISTRIBUTION:\n";
        msg += " copy both the x86 and x64 folders into the application's .EXE folder";
        MessageBox.Show(msg);
        throw new System.IO.FileNotFoundException(msg, DLLLib, null);
    }

    /// <summary>
    /// Loads the library and starts the sync manager without creating an engine object, passing
    /// false as the third argument where the constructor passes its design-time check. Because
    /// m_DLLTested is then true, a control built later skips the load and goes straight to its own
    /// _InitSyncMgr call.
    /// </summary>
    public static void Preinitialize()
    {
        TryLoadDLL(DLLLib);

        _InitSyncMgr(IntPtr.Zero, Debugger.IsAttached, false);
    }

    /// <summary>
    /// Pointer to this control's engine object, IntPtr.Zero until _CreateVideoGrabber returns; each
    /// engine call below passes it first.
    /// </summary>
    IntPtr m_VideoGrabber = IntPtr.Zero;


    /// <summary>Class Constructor.</summary>
    /// <returns>None.</returns>
    /// <exception cref="T:System.Exception">Any error will be returned as an exception.</exception>
    public VideoGrabber()
    {
        if (!m_VideoGrabberAllocated)
        {
            try
            {
                TryLoadDLL(DLLLib);

                // The second argument follows whether a debugger is attached; the third is true
                // only when LicenseManager reports design-time use.
                _InitSyncMgr(IntPtr.Zero, Debugger.IsAttached, LicenseManager.UsageMode == LicenseUsageMode.Designtime);

                // The argument is the pointer size itself cast to IntPtr, 8 in a 64-bit process,
                // not an address.
                m_VideoGrabber = _CreateVideoGrabber((IntPtr)IntPtr.Size);
                // Set only after creation returns, so a throw above leaves it false and every
                // handler below skips its engine call.
                m_VideoGrabberAllocated = true;
            }
            // TryLoadDLL has already shown its error and thrown FileNotFoundException.
            catch (Exception e) when (!(e is FileNotFoundException))
            {
                // Errors from _InitSyncMgr or _CreateVideoGrabber land here and are reported with
                // the same DLL message. That call throws FileNotFoundException out of the
                // constructor, so InitializeComponent never runs.
                PopupDLLError(DLLLib);
            }
        }

        InitializeComponent();

        // Goes through the overriding BorderStyle setter, so with the engine allocated it sends
        // the 320 by 240 client area set in InitializeComponent to _SetLocation at 0,0.
        this.BorderStyle = BorderStyle.None;

        // These subscriptions are added after the engine exists; each handler still checks
        // m_VideoGrabberAllocated, because Dispose clears it.
        this.Layout += VideoGrabber_Layout;
        this.SizeChanged += VideoGrabber_SizeChanged;
        OnResizeVideo += VideoGrabber_OnResizeVideo;
        this.HandleCreated += VideoGrabber_HandleCreated;
    }

    /// <summary>
    /// Calls Stop whenever it is raised; its parameters match the EventHandler shape used by
    /// Application.ThreadExit.
    /// </summary>
    void Application_ThreadExit(object sender, EventArgs e)
    {
        Stop();
    }

    /// <summary>
    /// Sets the control's defaults, 320 by 240 pixels on a dark gray background with font-based
    /// scaling, and hooks VideoGrabber_Load. ResumeLayout(false) resumes layout without forcing an
    /// immediate layout pass.
    /// </summary>
    private void InitializeComponent()
    {
        this.SuspendLayout();
        // VideoGrabber
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.DarkGray;
        this.Name = "VideoGrabber";
        this.Size = new System.Drawing.Size(320, 240);
        this.Load += VideoGrabber_Load;
        this.ResumeLayout(false);
    }

    /// <summary>Class Destructor.</summary>
    /// <returns>None.</returns>
    /// <exception cref="System.Exception">Any error will be returned as an exception.</exception>
    ~VideoGrabber()
    {
        Dispose(false);
    }

    /// <summary>Indicates the border style for the control.</summary>
    /// <returns>The border style for the control.</returns>
    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    public new BorderStyle BorderStyle
    {
        get
        {
            return base.BorderStyle;
        }
        set
        {
            // A border changes ClientRectangle while the outer size stays the same, so the
            // engine's area is re-sent at 0,0 with the new client width and height.
            base.BorderStyle = value;
            if (m_VideoGrabberAllocated)
                _SetLocation(m_VideoGrabber, 0, 0, ClientRectangle.Width, ClientRectangle.Height);
        }
    }

    /// <summary>Disposes and releases all resources allocated to this component.</summary>
    /// <returns>None.</returns>
    public void Dispose()
    {
        // Runs the shared teardown with disposing true, then removes this object from
        // finalization, so the destructor cannot run Dispose(false) later.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>Disposes and releases all resources allocated to this component.</summary>
    /// <returns>None.</returns>
    protected override void Dispose(bool disposing)
    {
        if (m_VideoGrabberAllocated)
        {
            // The engine object is unmanaged, so it is released on both paths; the finalizer
            // passes false, which keeps the control's managed teardown off its thread.
            m_VideoGrabberAllocated = false;
            // The flag is cleared before the engine object is destroyed, so a repeated Dispose
            // finds it false and destroys nothing twice.
            _DestroyVideoGrabber(m_VideoGrabber);
            base.Dispose(disposing);
        }
    }

    void VideoGrabber_HandleCreated(object sender, EventArgs e)
    {
        // Parents the engine to this control's window handle. WinForms raises HandleCreated again
        // whenever the handle is recreated, and each time the new handle is passed on.
        if (m_VideoGrabberAllocated)
            _SetParentWindow(m_VideoGrabber, this.Handle);
    }

    void VideoGrabber_Layout(object sender, LayoutEventArgs e)
    {
        // Only layout passes whose AffectedProperty is Bounds resize the engine area; the null
        // check covers layouts raised with no property. For example, resizing a borderless control
        // to 640 by 480 sends 0, 0, 640, 480.
        if (e.AffectedProperty != null && e.AffectedProperty.Equals("Bounds") && m_VideoGrabberAllocated)
            _SetLocation(m_VideoGrabber, 0, 0, ClientRectangle.Width, ClientRectangle.Height);
    }

    void VideoGrabber_SizeChanged(object sender, EventArgs e)
    {
        // Sends the same client rectangle as the Layout handler; a single resize can trigger both
        // handlers, and each sends identical values.
        if (m_VideoGrabberAllocated)
            _SetLocation(m_VideoGrabber, 0, 0, ClientRectangle.Width, ClientRectangle.Height);
    }


    void VideoGrabber_OnResizeVideo(object sender, TOnResizeVideoEventArgs e)
    {
        if (m_VideoGrabberAllocated)
        {
            // The primary display wins: the dual display is resized only when the primary is not
            // both embedded and auto-sized. Setting Width and then Height raises SizeChanged for
            // each change that alters the size, which re-sends the client area to the engine.
            if (Display_Embedded && Display_AutoSize)
            {
                this.Width = Display_Width;
                this.Height = Display_Height;
            }
            else if (DualDisplay_Embedded && DualDisplay_AutoSize)
            {
                this.Width = DualDisplay_Width;
                this.Height = DualDisplay_Height;
            }
        }
    }

    void VideoGrabber_Load(object sender, EventArgs e)
    {
        if (m_VideoGrabberAllocated)
        {
            // Tells the engine whether the control runs inside a designer, passing the literal
            // DesignMode or UserMode string.
            if (DesignMode)
                _SetVersion(m_VideoGrabber, "DesignMode");
            else
                _SetVersion(m_VideoGrabber, "UserMode");
        }
    }
}
}
