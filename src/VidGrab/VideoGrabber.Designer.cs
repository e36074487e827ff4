using System;
using System.Windows.Forms;

namespace VidGrab
{
  public partial class VideoGrabber : UserControl, IDisposable
  {
    /// <summary>
    /// Generated before video and/or audio capture begins.
    /// </summary>
    public event OnCreatePreallocFileStartedEventHandler OnCreatePreallocFileStarted
    {
      add
      {
        _OnCreatePreallocFileStarted += value;
        if (m_OnCreatePreallocFileStartedCb == null)
          m_OnCreatePreallocFileStartedCb = OnCreatePreallocFileStartedCb;
        _SetOnCreatePreallocFileStarted(m_VideoGrabber, m_OnCreatePreallocFileStartedCb);
      }
      remove
      {
        _OnCreatePreallocFileStarted -= value;
        if (_OnCreatePreallocFileStarted == null)
          _SetOnCreatePreallocFileStarted(m_VideoGrabber, null);
      }
    }
    
    /// <summary>
    /// Fired when the user double left clicks the window.
    /// </summary>
    public event EventHandler OnDblClick
    {
      add
      {
        _OnDblClick += value;
        if (m_OnDblClickCb == null)
          m_OnDblClickCb = OnDblClickCb;
        _SetOnDblClick(m_VideoGrabber, m_OnDblClickCb);
      }
      remove
      {
        _OnDblClick -= value;
        if (_OnDblClick == null)
          _SetOnDblClick(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Generated if a video device is plugged in or out of the system.
    /// </summary>
    public event OnDeviceArrivalOrRemovalEventHandler OnDeviceArrivalOrRemoval
    {
      add
      {
        _OnDeviceArrivalOrRemoval += value;
        if (m_OnDeviceArrivalOrRemovalCb == null)
          m_OnDeviceArrivalOrRemovalCb = OnDeviceArrivalOrRemovalCb;
        _SetOnDeviceArrivalOrRemoval(m_VideoGrabber, m_OnDeviceArrivalOrRemovalCb);
      }
      remove
      {
        _OnDeviceArrivalOrRemoval -= value;
        if (_OnDeviceArrivalOrRemoval == null)
          _SetOnDeviceArrivalOrRemoval(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Generated when communications with the framegrabber is interrupted for
    /// some reason.
    /// </summary>
    public event EventHandler OnDeviceLost
    {
      add
      {
        _OnDeviceLost += value;
        if (m_OnDeviceLostCb == null)
          m_OnDeviceLostCb = OnDeviceLostCb;
        _SetOnDeviceLost(m_VideoGrabber, m_OnDeviceLostCb);
      }
      remove
      {
        _OnDeviceLost -= value;
        if (_OnDeviceLost == null)
          _SetOnDeviceLost(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Generated when the built-in reconnection timer has reconnected to the device after
    /// a loss occurred.
    /// </summary>
    public event EventHandler OnDeviceReconnected
    {
      add
      {
        _OnDeviceReconnected += value;
        if (m_OnDeviceReconnectedCb == null)
          m_OnDeviceReconnectedCb = OnDeviceReconnectedCb;
        _SetOnDeviceReconnected(m_VideoGrabber, m_OnDeviceReconnectedCb);
      }
      remove
      {
        _OnDeviceReconnected -= value;
        if (_OnDeviceReconnected == null)
          _SetOnDeviceReconnected(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Generated when the built-in reconnection process is attempting to restart the
    /// device.
    /// </summary>
    public event EventHandler OnDeviceReconnecting
    {
      add
      {
        _OnDeviceReconnecting += value;
        if (m_OnDeviceReconnectingCb == null)
          m_OnDeviceReconnectingCb = OnDeviceReconnectingCb;
        _SetOnDeviceReconnecting(m_VideoGrabber, m_OnDeviceReconnectingCb);
      }
      remove
      {
        _OnDeviceReconnecting -= value;
        if (_OnDeviceReconnecting == null)
          _SetOnDeviceReconnecting(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    public event OnDirectNetworkStreamingHostUrlEventHandler OnDirectNetworkStreamingHostUrl
    {
      add
      {
        _OnDirectNetworkStreamingHostUrl += value;
        if (m_OnDirectNetworkStreamingHostUrlCb == null)
          m_OnDirectNetworkStreamingHostUrlCb = OnDirectNetworkStreamingHostUrlCb;
        _SetOnDirectNetworkStreamingHostUrl(m_VideoGrabber, m_OnDirectNetworkStreamingHostUrlCb);
      }
      remove
      {
        _OnDirectNetworkStreamingHostUrl -= value;
        if (_OnDirectNetworkStreamingHostUrl == null)
          _SetOnDirectNetworkStreamingHostUrl(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Generated when the capture file being written has run out of disk space.
    /// </summary>
    public event EventHandler OnDiskFull
    {
      add
      {
        _OnDiskFull += value;
        if (m_OnDiskFullCb == null)
          m_OnDiskFullCb = OnDiskFullCb;
        _SetOnDiskFull(m_VideoGrabber, m_OnDiskFullCb);
      }
      remove
      {
        _OnDiskFull -= value;
        if (_OnDiskFull == null)
          _SetOnDiskFull(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// This event is generated every time a drag and drop event takes place over the 
    /// component.
    /// </summary>
    public event OnDragDropEventHandler OnDragDrop
    {
      add
      {
        _OnDragDrop += value;
        if (m_OnDragDropCb == null)
          m_OnDragDropCb = OnDragDropCb;
        _SetOnDragDrop(m_VideoGrabber, m_OnDragDropCb);
      }
      remove
      {
        _OnDragDrop -= value;
        if (_OnDragDrop == null)
          _SetOnDragDrop(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// This event is generated every time a drag and drop move event takes place over 
    /// the component.
    /// </summary>
    public event OnDragOverEventHandler OnDragOver
    {
      add
      {
        _OnDragOver += value;
        if (m_OnDragOverCb == null)
          m_OnDragOverCb = OnDragOverCb;
        _SetOnDragOver(m_VideoGrabber, m_OnDragOverCb);
      }
      remove
      {
        _OnDragOver -= value;
        if (_OnDragOver == null)
          _SetOnDragOver(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when the current DV control command is complete.
    /// </summary>
    public event OnDVCommandCompletedEventHandler OnDVCommandCompleted
    {
      add
      {
        _OnDVCommandCompleted += value;
        if (m_OnDVCommandCompletedCb == null)
          m_OnDVCommandCompletedCb = OnDVCommandCompletedCb;
        _SetOnDVCommandCompleted(m_VideoGrabber, m_OnDVCommandCompletedCb);
      }
      remove
      {
        _OnDVCommandCompleted -= value;
        if (_OnDVCommandCompleted == null)
          _SetOnDVCommandCompleted(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when the video stream being recorded has a discontinuity. Contains
    /// information about the discontinuity start time and duration.
    /// </summary>
    public event OnDVDiscontinuityEventHandler OnDVDiscontinuity
    {
      add
      {
        _OnDVDiscontinuity += value;
        if (m_OnDVDiscontinuityCb == null)
          m_OnDVDiscontinuityCb = OnDVDiscontinuityCb;
        _SetOnDVDiscontinuity(m_VideoGrabber, m_OnDVDiscontinuityCb);
      }
      remove
      {
        _OnDVDiscontinuity -= value;
        if (_OnDVDiscontinuity == null)
          _SetOnDVDiscontinuity(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires for each window when window enumeration is performed. This event 
    /// contains information about the window: HWND, module name, window text 
    /// (title bar), class name and its window coordinates.
    /// </summary>
    public event OnEnumerateWindowsEventHandler OnEnumerateWindows
    {
      add
      {
        _OnEnumerateWindows += value;
        if (m_OnEnumerateWindowsCb == null)
          m_OnEnumerateWindowsCb = OnEnumerateWindowsCb;
        _SetOnEnumerateWindows(m_VideoGrabber, m_OnEnumerateWindowsCb);
      }
      remove
      {
        _OnEnumerateWindows -= value;
        if (_OnEnumerateWindows == null)
          _SetOnEnumerateWindows(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires each time a filter is chosen from one of the Filter Properties 
    /// dialog boxes or from Configure third-party filters when the user 
    /// clicks OK. Contains information about the name of the filter that was 
    /// selected, its reference number and the type of event that triggered the 
    /// notification.
    /// </summary>
    public event OnFilterSelectedEventHandler OnFilterSelected
    {
      add
      {
        _OnFilterSelected += value;
        if (m_OnFilterSelectedCb == null)
          m_OnFilterSelectedCb = OnFilterSelectedCb;
        _SetOnFilterSelected(m_VideoGrabber, m_OnFilterSelectedCb);
      }
      remove
      {
        _OnFilterSelected -= value;
        if (_OnFilterSelected == null)
          _SetOnFilterSelected(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    public event EventHandler OnFirstFrameReceived
    {
      add
      {
        _OnFirstFrameReceived += value;
        if (m_OnFirstFrameReceivedCb == null)
          m_OnFirstFrameReceivedCb = OnFirstFrameReceivedCb;
        _SetOnFirstFrameReceived(m_VideoGrabber, m_OnFirstFrameReceivedCb);
      }
      remove
      {
        _OnFirstFrameReceived -= value;
        if (_OnFirstFrameReceived == null)
          _SetOnFirstFrameReceived(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when a frame snapshot has been taken. The frame bitmap is 
    /// contained in the value returned by the hBitmap parameter as a handle
    /// to a GDI device-dependent bitmap.
    /// </summary>
    public event OnFrameBitmapEventHandler OnFrameBitmap
    {
      add
      {
        _OnFrameBitmap += value;
        if (m_OnFrameBitmapCb == null)
          m_OnFrameBitmapCb = OnFrameBitmapCb;
        _SetOnFrameBitmap(m_VideoGrabber, m_OnFrameBitmapCb);
      }
      remove
      {
        _OnFrameBitmap -= value;
        if (_OnFrameBitmap == null)
          _SetOnFrameBitmap(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when a frame capture operation has been completed.
    /// </summary>
    public event OnFrameCaptureCompletedEventHandler OnFrameCaptureCompleted
    {
      add
      {
        _OnFrameCaptureCompleted += value;
        if (m_OnFrameCaptureCompletedCb == null)
          m_OnFrameCaptureCompletedCb = OnFrameCaptureCompletedCb;
        _SetOnFrameCaptureCompleted(m_VideoGrabber, m_OnFrameCaptureCompletedCb);
      }
      remove
      {
        _OnFrameCaptureCompleted -= value;
        if (_OnFrameCaptureCompleted == null)
          _SetOnFrameCaptureCompleted(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    public event OnFrameOverlayUsingDCEventHandler OnFrameOverlayUsingDC
    {
      add
      {
        _OnFrameOverlayUsingDC += value;
        if (m_OnFrameOverlayUsingDCCb == null)
          m_OnFrameOverlayUsingDCCb = OnFrameOverlayUsingDCCb;
        _SetOnFrameOverlayUsingDC(m_VideoGrabber, m_OnFrameOverlayUsingDCCb);
      }
      remove
      {
        _OnFrameOverlayUsingDC -= value;
        if (_OnFrameOverlayUsingDC == null)
          _SetOnFrameOverlayUsingDC(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    public event OnFrameOverlayUsingDIBEventHandler OnFrameOverlayUsingDIB
    {
      add
      {
        _OnFrameOverlayUsingDIB += value;
        if (m_OnFrameOverlayUsingDIBCb == null)
          m_OnFrameOverlayUsingDIBCb = OnFrameOverlayUsingDIBCb;
        _SetOnFrameOverlayUsingDIB(m_VideoGrabber, m_OnFrameOverlayUsingDIBCb);
      }
      remove
      {
        _OnFrameOverlayUsingDIB -= value;
        if (_OnFrameOverlayUsingDIB == null)
          _SetOnFrameOverlayUsingDIB(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires each time a frame has been captured as part of a capture subsystem.
    /// </summary>
    public event OnFrameProgressEventHandler OnFrameProgress
    {
      add
      {
        _OnFrameProgress += value;
        if (m_OnFrameProgressCb == null)
          m_OnFrameProgressCb = OnFrameProgressCb;
        _SetOnFrameProgress(m_VideoGrabber, m_OnFrameProgressCb);
      }
      remove
      {
        _OnFrameProgress -= value;
        if (_OnFrameProgress == null)
          _SetOnFrameProgress(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires each time a frame has been captured to disk as part of a capture 
    /// subsystem.
    /// </summary>
    public event OnFrameProgress2EventHandler OnFrameProgress2
    {
      add
      {
        _OnFrameProgress2 += value;
        if (m_OnFrameProgress2Cb == null)
          m_OnFrameProgress2Cb = OnFrameProgress2Cb;
        _SetOnFrameProgress2(m_VideoGrabber, m_OnFrameProgress2Cb);
      }
      remove
      {
        _OnFrameProgress2 -= value;
        if (_OnFrameProgress2 == null)
          _SetOnFrameProgress2(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Generated once after the preview or capture graph has been built.
    /// </summary>
    public event EventHandler OnGraphBuilt
    {
      add
      {
        _OnGraphBuilt += value;
        if (m_OnGraphBuiltCb == null)
          m_OnGraphBuiltCb = OnGraphBuiltCb;
        _SetOnGraphBuilt(m_VideoGrabber, m_OnGraphBuiltCb);
      }
      remove
      {
        _OnGraphBuilt -= value;
        if (_OnGraphBuilt == null)
          _SetOnGraphBuilt(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when the control becomes inactive (not busy executing a command).
    /// </summary>
    public event EventHandler OnInactive
    {
      add
      {
        _OnInactive += value;
        if (m_OnInactiveCb == null)
          m_OnInactiveCb = OnInactiveCb;
        _SetOnInactive(m_VideoGrabber, m_OnInactiveCb);
      }
      remove
      {
        _OnInactive -= value;
        if (_OnInactive == null)
          _SetOnInactive(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when the user presses a key while the control has the focus.
    /// </summary>
    public event OnKeyPressEventHandler OnKeyPress
    {
      add
      {
        _OnKeyPress += value;
        if (m_OnKeyPressCb == null)
          m_OnKeyPressCb = OnKeyPressCb;
        _SetOnKeyPress(m_VideoGrabber, m_OnKeyPressCb);
      }
      remove
      {
        _OnKeyPress -= value;
        if (_OnKeyPress == null)
          _SetOnKeyPress(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires at the end of an operation by the control if the control is 
    /// placed in synchronous mode. An event signals that both the
    /// PlayState property is zero and the internal thread used by the 
    /// control has terminated.
    /// </summary>
    public event EventHandler OnLastCommandCompleted
    {
      add
      {
        _OnLastCommandCompleted += value;
        if (m_OnLastCommandCompletedCb == null)
          m_OnLastCommandCompletedCb = OnLastCommandCompletedCb;
        _SetOnLastCommandCompleted(m_VideoGrabber, m_OnLastCommandCompletedCb);
      }
      remove
      {
        _OnLastCommandCompleted -= value;
        if (_OnLastCommandCompleted == null)
          _SetOnLastCommandCompleted(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when the variable logging is true and a filter event of interest 
    /// occurs.
    /// </summary>
    public event OnLogEventHandler OnLog
    {
      add
      {
        _OnLog += value;
        if (m_OnLogCb == null)
          m_OnLogCb = OnLogCb;
        _SetOnLog(m_VideoGrabber, m_OnLogCb);
      }
      remove
      {
        _OnLog -= value;
        if (_OnLog == null)
          _SetOnLog(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when motion has been detected in the video.
    /// </summary>
    public event OnMotionDetectedEventHandler OnMotionDetected
    {
        add
        {
            _OnMotionDetected += value;
            if (m_OnMotionDetectedCb == null)
                m_OnMotionDetectedCb = OnMotionDetectedCb;
            _SetOnMotionDetected(m_VideoGrabber, m_OnMotionDetectedCb);
        }
        remove
        {
            _OnMotionDetected -= value;
            if (_OnMotionDetected == null)
              _SetOnMotionDetected(m_VideoGrabber, null);
        }
    }

    /// <summary>
    /// Fires when no motion has been detected in the video.
    /// </summary>
    public event OnMotionNotDetectedEventHandler OnMotionNotDetected
    {
      add
      {
        _OnMotionNotDetected += value;
        if (m_OnMotionNotDetectedCb == null)
          m_OnMotionNotDetectedCb = OnMotionNotDetectedCb;
        _SetOnMotionNotDetected(m_VideoGrabber, m_OnMotionNotDetectedCb);
      }
      remove
      {
        _OnMotionNotDetected -= value;
        if (_OnMotionNotDetected == null)
          _SetOnMotionNotDetected(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when the component is clicked.
    /// </summary>
    public event OnMouseDownEventHandler OnMouseDown
    {
      add
      {
        _OnMouseDown += value;
        if (m_OnMouseDownCb == null)
          m_OnMouseDownCb = OnMouseDownCb;
        _SetOnMouseDown(m_VideoGrabber, m_OnMouseDownCb);
      }
      remove
      {
        _OnMouseDown -= value;
        if (_OnMouseDown == null)
          _SetOnMouseDown(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when the mouse cursor enters the control’s client rectangle.
    /// </summary>
    public event OnMouseEnterEventHandler OnMouseEnter
    {
      add
      {
        _OnMouseEnter += value;
        if (m_OnMouseEnterCb == null)
          m_OnMouseEnterCb = OnMouseEnterCb;
        _SetOnMouseEnter(m_VideoGrabber, m_OnMouseEnterCb);
      }
      remove
      {
        _OnMouseEnter -= value;
        if (_OnMouseEnter == null)
          _SetOnMouseEnter(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when the mouse cursor leaves the control’s client rectangle.
    /// </summary>
    public event OnMouseLeaveEventHandler OnMouseLeave
    {
      add
      {
        _OnMouseLeave += value;
        if (m_OnMouseLeaveCb == null)
          m_OnMouseLeaveCb = OnMouseLeaveCb;
        _SetOnMouseLeave(m_VideoGrabber, m_OnMouseLeaveCb);
      }
      remove
      {
        _OnMouseLeave -= value;
        if (_OnMouseLeave == null)
          _SetOnMouseLeave(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when the mouse cursor moves within the control client rectangle.
    /// </summary>
    public event OnMouseMoveEventHandler OnMouseMove
    {
      add
      {
        _OnMouseMove += value;
        if (m_OnMouseMoveCb == null)
          m_OnMouseMoveCb = OnMouseMoveCb;
        _SetOnMouseMove(m_VideoGrabber, m_OnMouseMoveCb);
      }
      remove
      {
        _OnMouseMove -= value;
        if (_OnMouseMove == null)
          _SetOnMouseMove(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when a mouse button is released over the control.
    /// </summary>
    public event OnMouseUpEventHandler OnMouseUp
    {
      add
      {
        _OnMouseUp += value;
        if (m_OnMouseUpCb == null)
          m_OnMouseUpCb = OnMouseUpCb;
        _SetOnMouseUp(m_VideoGrabber, m_OnMouseUpCb);
      }
      remove
      {
        _OnMouseUp -= value;
        if (_OnMouseUp == null)
          _SetOnMouseUp(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when the mouse wheel is moved. 
    /// </summary>
    public event OnMouseWheelEventHandler OnMouseWheel
    {
      add
      {
        _OnMouseWheel += value;
        if (m_OnMouseWheelCb == null)
          m_OnMouseWheelCb = OnMouseWheelCb;
        _SetOnMouseWheel(m_VideoGrabber, m_OnMouseWheelCb);
      }
      remove
      {
        _OnMouseWheel -= value;
        if (_OnMouseWheel == null)
          _SetOnMouseWheel(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when no video devices were detected in the system during initialization.
    /// </summary>
    public event EventHandler OnNoVideoDevices
    {
      add
      {
        _OnNoVideoDevices += value;
        if (m_OnNoVideoDevicesCb == null)
          m_OnNoVideoDevicesCb = OnNoVideoDevicesCb;
        _SetOnNoVideoDevices( m_VideoGrabber, m_OnNoVideoDevicesCb );
      }
      remove
      {
        _OnNoVideoDevices -= value;
        if (_OnNoVideoDevices == null)
          _SetOnNoVideoDevices( m_VideoGrabber, null );
      }
    }

    /// <summary>
    /// Fires while the player component is buffering data.
    /// </summary>
    public event OnPlayerBufferingDataEventHandler OnPlayerBufferingData
    {
      add
      {
        _OnPlayerBufferingData += value;
        if (m_OnPlayerBufferingDataCb == null)
          m_OnPlayerBufferingDataCb = OnPlayerBufferingDataCb;
        _SetOnPlayerBufferingData(m_VideoGrabber, m_OnPlayerBufferingDataCb);
      }
      remove
      {
        _OnPlayerBufferingData -= value;
        if (_OnPlayerBufferingData == null)
          _SetOnPlayerBufferingData(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when a playlist has ended.
    /// </summary>
    public event EventHandler OnPlayerEndOfPlaylist
    {
      add
      {
        _OnPlayerEndOfPlaylist += value;
        if (m_OnPlayerEndOfPlaylistCb == null)
          m_OnPlayerEndOfPlaylistCb = OnPlayerEndOfPlaylistCb;
        _SetOnPlayerEndOfPlaylist(m_VideoGrabber, m_OnPlayerEndOfPlaylistCb);
      }
      remove
      {
        _OnPlayerEndOfPlaylist -= value;
        if (_OnPlayerEndOfPlaylist == null)
          _SetOnPlayerEndOfPlaylist(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when a media stream has ended.
    /// </summary>
    public event EventHandler OnPlayerEndOfStream
    {
      add
      {
        _OnPlayerEndOfStream += value;
        if (m_OnPlayerEndOfStreamCb == null)
          m_OnPlayerEndOfStreamCb = OnPlayerEndOfStreamCb;
        _SetOnPlayerEndOfStream(m_VideoGrabber, m_OnPlayerEndOfStreamCb);
      }
      remove
      {
        _OnPlayerEndOfStream -= value;
        if (_OnPlayerEndOfStream == null)
          _SetOnPlayerEndOfStream(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires once the player component is ready to begin streaming.
    /// </summary>
    public event EventHandler OnPlayerOpened
    {
      add
      {
        _OnPlayerOpened += value;
        if (m_OnPlayerOpenedCb == null)
          m_OnPlayerOpenedCb = OnPlayerOpenedCb;
        _SetOnPlayerOpened(m_VideoGrabber, m_OnPlayerOpenedCb);
      }
      remove
      {
        _OnPlayerOpened -= value;
        if (_OnPlayerOpened == null)
          _SetOnPlayerOpened(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when the player changes its state.
    /// </summary>
    public event OnPlayerStateChangedEventHandler OnPlayerStateChanged
    {
      add
      {
        _OnPlayerStateChanged += value;
        if (m_OnPlayerStateChangedCb == null)
          m_OnPlayerStateChangedCb = OnPlayerStateChangedCb;
        _SetOnPlayerStateChanged(m_VideoGrabber, m_OnPlayerStateChangedCb);
      }
      remove
      {
        _OnPlayerStateChanged -= value;
        if (_OnPlayerStateChanged == null)
          _SetOnPlayerStateChanged(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when the player needs to update the position of its trackbar.
    /// </summary>
    public event OnPlayerUpdateTrackbarPositionEventHandler OnPlayerUpdateTrackbarPosition
    {
      add
      {
        _OnPlayerUpdateTrackbarPosition += value;
        if (m_OnPlayerUpdateTrackbarPositionCb == null)
          m_OnPlayerUpdateTrackbarPositionCb = OnPlayerUpdateTrackbarPositionCb;
        _SetOnPlayerUpdateTrackbarPosition(m_VideoGrabber, m_OnPlayerUpdateTrackbarPositionCb);
      }
      remove
      {
        _OnPlayerUpdateTrackbarPosition -= value;
        if (_OnPlayerUpdateTrackbarPosition == null)
          _SetOnPlayerUpdateTrackbarPosition(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires once the preview window has been successfully initialized.
    /// </summary>
    public event EventHandler OnPreviewStarted
    {
      add
      {
        _OnPreviewStarted += value;
        if (m_OnPreviewStartedCb == null)
          m_OnPreviewStartedCb = OnPreviewStartedCb;
        _SetOnPreviewStarted(m_VideoGrabber, m_OnPreviewStartedCb);
      }
      remove
      {
        _OnPreviewStarted -= value;
        if (_OnPreviewStarted == null)
          _SetOnPreviewStarted(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires after an audio capture event has occurred.
    /// </summary>
    public event OnRawAudioSampleEventHandler OnRawAudioSample
    {
      add
      {
        _OnRawAudioSample += value;
        if (m_OnRawAudioSampleCb == null)
          m_OnRawAudioSampleCb = OnRawAudioSampleCb;
        _SetOnRawAudioSample(m_VideoGrabber, m_OnRawAudioSampleCb);
      }
      remove
      {
        _OnRawAudioSample -= value;
        if (_OnRawAudioSample == null)
          _SetOnRawAudioSample(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires after a frame grab event has occurred.
    /// </summary>
    public event OnRawVideoSampleEventHandler OnRawVideoSample
    {
      add
      {
        _OnRawVideoSample += value;
        if (m_OnRawVideoSampleCb == null)
          m_OnRawVideoSampleCb = OnRawVideoSampleCb;
        _SetOnRawVideoSample(m_VideoGrabber, m_OnRawVideoSampleCb);
      }
      remove
      {
        _OnRawVideoSample -= value;
        if (_OnRawVideoSample == null)
          _SetOnRawVideoSample(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires after a recording operation has terminated.
    /// </summary>
    public event OnRecordingCompletedEventHandler OnRecordingCompleted
    {
      add
      {
        _OnRecordingCompleted += value;
        if (m_OnRecordingCompletedCb == null)
          m_OnRecordingCompletedCb = OnRecordingCompletedCb;
        _SetOnRecordingCompleted(m_VideoGrabber, m_OnRecordingCompletedCb);
      }
      remove
      {
        _OnRecordingCompleted -= value;
        if (_OnRecordingCompleted == null)
          _SetOnRecordingCompleted(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires after a recording or capture operation has been paused.
    /// </summary>
    public event EventHandler OnRecordingPaused
    {
      add
      {
        _OnRecordingPaused += value;
        if (m_OnRecordingPausedCb == null)
          m_OnRecordingPausedCb = OnRecordingPausedCb;
        _SetOnRecordingPaused(m_VideoGrabber, m_OnRecordingPausedCb);
      }
      remove
      {
        _OnRecordingPaused -= value;
        if (_OnRecordingPaused == null)
          _SetOnRecordingPaused(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when a recording operation is ready to start.
    /// </summary>
    public event EventHandler OnRecordingReadyToStart
    {
      add
      {
        _OnRecordingReadyToStart += value;
        if (m_OnRecordingReadyToStartCb == null)
          m_OnRecordingReadyToStartCb = OnRecordingReadyToStartCb;
        _SetOnRecordingReadyToStart(m_VideoGrabber, m_OnRecordingReadyToStartCb);
      }
      remove
      {
        _OnRecordingReadyToStart -= value;
        if (_OnRecordingReadyToStart == null)
          _SetOnRecordingReadyToStart(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires after a recording or capture operation has been started.
    /// </summary>
    public event OnRecordingStartedEventHandler OnRecordingStarted
    {
      add
      {
        _OnRecordingStarted += value;
        if (m_OnRecordingStartedCb == null)
          m_OnRecordingStartedCb = OnRecordingStartedCb;
        _SetOnRecordingStarted(m_VideoGrabber, m_OnRecordingStartedCb);
      }
      remove
      {
        _OnRecordingStarted -= value;
        if (_OnRecordingStarted == null)
          _SetOnRecordingStarted(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires after a post-encoding operation has terminated.
    /// </summary>
    public event OnReencodingCompletedEventHandler OnReencodingCompleted
    {
      add
      {
        _OnReencodingCompleted += value;
        if (m_OnReencodingCompletedCb == null)
          m_OnReencodingCompletedCb = OnReencodingCompletedCb;
        _SetOnReencodingCompleted(m_VideoGrabber, m_OnReencodingCompletedCb);
      }
      remove
      {
        _OnReencodingCompleted -= value;
        if (_OnReencodingCompleted == null)
          _SetOnReencodingCompleted(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires repeatedly during a post-encoding operation.
    /// </summary>
    public event OnReencodingProgressEventHandler OnReencodingProgress
    {
      add
      {
        _OnReencodingProgress += value;
        if (m_OnReencodingProgressCb == null)
          m_OnReencodingProgressCb = OnReencodingProgressCb;
        _SetOnReencodingProgress(m_VideoGrabber, m_OnReencodingProgressCb);
      }
      remove
      {
        _OnReencodingProgress -= value;
        if (_OnReencodingProgress == null)
          _SetOnReencodingProgress(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires after a post-encoding operation has been started.
    /// </summary>
    public event OnReencodingStartedEventHandler OnReencodingStarted
    {
      add
      {
        _OnReencodingStarted += value;
        if (m_OnReencodingStartedCb == null)
          m_OnReencodingStartedCb = OnReencodingStartedCb;
        _SetOnReencodingStarted(m_VideoGrabber, m_OnReencodingStartedCb);
      }
      remove
      {
        _OnReencodingStarted -= value;
        if (_OnReencodingStarted == null)
          _SetOnReencodingStarted(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when a graph needs to be rebuilt.
    /// </summary>
    public event EventHandler OnReinitializing
    {
      add
      {
        _OnReinitializing += value;
        if (m_OnReinitializingCb == null)
          m_OnReinitializingCb = OnReinitializingCb;
        _SetOnReinitializing(m_VideoGrabber, m_OnReinitializingCb);
      }
      remove
      {
        _OnReinitializing -= value;
        if (_OnReinitializing == null)
          _SetOnReinitializing(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when the size of the video display has changed.
    /// </summary>
    public event OnResizeVideoEventHandler OnResizeVideo
    {
      add
      {
        _OnResizeVideo += value;
        if (m_OnResizeVideoCb == null)
          m_OnResizeVideoCb = OnResizeVideoCb;
        _SetOnResizeVideo(m_VideoGrabber, m_OnResizeVideoCb);
      }
      remove
      {
        _OnResizeVideo -= value;
        if (_OnResizeVideo == null)
          _SetOnResizeVideo(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when a text overlay scrolling task has been completed.
    /// </summary>
    public event OnTextOverlayScrollingCompletedEventHandler OnTextOverlayScrollingCompleted
    {
      add
      {
        _OnTextOverlayScrollingCompleted += value;
        if (m_OnTextOverlayScrollingCompletedCb == null)
          m_OnTextOverlayScrollingCompletedCb = OnTextOverlayScrollingCompletedCb;
        _SetOnTextOverlayScrollingCompleted(m_VideoGrabber, m_OnTextOverlayScrollingCompletedCb);
      }
      remove
      {
        _OnTextOverlayScrollingCompleted -= value;
        if (_OnTextOverlayScrollingCompleted == null)
          _SetOnTextOverlayScrollingCompleted(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when an external filter is connected.
    /// </summary>
    public event OnThirdPartyFilterConnectedEventHandler OnThirdPartyFilterConnected
    {
      add
      {
        _OnThirdPartyFilterConnected += value;
        if (m_OnThirdPartyFilterConnectedCb == null)
          m_OnThirdPartyFilterConnectedCb = OnThirdPartyFilterConnectedCb;
        _SetOnThirdPartyFilterConnected(m_VideoGrabber, m_OnThirdPartyFilterConnectedCb);
      }
      remove
      {
        _OnThirdPartyFilterConnected -= value;
        if (_OnThirdPartyFilterConnected == null)
          _SetOnThirdPartyFilterConnected(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Internal use only.
    /// </summary>
    public event OnThreadSyncEventHandler OnThreadSync
    {
      add
      {
        _OnThreadSync += value;
        if (m_OnThreadSyncCb == null)
          m_OnThreadSyncCb = OnThreadSyncCb;
        _SetOnThreadSync(m_VideoGrabber, m_OnThreadSyncCb);
      }
      remove
      {
        _OnThreadSync -= value;
        if (_OnThreadSync == null)
          _SetOnThreadSync(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when a TV channel scan has been completed.
    /// </summary>
    public event EventHandler OnTVChannelScanCompleted
    {
      add
      {
        _OnTVChannelScanCompleted += value;
        if (m_OnTVChannelScanCompletedCb == null)
          m_OnTVChannelScanCompletedCb = OnTVChannelScanCompletedCb;
        _SetOnTVChannelScanCompleted(m_VideoGrabber, m_OnTVChannelScanCompletedCb);
      }
      remove
      {
        _OnTVChannelScanCompleted -= value;
        if (_OnTVChannelScanCompleted == null)
          _SetOnTVChannelScanCompleted(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires when a TV channel scan has been started.
    /// </summary>
    public event OnTVChannelScanStartedEventHandler OnTVChannelScanStarted
    {
      add
      {
        _OnTVChannelScanStarted += value;
        if (m_OnTVChannelScanStartedCb == null)
          m_OnTVChannelScanStartedCb = OnTVChannelScanStartedCb;
        _SetOnTVChannelScanStarted(m_VideoGrabber, m_OnTVChannelScanStartedCb);
      }
      remove
      {
        _OnTVChannelScanStarted -= value;
        if (_OnTVChannelScanStarted == null)
          _SetOnTVChannelScanStarted(m_VideoGrabber, null);
      }
    }

    /// <summary>
    /// Fires once a new TV channel has been selected and initialization of
    /// the TV tuner completed.
    /// </summary>
    public event OnTVChannelSelectedEventHandler OnTVChannelSelected
    {
      add
      {
        _OnTVChannelSelected += value;
        if (m_OnTVChannelSelectedCb == null)
          m_OnTVChannelSelectedCb = OnTVChannelSelectedCb;
        _SetOnTVChannelSelected(m_VideoGrabber, m_OnTVChannelSelectedCb);
      }
      remove
      {
        _OnTVChannelSelected -= value;
        if (_OnTVChannelSelected == null)
          _SetOnTVChannelSelected(m_VideoGrabber, null);
      }
    }
  }
}
