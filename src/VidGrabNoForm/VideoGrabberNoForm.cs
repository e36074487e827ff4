/*
 * Loads a native video-grabber library at run time, creates one native grabber instance and
 * releases it when disposed. TryLoadDLL picks the 32- or 64-bit library from the process pointer
 * size, looks for it next to the executing assembly before falling back to the bare file name, and
 * records success in a static flag so the load runs once per process. The constructor and
 * Preinitialize both go through TryLoadDLL and _InitSyncMgr. The constructor then creates the
 * native object, whose handle in m_VideoGrabber is the first argument of every native call. Any
 * load or creation failure ends in a FileNotFoundException raised by PopupDLLError.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection;

namespace VidGrabNoForm
{
    /// <summary>
    /// The VideoGrabber component.
    /// </summary>
    public partial class VideoGrabber : IDisposable
    {
        /// <summary>
        /// Native handle that is passed as the first argument of the native calls. It stays
        /// IntPtr.Zero until the constructor's creation call succeeds, and Dispose hands it back to
        /// _DestroyVideoGrabber.
        /// </summary>
        private IntPtr m_VideoGrabber = System.IntPtr.Zero;  // handle to the video grabber

        #region DLL Instantiation and Constructors and Destructors

        #region DLL Instantiation

        /// <summary>
        /// Callback signatures for native notifications. Each one starts with two IntPtr values,
        /// Object and Sender, before its event data. These delegates carry no
        /// UnmanagedFunctionPointer attribute, so they marshal with the platform default
        /// convention. Their bool parameters marshal as 4-byte Win32 BOOL values, and the LPWStr
        /// strings as null-terminated UTF-16 pointers.
        /// </summary>
        private delegate void TOnLogCb(IntPtr Object, IntPtr Sender, TLogType LogType, [MarshalAs(UnmanagedType.LPWStr)] string Severity, [MarshalAs(UnmanagedType.LPWStr)] string InfoMsg);

        private delegate void TOnAudioPeakCb(IntPtr Object, IntPtr Sender, double Left_Percent, double Left_DB, double Right_Percent, double Right_DB);

        private delegate void TOnThreadSyncCb(IntPtr Object, IntPtr Sender, TThreadSyncPoint ThreadSyncPoint);

        /// <summary>
        /// Button and Shift are both typed as TMouseButton here. The mouse-move callback instead
        /// passes its Shift as a plain int.
        /// </summary>
        private delegate void TOnMouseDownCb(IntPtr Object, IntPtr Sender, int VideoWindow, TMouseButton Button, TMouseButton Shift, int X, int Y);

        private delegate void TOnMouseWheelCb(IntPtr Object, IntPtr Sender, int VideoWindow, bool DirectionUp, int X, int Y);

        private delegate void TOnMouseMoveCb(IntPtr Object, IntPtr Sender, int VideoWindow, int Shift, int X, int Y);

        private delegate void TOnMouseEnterCb(IntPtr Object, IntPtr Sender, int VideoWindow);

        private delegate void TOnMouseLeaveCb(IntPtr Object, IntPtr Sender, int VideoWindow);
        
        private delegate void TOnMouseUpCb(IntPtr Object, IntPtr Sender, int VideoWindow, TMouseButton Button, TMouseButton Shift, int X, int Y);

        private delegate void TOnClickCb(IntPtr Object, IntPtr Sender);

        private delegate void TOnDblClickCb(IntPtr Object, IntPtr Sender);

        /// <summary>
        /// Key is passed by reference, so the handler can write a different character back to the
        /// native side.
        /// </summary>
        private delegate void TOnKeyPressCb(IntPtr Object, IntPtr Sender, int VideoWindow, ref char Key, int PhysicalKey, int ShiftState);

        private delegate void TOnRecordingStartedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string FileName);
  
        private delegate void TOnRecordingCompletedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string FileName, bool Success);
  
        private delegate void TOnRecordingPausedCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnDiskFullCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnRecordingReadyToStartCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnReencodingStartedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string SourceFile, [MarshalAs(UnmanagedType.LPWStr)] string DestFile);
  
        private delegate void TOnReencodingProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration);
  
        private delegate void TOnReencodingCompletedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string SourceFile, [MarshalAs(UnmanagedType.LPWStr)] string DestFile, bool Success);
  
        /// <summary>
        /// FrameBitmapHandle, BitmapWidth and BitmapHeight describe the captured image. Success and
        /// FileName report the outcome for the destination given by DestType.
        /// </summary>
        private delegate void TOnFrameCaptureCompletedCb(IntPtr Object, IntPtr Sender, IntPtr FrameBitmapHandle, int BitmapWidth, int BitmapHeight, uint FrameNumber, long FrameTime, TFrameCaptureDest DestType, [MarshalAs(UnmanagedType.LPWStr)] string FileName, bool Success, int FrameId);
  
        private delegate void TOnPreviewStartedCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnFirstFrameReceivedCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnNoVideoDevicesCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnVideoDeviceSelectedCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnAudioDeviceSelectedCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnColorKeyChangeCb(IntPtr Object, IntPtr Sender, int ColorKey);
  
        private delegate void TOnFrameProgressCb(IntPtr Object, IntPtr Sender, uint FrameNumber, long FrameTime, int FrameId);
  
        /// <summary>
        /// FrameInfo, and BitmapInfo in the next signature, arrive as raw pointers. Their layout
        /// has to be read by whoever handles the callback.
        /// </summary>
        private delegate void TOnFrameProgress2Cb(IntPtr Object, IntPtr Sender, IntPtr FrameInfo);  

        private delegate void TOnFrameBitmapCb(IntPtr Object, IntPtr Sender, IntPtr FrameInfo, IntPtr BitmapInfo);
  
        private delegate void TOnFrameOverlayUsingDIBCb(IntPtr Object, IntPtr Sender, IntPtr FrameBitmapHandle, uint FrameNumber, long FrameTime, int FrameId);
  
        /// <summary>
        /// Dc is declared as a 32-bit unsigned value, unlike the IntPtr that the DIB overlay
        /// callback receives for its bitmap handle.
        /// </summary>
        private delegate void TOnFrameOverlayUsingDCCb(IntPtr Object, IntPtr Sender, uint Dc, uint FrameNumber, long FrameTime, int FrameId);
  
        private delegate void TOnLastCommandCompletedCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnTVChannelScanStartedCb(IntPtr Object, IntPtr Sender, int MinChannel, int MaxChannel);
  
        private delegate void TOnTVChannelScanCompletedCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnTVChannelSelectedCb(IntPtr Object, IntPtr Sender, int Channel, bool Locked, int DefaultVideoFrequency, int OverriddenVideoFrequency, int TunerVideoFrequency, int TunerAudioFrequency);
  
        /// <summary>
        /// FirstSample tells the handler whether this is the first frame requested in the sequence.
        /// </summary>
        private delegate void TOnVideoFromBitmapsNextFrameNeededCb(IntPtr Object, IntPtr Sender, bool FirstSample);  

        private delegate void TOnGraphBuiltCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnThirdPartyFilterConnectedCb(IntPtr Object, IntPtr Sender, TThirdPartyFilterList Location, IntPtr Intf);
  
        private delegate void TOnDemodStateChangedCb(IntPtr Object, IntPtr Sender, IntPtr OldState, IntPtr NewState);
  
        /// <summary>
        /// CaptureFrame is a by-reference flag. A handler sets it to tell the native side whether
        /// this frame should be captured. The motion-not-detected callback below uses the same
        /// flag.
        /// </summary>
        private delegate void TOnMotionDetectedCb(IntPtr Object, IntPtr Sender, double GlobalMotionRatio, int MaxMotionCellX, int MaxMotionCellY, IntPtr FrameBitmap, uint FrameNumber, long FrameTime, int FrameId, ref bool CaptureFrame);
  
        private delegate void TOnMotionNotDetectedCb(IntPtr Object, IntPtr Sender, IntPtr FrameBitmap, uint FrameNumber, long FrameTime, int FrameId, ref bool CaptureFrame);
  
        private delegate void TOnBacktimedFramesCountReachedCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnEventNotificationCb(IntPtr Object, IntPtr Sender);
  
        /// <summary>
        /// Accept is written back by the handler to accept or refuse the drag at X, Y.
        /// </summary>
        private delegate void TOnDragOverCb(IntPtr Object, IntPtr Sender, IntPtr Source, int X, int Y, TDragAction State, ref bool Accept);
  
        private delegate void TOnDragDropCb(IntPtr Object, IntPtr Sender, IntPtr Source, int X, int Y);
  
        /// <summary>
        /// The handler can set RejectFilter to true to refuse the filter named in FilterName.
        /// </summary>
        private delegate void TOnFilterSelectedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string FilterName, ref bool RejectFilter);
  
        private delegate void TOnBitmapsLoadingProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration, [MarshalAs(UnmanagedType.LPWStr)] string Comment);
  
        private delegate void TOnPlayerOpenedCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnPlayerStateChangedCb(IntPtr Object, IntPtr Sender, TPlayerState OldPlayerState, TPlayerState NewPlayerState);
  
        private delegate void TOnPlayerBufferingDataCb(IntPtr Object, IntPtr Sender, bool StartingToBuffer);
  
        private delegate void TOnPlayerEndOfStreamCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnPlayerUpdateTrackbarPositionCb(IntPtr Object, IntPtr Sender, uint FrameNumber, long FrameTime, int FrameId);
  
        private delegate void TOnPlayerEndOfPlaylistCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnInactiveCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnReinitializingCb(IntPtr Object, IntPtr Sender);
  
        /// <summary>
        /// The raw-sample callbacks expose the native sample buffer and format pointers directly.
        /// SampleBufferSize is the buffer capacity and SampleDataLength is the number of valid
        /// bytes. The two Int64 values are the sample start and stop times.
        /// </summary>
        private delegate void TOnRawVideoSampleCb(IntPtr Object, IntPtr Sender, IntPtr pSampleBuffer, Int32 SampleBufferSize, Int32 SampleDataLength, TFormatType FormatType, IntPtr pFormat, IntPtr pBitmapInfoHeader, long SampleStartTime, long SampleStopTime);
  
        private delegate void TOnRawAudioSampleCb(IntPtr Object, IntPtr Sender, IntPtr pSampleBuffer, Int32 SampleBufferSize, Int32 SampleDataLength, TFormatType FormatType, IntPtr pFormat, IntPtr pWaveFormatEx, long SampleStartTime, long SampleStopTime);
  
        private delegate void TOnDVCommandCompletedCb(IntPtr Object, IntPtr Sender, int NewStateValue, [MarshalAs(UnmanagedType.LPWStr)] string NewStateLabel);
  
        /// <summary>
        /// DeliverNewFrame is by reference, so the handler decides whether a frame is delivered
        /// after the discontinuity.
        /// </summary>
        private delegate void TOnDVDiscontinuityCb(IntPtr Object, IntPtr Sender, ref bool DeliverNewFrame);
  
        private delegate void TOnDeviceArrivalOrRemovalCb(IntPtr Object, IntPtr Sender, bool IsDeviceArrival, bool IsVideoDevice, [MarshalAs(UnmanagedType.LPWStr)] string DeviceName, int DeviceIndex);

        private delegate void TOnDeviceLostCb(IntPtr Object, IntPtr Sender);
        private delegate void TOnDeviceReconnectedCb(IntPtr Object, IntPtr Sender);
        private delegate void TOnDeviceReconnectingCb(IntPtr Object, IntPtr Sender);
  
        private delegate void TOnCreatePreallocFileStartedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string FileName);
  
        private delegate void TOnCreatePreallocFileProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration);
  
        private delegate void TOnCreatePreallocFileCompletedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string FileName, bool Success);
  
        private delegate void TOnCopyPreallocDataStartedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string SourceFile, [MarshalAs(UnmanagedType.LPWStr)] string DestFile);
  
        private delegate void TOnCopyPreallocDataProgressCb(IntPtr Object, IntPtr Sender, int Percent, long Position, long Duration);
  
        private delegate void TOnCopyPreallocDataCompletedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string SourceFile, [MarshalAs(UnmanagedType.LPWStr)] string DestFile, bool Success);
  
        private delegate void TOnEnumerateWindowsCb(IntPtr Object, IntPtr Sender, IntPtr WindowHandle, [MarshalAs(UnmanagedType.LPWStr)] string WindowName, [MarshalAs(UnmanagedType.LPWStr)] string WindowClass);
  
        /// <summary>
        /// FrameRate and Duration are passed by reference, which lets the handler replace the
        /// values computed for the AVI file.
        /// </summary>
        private delegate void TOnAVIDurationUpdatedCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string FileName, uint FrameCount, ref double FrameRate, ref long Duration);
  
        private delegate void TOnResizeVideoCb(IntPtr Object, IntPtr Sender, int SourceWidth, int SourceHeight);
  
        private delegate void TOnTextOverlayScrollingCompletedCb(IntPtr Object, IntPtr Sender, int TextOverlayIndex);
  
        /// <summary>
        /// Username and Password are by-reference LPWStr strings. The handler fills in the
        /// credentials for the given realm and server, and the marshaler copies the new strings
        /// back to native memory.
        /// </summary>
        private delegate void TOnAuthenticationNeededCb(IntPtr Object, IntPtr Sender, TAuthenticationType AuthenticationType, [MarshalAs(UnmanagedType.LPWStr)] string Realm, [MarshalAs(UnmanagedType.LPWStr)] string Server, [MarshalAs(UnmanagedType.LPWStr)] ref string Username, [MarshalAs(UnmanagedType.LPWStr)] ref string Password);
  
        private delegate void TOnVideoCompressionSettingsCb(IntPtr Object, IntPtr Sender, bool CanKeyFrameRate, bool CanPFramesPerKeyFrame, bool CanQuality, bool CanWindowSize, bool CanSpecifyDataRate, int DefaultFrameRate, int DefaultPFramesPerKey, double DefaultQuality, int DefaultWindowSize, int DefaultDataRate);
  
        private delegate void TOnClientConnectionCb(IntPtr Object, IntPtr Sender, bool Connected, [MarshalAs(UnmanagedType.LPWStr)] string ClientInfo);
  
        private delegate void TOnDirectNetworkStreamingHostUrlCb(IntPtr Object, IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string HostUrl, [MarshalAs(UnmanagedType.LPWStr)] string HostName, int HostPort);
  
        /// <summary>
        /// Loads and initialises the native library at most once per process. DLLLib_x64 or
        /// DLLLib_x86 is chosen by pointer size, and the DLLLib argument does not affect which file
        /// is loaded.
        /// </summary>
        private static void TryLoadDLL(string DLLLib)
        {
            // m_DLLTested is set only at the end of a fully successful load. A failed attempt
            // therefore leaves it false, and the next call tries again.
            if (m_DLLTested) return;

            string DLLLibFinal = "";

            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one. For example, a 32-bit
            // process on 64-bit Windows gets 4 and loads the x86 library.
            if (IntPtr.Size == 8) // 64-bits platform
            {
                DLLLibFinal = DLLLib_x64; // preferentially try loading x64 DLL if found
            }
            else
            {
                DLLLibFinal = DLLLib_x86;
            }

            // try to load the library

            string dllPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), DLLLibFinal);

            // The code treats a zero handle from LoadLibrary as a failed load.
            IntPtr h = IntPtr.Zero;

            // A copy in the same folder as the executing assembly is loaded by its full path
            // first. This keeps a distributed library ahead of any other copy.
            if (System.IO.File.Exists(dllPath))
            {
                h = LoadLibrary(dllPath);
            }
            else
            {
                // When no copy sits beside the assembly, only the file name is given, so the
                // system's normal DLL search order decides which file is found.
                h = LoadLibrary(DLLLibFinal);
            }

            // if loaded, then init
            if (h != System.IntPtr.Zero)
            {
                // A library that loads but for which InitLibrary returns false is handled the same
                // way as one that fails to load.
                if (!InitLibrary(h))
                     PopupDLLError(DLLLibFinal);
            }
            // otherwise, popup message
            else
                PopupDLLError(DLLLibFinal);
                
            // Reached only when both loading and InitLibrary succeed, because PopupDLLError always
            // throws and never returns.
            m_DLLTested = true;
        }

        /// <summary>
        /// Despite its name, this shows no window. It builds installation instructions and always
        /// throws, so callers never continue past it.
        /// </summary>
        private static void PopupDLLError(string DLLLib)
        {
            // The message names the library and lists where to copy the 32- and 64-bit builds for
            // development machines and for distribution.
            string Msg = DLLLib + " failed to load.\n";

            Msg = Msg + "\nIF YOUR DEVELOPMENT PLATFORM IS WINDOWS 32 BITS:\n";
            Msg = Msg + " copy the 32 bits " + DLLLib + " (located under x86)\n";
            Msg = Msg + " to c:\\Windows\\System32\n";
            Msg = Msg + "\nIF YOUR DEVELOPMENT PLATFORM IS WINDOWS 64 BITS:\n";
            Msg = Msg + " 1) copy the 32 bits " + DLLLib + " (located under x86)\n";
            Msg = Msg + "    to c:\\Windows\\SysWOW64\n";
            Msg = Msg + " 2) copy the 64 bits " + DLLLib + " (located under x64)\n";
            Msg = Msg + "    to c:\\Windows\\System32\n";
            Msg = Msg + "\nFOR THE END-USER APPLICATION DISTRIBUTION:\n";
            Msg = Msg + " copy both the x86 and x64 folders into the application's .EXE folder";

            // The exception carries both the instructions and the library name in its FileName
            // property, so a caller can catch FileNotFoundException and report which file was
            // missing.
            throw new System.IO.FileNotFoundException(Msg, DLLLib);
        }

        /// <summary>
        /// Static, so it is shared by every VideoGrabber in the process rather than kept per
        /// instance.
        /// </summary>
        private static bool m_DLLTested = false;

        /// <summary>
        /// Native function signatures use stdcall with Unicode strings. Each takes the grabber
        /// handle as Sender, except creation, which receives the value shown in the constructor.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate IntPtr T_CreateVideoGrabber(IntPtr Sender);
 
        /// <summary>
        /// Counterpart to creation, taking the handle that creation returned.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_DestroyVideoGrabber(IntPtr Sender);

        #endregion
        
        #endregion
        #region Methods
  
        #region Interfaced Methods
        /// <summary>
        /// Several functions here return IntPtr instead of string. The returned pointer is native
        /// memory that has to be converted to text separately, because the marshaler does not do it
        /// for a return value declared this way.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate IntPtr T_ASFStreaming_GetAuthorizationList(IntPtr Sender);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate IntPtr T_ASFStreaming_GetConnectedClients(IntPtr Sender);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_ASFStreaming_GetConnectedClientsCount(IntPtr Sender);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_ASFStreaming_ResetAuthorizations(IntPtr Sender);
  
        /// <summary>
        /// Allowed chooses whether the IP and Mask pair is added as a permitted or a refused range.
        /// The bool result reports whether the native side accepted it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_ASFStreaming_SetAuthorization(IntPtr Sender, bool Allowed, [MarshalAs(UnmanagedType.LPWStr)] string IP, [MarshalAs(UnmanagedType.LPWStr)] string Mask);
  
        /// <summary>
        /// Duration and FrameCount are out parameters filled by the native side. The bool result
        /// says whether the AVI file could be read.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_AVIDuration(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string AVIFile, out long Duration, out long FrameCount);
  
        /// <summary>
        /// HeaderAttribute chooses which header field is returned, as a native string pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate IntPtr T_AVIHeaderInfo(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string AVIFile, THeaderAttribute HeaderAttribute);
  
        /// <summary>
        /// One call returns every listed property of the AVI file through out parameters. The codec
        /// names arrive as LPWStr strings that the marshaler converts. The bool result reports
        /// whether the file was read.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_AVIInfo(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string AVIFile, out long Duration, out long FrameCount, out int _VideoWidth, out int _VideoHeight, out double VideoFrameRateFps, out int AvgBitRate, out int AudioChannels, out int AudioSamplesPerSec, out int AudioBitsPerSample, [MarshalAs(UnmanagedType.LPWStr)] out string VideoCodec, [MarshalAs(UnmanagedType.LPWStr)] out string AudioCodec);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate IntPtr T_AVIInfo2(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string AVIFile, TAVIInfoType AVIInfoType);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_About(IntPtr Sender);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_AnalogVideoStandardIndex(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string Value);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_AssociateMultiplexedSlave(IntPtr Sender, Int32 InputNumber, Int32 SlaveUniqueID);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_AudioCompressorIndex(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string Value);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_AudioDeviceIndex(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string Value);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_AudioInputIndex(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string Value);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_AudioRendererIndex(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string Value);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_CameraControlAuto(IntPtr Sender, TCameraControl Setting);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_CameraControlDefault(IntPtr Sender, TCameraControl Setting);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_CameraControlMax(IntPtr Sender, TCameraControl Setting);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_CameraControlMin(IntPtr Sender, TCameraControl Setting);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_CameraControlStep(IntPtr Sender, TCameraControl Setting);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_CameraControlValue(IntPtr Sender, TCameraControl Setting);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_CanProcessMessages(IntPtr Sender);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_Cancel(IntPtr Sender);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_CaptureFrameSyncTo(IntPtr Sender, TFrameCaptureDest Dest, [MarshalAs(UnmanagedType.LPWStr)] string FileName);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_CaptureFrameTo(IntPtr Sender, TFrameCaptureDest Dest, [MarshalAs(UnmanagedType.LPWStr)] string FileName);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_ClearHeaderAttributes(IntPtr Sender);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_ClosePlayer(IntPtr Sender);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_ContinueProcessing(IntPtr Sender);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_CreatePreallocCapFile(IntPtr Sender);

        /// <summary>
        /// Returns a double for the DVD information selected by DVDInfoType, for the given title
        /// number under DVDRootDirectory.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate double T_DVDInfo(IntPtr Sender, [MarshalAs(UnmanagedType.LPWStr)] string DVDRootDirectory, TDVDInfoType DVDInfoType, Int32 TitleNumber);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_Display_SetLocation(IntPtr Sender, Int32 WindowLeft, Int32 WindowTop, Int32 WindowWidth, Int32 WindowHeight);
  
        /// <summary>
        /// Draws a bitmap handle over the video frame. Transparency, alpha blending and chroma
        /// keying each have an enable flag followed by that option's value, so a value is used only
        /// when its flag is set.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_DrawBitmapOverFrame(IntPtr Sender, IntPtr BitmapHandle, bool Stretched, Int32 LeftLocation, Int32 TopLocation, Int32 bmWidth, Int32 bmHeight, bool Transparent, bool UseTransparentColor, UInt32 TransparentColorValue, bool AlphaBlend, Int32 AlphaBlendValue, bool ChromaKey, Int32 ChromaKeyRGBColor, Int32 ChromaKeyLeewayPercent);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_DualDisplay_SetLocation(IntPtr Sender, Int32 WindowLeft, Int32 WindowTop, Int32 WindowWidth, Int32 WindowHeight);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_EnableMultiplexedInput(IntPtr Sender, Int32 InputNumber, bool Enable);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_EnableThreadMode(IntPtr Sender);
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate bool T_EnumerateWindows(IntPtr Sender);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate void T_FastForwardPlayer(IntPtr Sender);
  
        /// <summary>
        /// Searches the string passed as List for SearchedString, either as a substring or as a
        /// whole match, optionally ignoring case, and returns an Int32 index.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_FindIndexInListByName(IntPtr Sender,[MarshalAs(UnmanagedType.LPWStr)] string List,[MarshalAs(UnmanagedType.LPWStr)] string SearchedString, bool IsSubString, bool IgnoreCase);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_GetTVChannelInfo(IntPtr Sender, TTVChannelInfo Value);

        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate int T_GetASFAudioBitRate(IntPtr Sender);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_GetASFAudioChannels(IntPtr Sender);
  
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate Int32 T_GetASFBufferWindow(IntPtr Sender);
  
        /// <summary>
        /// The return type is the TASFDeinterlaceMode enum itself, so the native integer result is
        /// read directly as that enum's value.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate TASFDeinterlaceMode T_GetASFDeinterlaceMode(IntPtr Sender);
        #endregion
        #endregion

        #region Interfaced Properties
        /// <summary>
        /// Reads and writes the native double-buffering setting through the handle on every access,
        /// so no value is cached on the managed side.
        /// </summary>
        public bool DoubleBuffered
        {
            get
            {
                return _GetVideoDoubleBuffered(m_VideoGrabber);
            }
            set
            {
                _SetVideoDoubleBuffered(m_VideoGrabber, (value));
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Runs the same library load and _InitSyncMgr step as the constructor without creating a
        /// grabber, so the native setup can happen before any instance exists. Because loading is
        /// guarded by m_DLLTested, calling this first is harmless for later constructors.
        /// </summary>
        public static void Preinitialize()
        {
      			TryLoadDLL(DLLLib);
      			// The second argument is true when a managed debugger is attached at the moment of
      			// the call.
      			_InitSyncMgr(IntPtr.Zero, Debugger.IsAttached, false);
      			return;
      
        }
        #endregion


        /// <summary>
        /// The library must be loaded and _InitSyncMgr called before _CreateVideoGrabber, and the
        /// license string is set on the new handle immediately afterwards.
        /// </summary>
        public VideoGrabber()
        {
            // Creation and license setup run only while m_VideoGrabberAllocated is false.
            if (!m_VideoGrabberAllocated)
            {
                try
                {
                    // Any exception in this block, whether from loading, initialisation or
                    // creation, is caught below and replaced by the FileNotFoundException from
                    // PopupDLLError.
                    TryLoadDLL(DLLLib);
                    _InitSyncMgr(IntPtr.Zero, Debugger.IsAttached, false);

                    // The process pointer width, 4 or 8, is passed to creation as an IntPtr value,
                    // and the returned handle is kept for all later native calls.
                    m_VideoGrabber = _CreateVideoGrabber((IntPtr)IntPtr.Size);
                    // The fixed literal "NOFORM" is passed to the native license setter for this
                    // handle.
                    _SetLicenseString(m_VideoGrabber, "NOFORM");

                    m_VideoGrabberAllocated = true;
                }
                catch
                {
                    // This rethrows as FileNotFoundException, so the constructor never completes
                    // normally after a failure.
                    PopupDLLError(DLLLib);
                }            
            }
        }

        /// <summary>
        /// The finalizer releases the native object if Dispose was never called.
        /// </summary>
        ~VideoGrabber()
        {
            Dispose(true);
        }
        /// <summary>
        /// GC.SuppressFinalize stops the finalizer from running again after an explicit Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The disposing argument is not consulted. Both the finalizer and Dispose() take the same
        /// path, and what happens is decided by m_VideoGrabberAllocated.
        /// </summary>
        private void Dispose(bool disposing)
        {
 
            if (m_VideoGrabberAllocated)
            {
                // The flag is cleared before the native destroy call, so a second Dispose, or the
                // finalizer after an exception, does not destroy the same handle twice.
                m_VideoGrabberAllocated = false;
                _DestroyVideoGrabber(m_VideoGrabber);    
            }
        }
    }
}
