using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace VidGrab {
//	 code for VideoGrabberDotNet integration 
	
	public partial class VideoGrabber: System.Windows.Forms.UserControl, IDisposable {
        /// <summary>
        /// Private event with hand-written accessors that update the backing delegate without a
        /// lock. Unlike the public events below, it only changes the managed handler list and
        /// registers nothing with the engine.
        /// </summary>
        private event OnVideoFromBitmapsNextFrameNeededEventHandler OnVideoFromBitmapsNextFrameNeeded_ {
           		  add {
            	  OnVideoFromBitmapsNextFrameNeededEventHandler initial;
            	  OnVideoFromBitmapsNextFrameNeededEventHandler newValue;
					  // Takes a snapshot, builds a new combined delegate from it, and swaps it in
					  // only if the field still holds that same snapshot. The object casts make
					  // the check a reference comparison rather than delegate equality. If another
					  // thread changed the field in between, the pass repeats, so concurrent adds
					  // are not lost.
					  do {
						initial = m_OnVideoFromBitmapsNextFrameNeeded;
						// Delegate.Combine returns a new instance and leaves the snapshot
						// untouched. With a null snapshot it yields the added handler itself.
						// Adding the same handler twice puts it in the invocation list twice.
						newValue = (OnVideoFromBitmapsNextFrameNeededEventHandler)Delegate.Combine(initial, value);
					   } while ((object)initial != (object)Interlocked.CompareExchange(ref m_OnVideoFromBitmapsNextFrameNeeded, newValue, initial));
            	}
            	remove {
				OnVideoFromBitmapsNextFrameNeededEventHandler initial;
				OnVideoFromBitmapsNextFrameNeededEventHandler newValue;
					// Same retry rule as the add accessor, so concurrent removes and adds do not
					// overwrite each other.
					do {
						initial = m_OnVideoFromBitmapsNextFrameNeeded;
						// Delegate.Remove drops only the last occurrence of the handler. A handler
						// that is not in the list leaves the delegate unchanged, and removing the
						// only remaining one yields null.
						newValue = (OnVideoFromBitmapsNextFrameNeededEventHandler)Delegate.Remove(initial, value);
					} while ((object)initial != (object)Interlocked.CompareExchange(ref m_OnVideoFromBitmapsNextFrameNeeded, newValue, initial));
            	}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnAudioDeviceSelected">VideoGrabber.OnAudioDeviceSelected</a> </b></h4>// Called when default audio device is set<p>
		/// <b>Event Description</b><br/>
		/// Called when default audio device is set
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event System.EventHandler OnAudioDeviceSelected {
           		  // Every public event below follows this same add/remove shape. The handler goes
           		  // into the managed list before the engine is told to call back, so the list is
           		  // already filled when the callback is registered.
           		  add {
					OnAudioDeviceSelected_ += value;
					// The callback delegate is created only on the first add and then held in a
					// field for the life of the control. Every later registration passes this same
					// instance, and it stays referenced for as long as the engine may call it.
					// Replacing the field with a fresh delegate on each add would let an earlier
					// instance become collectable while still registered.
					if( m_OnAudioDeviceSelectedCb == null ) {
						m_OnAudioDeviceSelectedCb = new TOnAudioDeviceSelectedCb(OnAudioDeviceSelectedCb);
					}
					// Registration runs on every add, not just the first, so a second subscriber
					// re-registers the same callback instance.
					_SetOnAudioDeviceSelected(m_VideoGrabber, m_OnAudioDeviceSelectedCb);
				}
				// Removal takes the handler out of the managed list and unregisters the callback
				// from the engine only when no handler is left, so the handlers still attached keep
				// their notifications. Removing a handler that was never added changes nothing.
				remove {
					OnAudioDeviceSelected_ -= value;
					// After the last handler is gone the managed list is null, but the cached
					// callback delegate is kept and reused by the next add.
					if( OnAudioDeviceSelected_ == null )
						_SetOnAudioDeviceSelected(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnAudioPeak">VideoGrabber.OnAudioPeak</a> </b></h4>// Provides level of audio with indices and various useful information.<p>
		/// <b>Event Description</b><br/>
		/// Provides level of audio with indices and various useful information.
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnAudioPeakEventHandler OnAudioPeak {
           		  add {
					OnAudioPeak_ += value;
					if( m_OnAudioPeakCb == null ) {
						m_OnAudioPeakCb = new TOnAudioPeakCb(OnAudioPeakCb);
					}
					_SetOnAudioPeak(m_VideoGrabber, m_OnAudioPeakCb);
				}
				remove {
					OnAudioPeak_ -= value;
					if( OnAudioPeak_ == null )
						_SetOnAudioPeak(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnAuthenticationNeeded">VideoGrabber.OnAuthenticationNeeded</a> </b></h4>// Happens when authentication is needed<p>
		/// <b>Event Description</b><br/>
		/// Happens when authentication is needed
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnAuthenticationNeededEventHandler OnAuthenticationNeeded {
           		  add {
					OnAuthenticationNeeded_ += value;
					if( m_OnAuthenticationNeededCb == null ) {
						m_OnAuthenticationNeededCb = new TOnAuthenticationNeededCb(OnAuthenticationNeededCb);
					}
					_SetOnAuthenticationNeeded(m_VideoGrabber, m_OnAuthenticationNeededCb);
				}
				remove {
					OnAuthenticationNeeded_ -= value;
					if( OnAuthenticationNeeded_ == null )
						_SetOnAuthenticationNeeded(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnAVIDurationUpdated">VideoGrabber.OnAVIDurationUpdated</a> </b></h4>// Here we get notification when AVI capture duration in free play gets updated. Sometimes duration of video doesn't change if the duration is so low that's changes are not significant. This event always fires when the duration change is significant.<p>
		/// <b>Event Description</b><br/>
		/// Here we get notification when AVI capture duration in free play gets updated. 
		/// Sometimes duration of video doesn't change if the duration is so low that's changes are not significant. 
		/// This event always fires when the duration change is significant.
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnAVIDurationUpdatedEventHandler OnAVIDurationUpdated {
           		  add {
					OnAVIDurationUpdated_ += value;
					if( m_OnAVIDurationUpdatedCb == null ) {
						m_OnAVIDurationUpdatedCb = new TOnAVIDurationUpdatedCb(OnAVIDurationUpdatedCb);
					}
					_SetOnAVIDurationUpdated(m_VideoGrabber, m_OnAVIDurationUpdatedCb);
				}
				remove {
					OnAVIDurationUpdated_ -= value;
					if( OnAVIDurationUpdated_ == null )
						_SetOnAVIDurationUpdated(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnBacktimedFramesCountReached">VideoGrabber.OnBacktimedFramesCountReached</a> </b></h4>// Here we get notification when count of frames in backtiming time bounds is reached<p>
		/// <b>Event Description</b><br/>
		/// Here we get notification when count of frames in backtiming time bounds is reached
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event System.EventHandler OnBacktimedFramesCountReached {
           		  add {
					OnBacktimedFramesCountReached_ += value;
					if( m_OnBacktimedFramesCountReachedCb == null ) {
						m_OnBacktimedFramesCountReachedCb = new TOnBacktimedFramesCountReachedCb(OnBacktimedFramesCountReachedCb);
					}
					_SetOnBacktimedFramesCountReached(m_VideoGrabber, m_OnBacktimedFramesCountReachedCb);
				}
				remove {
					OnBacktimedFramesCountReached_ -= value;
					if( OnBacktimedFramesCountReached_ == null )
						_SetOnBacktimedFramesCountReached(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnBitmapsLoadingProgress">VideoGrabber.OnBitmapsLoadingProgress</a> </b></h4>// Pass progress for unganged bitmaps loading<p>
		/// <b>Event Description</b><br/>
		/// Pass progress for unganged bitmaps loading
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnBitmapsLoadingProgressEventHandler OnBitmapsLoadingProgress {
           		  add {
					OnBitmapsLoadingProgress_ += value;
					if( m_OnBitmapsLoadingProgressCb == null ) {
						m_OnBitmapsLoadingProgressCb = new TOnBitmapsLoadingProgressCb(OnBitmapsLoadingProgressCb);
					}
					_SetOnBitmapsLoadingProgress(m_VideoGrabber, m_OnBitmapsLoadingProgressCb);
				}
				remove {
					OnBitmapsLoadingProgress_ -= value;
					if( OnBitmapsLoadingProgress_ == null )
						_SetOnBitmapsLoadingProgress(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnClick">VideoGrabber.OnClick</a> </b></h4>// Happens mouse clicking over the component<p>
		/// <b>Event Description</b><br/>
		/// Happens mouse clicking over the component
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event System.EventHandler OnClick {
           		  add {
					OnClick_ += value;
					if( m_OnClickCb == null ) {
						m_OnClickCb = new TOnClickCb(OnClickCb);
					}
					_SetOnClick(m_VideoGrabber, m_OnClickCb);
				}
				remove {
					OnClick_ -= value;
					if( OnClick_ == null )
						_SetOnClick(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnClientConnection">VideoGrabber.OnClientConnection</a> </b></h4>// Client connected notification within streaming hosting<p>
		/// <b>Event Description</b><br/>
		/// Client connected notification within streaming hosting
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnClientConnectionEventHandler OnClientConnection {
           		  add {
					OnClientConnection_ += value;
					if( m_OnClientConnectionCb == null ) {
						m_OnClientConnectionCb = new TOnClientConnectionCb(OnClientConnectionCb);
					}
					_SetOnClientConnection(m_VideoGrabber, m_OnClientConnectionCb);
				}
				remove {
					OnClientConnection_ -= value;
					if( OnClientConnection_ == null )
						_SetOnClientConnection(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnColorKeyChange">VideoGrabber.OnColorKeyChange</a> </b></h4>// Color key changed<p>
		/// <b>Event Description</b><br/>
		/// Color key changed
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnColorKeyChangeEventHandler OnColorKeyChange {
           		  add {
					OnColorKeyChange_ += value;
					if( m_OnColorKeyChangeCb == null ) {
						m_OnColorKeyChangeCb = new TOnColorKeyChangeCb(OnColorKeyChangeCb);
					}
					_SetOnColorKeyChange(m_VideoGrabber, m_OnColorKeyChangeCb);
				}
				remove {
					OnColorKeyChange_ -= value;
					if( OnColorKeyChange_ == null )
						_SetOnColorKeyChange(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnCopyPreallocDataCompleted">VideoGrabber.OnCopyPreallocDataCompleted</a> </b></h4>// Called when preallocated AVI contents copying completes when using EnableAutoCopyPreallocatedVideoDataOnStop property<p>
		/// <b>Event Description</b><br/>
		/// Called when preallocated AVI contents copying completes when using EnableAutoCopyPreallocatedVideoDataOnStop property
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnCopyPreallocDataCompletedEventHandler OnCopyPreallocDataCompleted {
           		  add {
					OnCopyPreallocDataCompleted_ += value;
					if( m_OnCopyPreallocDataCompletedCb == null ) {
						m_OnCopyPreallocDataCompletedCb = new TOnCopyPreallocDataCompletedCb(OnCopyPreallocDataCompletedCb);
					}
					_SetOnCopyPreallocDataCompleted(m_VideoGrabber, m_OnCopyPreallocDataCompletedCb);
				}
				remove {
					OnCopyPreallocDataCompleted_ -= value;
					if( OnCopyPreallocDataCompleted_ == null )
						_SetOnCopyPreallocDataCompleted(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnCopyPreallocDataProgress">VideoGrabber.OnCopyPreallocDataProgress</a> </b></h4>// Pass progress percent of preallocated AVI contents copying when using EnableAutoCopyPreallocatedVideoDataOnStop property.<p>
		/// <b>Event Description</b><br/>
		/// Pass progress percent of preallocated AVI contents copying when using EnableAutoCopyPreallocatedVideoDataOnStop property.
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnCopyPreallocDataProgressEventHandler OnCopyPreallocDataProgress {
           		  add {
					OnCopyPreallocDataProgress_ += value;
					if( m_OnCopyPreallocDataProgressCb == null ) {
						m_OnCopyPreallocDataProgressCb = new TOnCopyPreallocDataProgressCb(OnCopyPreallocDataProgressCb);
					}
					_SetOnCopyPreallocDataProgress(m_VideoGrabber, m_OnCopyPreallocDataProgressCb);
				}
				remove {
					OnCopyPreallocDataProgress_ -= value;
					if( OnCopyPreallocDataProgress_ == null )
						_SetOnCopyPreallocDataProgress(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnCopyPreallocDataStarted">VideoGrabber.OnCopyPreallocDataStarted</a> </b></h4>// Here we get notification that we can display "Please, wait. Copying...'. This method is called only whe preallocated AVI is used and we need to copy its contents onto the start of the file.<p>
		/// <b>Event Description</b><br/>
		/// Here we get notification that we can display "Please, wait. Copying...'. This method is called only whe preallocated AVI is used and we need to copy its contents onto the start of the file.
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnCopyPreallocDataStartedEventHandler OnCopyPreallocDataStarted {
           		  add {
					OnCopyPreallocDataStarted_ += value;
					if( m_OnCopyPreallocDataStartedCb == null ) {
						m_OnCopyPreallocDataStartedCb = new TOnCopyPreallocDataStartedCb(OnCopyPreallocDataStartedCb);
					}
					_SetOnCopyPreallocDataStarted(m_VideoGrabber, m_OnCopyPreallocDataStartedCb);
				}
				remove {
					OnCopyPreallocDataStarted_ -= value;
					if( OnCopyPreallocDataStarted_ == null )
						_SetOnCopyPreallocDataStarted(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnCreatePreallocFileCompleted">VideoGrabber.OnCreatePreallocFileCompleted</a> </b></h4>// Called when preallocated AVI creation completes<p>
		/// <b>Event Description</b><br/>
		/// Called when preallocated AVI creation completes
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnCreatePreallocFileCompletedEventHandler OnCreatePreallocFileCompleted {
           		  add {
					OnCreatePreallocFileCompleted_ += value;
					if( m_OnCreatePreallocFileCompletedCb == null ) {
						m_OnCreatePreallocFileCompletedCb = new TOnCreatePreallocFileCompletedCb(OnCreatePreallocFileCompletedCb);
					}
					_SetOnCreatePreallocFileCompleted(m_VideoGrabber, m_OnCreatePreallocFileCompletedCb);
				}
				remove {
					OnCreatePreallocFileCompleted_ -= value;
					if( OnCreatePreallocFileCompleted_ == null )
						_SetOnCreatePreallocFileCompleted(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnCreatePreallocFileProgress">VideoGrabber.OnCreatePreallocFileProgress</a> </b></h4>// Here we get informed about current preallocated file creation progress<p>
		/// <b>Event Description</b><br/>
		/// Here we get informed about current preallocated file creation progress
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnCreatePreallocFileProgressEventHandler OnCreatePreallocFileProgress {
           		  add {
					OnCreatePreallocFileProgress_ += value;
					if( m_OnCreatePreallocFileProgressCb == null ) {
						m_OnCreatePreallocFileProgressCb = new TOnCreatePreallocFileProgressCb(OnCreatePreallocFileProgressCb);
					}
					_SetOnCreatePreallocFileProgress(m_VideoGrabber, m_OnCreatePreallocFileProgressCb);
				}
				remove {
					OnCreatePreallocFileProgress_ -= value;
					if( OnCreatePreallocFileProgress_ == null )
						_SetOnCreatePreallocFileProgress(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnCreatePreallocFileStarted">VideoGrabber.OnCreatePreallocFileStarted</a> </b></h4>// Here we get notification that we can display "Please, wait. Creating AVI file...'.<p>
		/// <b>Event Description</b><br/>
		/// Here we get notification that we can display "Please, wait. Creating AVI file...'.
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnCreatePreallocFileStartedEventHandler OnCreatePreallocFileStarted {
           		  add {
					OnCreatePreallocFileStarted_ += value;
					if( m_OnCreatePreallocFileStartedCb == null ) {
						m_OnCreatePreallocFileStartedCb = new TOnCreatePreallocFileStartedCb(OnCreatePreallocFileStartedCb);
					}
					_SetOnCreatePreallocFileStarted(m_VideoGrabber, m_OnCreatePreallocFileStartedCb);
				}
				remove {
					OnCreatePreallocFileStarted_ -= value;
					if( OnCreatePreallocFileStarted_ == null )
						_SetOnCreatePreallocFileStarted(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnDblClick">VideoGrabber.OnDblClick</a> </b></h4>// Happens mouse double clicking over the component<p>
		/// <b>Event Description</b><br/>
		/// Happens mouse double clicking over the component
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event System.EventHandler OnDblClick {
           		  add {
					OnDblClick_ += value;
					if( m_OnDblClickCb == null ) {
						m_OnDblClickCb = new TOnDblClickCb(OnDblClickCb);
					}
					_SetOnDblClick(m_VideoGrabber, m_OnDblClickCb);
				}
				remove {
					OnDblClick_ -= value;
					if( OnDblClick_ == null )
						_SetOnDblClick(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnDeviceArrivalOrRemoval">VideoGrabber.OnDeviceArrivalOrRemoval</a> </b></h4>// Device arrived or removed<p>
		/// <b>Event Description</b><br/>
		/// Device arrived or removed
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnDeviceArrivalOrRemovalEventHandler OnDeviceArrivalOrRemoval {
           		  add {
					OnDeviceArrivalOrRemoval_ += value;
					if( m_OnDeviceArrivalOrRemovalCb == null ) {
						m_OnDeviceArrivalOrRemovalCb = new TOnDeviceArrivalOrRemovalCb(OnDeviceArrivalOrRemovalCb);
					}
					_SetOnDeviceArrivalOrRemoval(m_VideoGrabber, m_OnDeviceArrivalOrRemovalCb);
				}
				remove {
					OnDeviceArrivalOrRemoval_ -= value;
					if( OnDeviceArrivalOrRemoval_ == null )
						_SetOnDeviceArrivalOrRemoval(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnDeviceLost">VideoGrabber.OnDeviceLost</a> </b></h4>// Called when input device is used by other application with the same name. Fires only once for every device<p>
		/// <b>Event Description</b><br/>
		/// Called when input device is used by other application with the same name. Fires only once for every device
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event System.EventHandler OnDeviceLost {
           		  add {
					OnDeviceLost_ += value;
					if( m_OnDeviceLostCb == null ) {
						m_OnDeviceLostCb = new TOnDeviceLostCb(OnDeviceLostCb);
					}
					_SetOnDeviceLost(m_VideoGrabber, m_OnDeviceLostCb);
				}
				remove {
					OnDeviceLost_ -= value;
					if( OnDeviceLost_ == null )
						_SetOnDeviceLost(m_VideoGrabber, null);
				}
        }

        public event System.EventHandler OnDeviceReconnected {
           		  add {
					OnDeviceReconnected_ += value;
					if( m_OnDeviceReconnectedCb == null ) {
						m_OnDeviceReconnectedCb = new TOnDeviceReconnectedCb(OnDeviceReconnectedCb);
					}
					_SetOnDeviceReconnected(m_VideoGrabber, m_OnDeviceReconnectedCb);
				}
				remove {
					OnDeviceReconnected_ -= value;
					if( OnDeviceReconnected_ == null )
						_SetOnDeviceReconnected(m_VideoGrabber, null);
				}
        }

        public event System.EventHandler OnDeviceReconnecting {
           		  add {
					OnDeviceReconnecting_ += value;
					if( m_OnDeviceReconnectingCb == null ) {
						m_OnDeviceReconnectingCb = new TOnDeviceReconnectingCb(OnDeviceReconnectingCb);
					}
					_SetOnDeviceReconnecting(m_VideoGrabber, m_OnDeviceReconnectingCb);
				}
				remove {
					OnDeviceReconnecting_ -= value;
					if( OnDeviceReconnecting_ == null )
						_SetOnDeviceReconnecting(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnDirectNetworkStreamingHostUrl">VideoGrabber.OnDirectNetworkStreamingHostUrl</a> </b></h4>// Here we get informed TCP/IP URL of stream server for outputting to other components. <p>
		/// <b>Event Description</b><br/>
		/// Here we get informed TCP/IP URL of stream server for outputting to other components.
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnDirectNetworkStreamingHostUrlEventHandler OnDirectNetworkStreamingHostUrl {
           		  add {
					OnDirectNetworkStreamingHostUrl_ += value;
					if( m_OnDirectNetworkStreamingHostUrlCb == null ) {
						m_OnDirectNetworkStreamingHostUrlCb = new TOnDirectNetworkStreamingHostUrlCb(OnDirectNetworkStreamingHostUrlCb);
					}
					_SetOnDirectNetworkStreamingHostUrl(m_VideoGrabber, m_OnDirectNetworkStreamingHostUrlCb);
				}
				remove {
					OnDirectNetworkStreamingHostUrl_ -= value;
					if( OnDirectNetworkStreamingHostUrl_ == null )
						_SetOnDirectNetworkStreamingHostUrl(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnDiskFull">VideoGrabber.OnDiskFull</a> </b></h4>// Happens when disk for saving video is full. If you handle OnDiskFull event, 
		///then recording stops automatically with the corresponding  error
		///code. We recomment to stop video recording if OnDiskFull event is fired<p>
		/// <b>Event Description</b><br/>
		/// Happens when disk for saving video is full.
		/// If you handle OnDiskFull event, then recording stops automatically with the corresponding 
		/// error code. We recomment to stop video recording if OnDiskFull event is fired
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event System.EventHandler OnDiskFull {
           		  add {
					OnDiskFull_ += value;
					if( m_OnDiskFullCb == null ) {
						m_OnDiskFullCb = new TOnDiskFullCb(OnDiskFullCb);
					}
					_SetOnDiskFull(m_VideoGrabber, m_OnDiskFullCb);
				}
				remove {
					OnDiskFull_ -= value;
					if( OnDiskFull_ == null )
						_SetOnDiskFull(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnDragDrop">VideoGrabber.OnDragDrop</a> </b></h4>// Registers drag and drop operation<p>
		/// <b>Event Description</b><br/>
		/// Registers drag and drop operation
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnDragDropEventHandler OnDragDrop {
           		  add {
					OnDragDrop_ += value;
					if( m_OnDragDropCb == null ) {
						m_OnDragDropCb = new TOnDragDropCb(OnDragDropCb);
					}
					_SetOnDragDrop(m_VideoGrabber, m_OnDragDropCb);
				}
				remove {
					OnDragDrop_ -= value;
					if( OnDragDrop_ == null )
						_SetOnDragDrop(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnDragOver">VideoGrabber.OnDragOver</a> </b></h4>// Registers drag over<p>
		/// <b>Event Description</b><br/>
		/// Registers drag over
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnDragOverEventHandler OnDragOver {
           		  add {
					OnDragOver_ += value;
					if( m_OnDragOverCb == null ) {
						m_OnDragOverCb = new TOnDragOverCb(OnDragOverCb);
					}
					_SetOnDragOver(m_VideoGrabber, m_OnDragOverCb);
				}
				remove {
					OnDragOver_ -= value;
					if( OnDragOver_ == null )
						_SetOnDragOver(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnDVCommandCompleted">VideoGrabber.OnDVCommandCompleted</a> </b></h4>// Called when DV control buttons pressed<p>
		/// <b>Event Description</b><br/>
		/// Called when DV control buttons pressed
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnDVCommandCompletedEventHandler OnDVCommandCompleted {
           		  add {
					OnDVCommandCompleted_ += value;
					if( m_OnDVCommandCompletedCb == null ) {
						m_OnDVCommandCompletedCb = new TOnDVCommandCompletedCb(OnDVCommandCompletedCb);
					}
					_SetOnDVCommandCompleted(m_VideoGrabber, m_OnDVCommandCompletedCb);
				}
				remove {
					OnDVCommandCompleted_ -= value;
					if( OnDVCommandCompleted_ == null )
						_SetOnDVCommandCompleted(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnDVDiscontinuity">VideoGrabber.OnDVDiscontinuity</a> </b></h4>// DV signal discontinuity<p>
		/// <b>Event Description</b><br/>
		/// DV signal discontinuity
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnDVDiscontinuityEventHandler OnDVDiscontinuity {
           		  add {
					OnDVDiscontinuity_ += value;
					if( m_OnDVDiscontinuityCb == null ) {
						m_OnDVDiscontinuityCb = new TOnDVDiscontinuityCb(OnDVDiscontinuityCb);
					}
					_SetOnDVDiscontinuity(m_VideoGrabber, m_OnDVDiscontinuityCb);
				}
				remove {
					OnDVDiscontinuity_ -= value;
					if( OnDVDiscontinuity_ == null )
						_SetOnDVDiscontinuity(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnEnumerateWindows">VideoGrabber.OnEnumerateWindows</a> </b></h4>// Registers windows found in the system<p>
		/// <b>Event Description</b><br/>
		/// Registers windows found in the system
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnEnumerateWindowsEventHandler OnEnumerateWindows {
           		  add {
					OnEnumerateWindows_ += value;
					if( m_OnEnumerateWindowsCb == null ) {
						m_OnEnumerateWindowsCb = new TOnEnumerateWindowsCb(OnEnumerateWindowsCb);
					}
					_SetOnEnumerateWindows(m_VideoGrabber, m_OnEnumerateWindowsCb);
				}
				remove {
					OnEnumerateWindows_ -= value;
					if( OnEnumerateWindows_ == null )
						_SetOnEnumerateWindows(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnFilterSelected">VideoGrabber.OnFilterSelected</a> </b></h4>// Called when filter for the event is selected. GUID is filter's GUID, Name - is filter's Name, FilterType is one of values of TFilterTypeEnum.<p>
		/// <b>Event Description</b><br/>
		/// Called when filter for the event is selected.
		/// GUID is filter's GUID, Name - is filter's Name, FilterType is one of values of TFilterTypeEnum.
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnFilterSelectedEventHandler OnFilterSelected {
           		  add {
					OnFilterSelected_ += value;
					if( m_OnFilterSelectedCb == null ) {
						m_OnFilterSelectedCb = new TOnFilterSelectedCb(OnFilterSelectedCb);
					}
					_SetOnFilterSelected(m_VideoGrabber, m_OnFilterSelectedCb);
				}
				remove {
					OnFilterSelected_ -= value;
					if( OnFilterSelected_ == null )
						_SetOnFilterSelected(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnFirstFrameReceived">VideoGrabber.OnFirstFrameReceived</a> </b></h4>// Called when first frame was received by the component<p>
		/// <b>Event Description</b><br/>
		/// Called when first frame was received by the component
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event System.EventHandler OnFirstFrameReceived {
           		  add {
					OnFirstFrameReceived_ += value;
					if( m_OnFirstFrameReceivedCb == null ) {
						m_OnFirstFrameReceivedCb = new TOnFirstFrameReceivedCb(OnFirstFrameReceivedCb);
					}
					_SetOnFirstFrameReceived(m_VideoGrabber, m_OnFirstFrameReceivedCb);
				}
				remove {
					OnFirstFrameReceived_ -= value;
					if( OnFirstFrameReceived_ == null )
						_SetOnFirstFrameReceived(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnFrameBitmap">VideoGrabber.OnFrameBitmap</a> </b></h4>// Frame bitmap notification. Bitmap see as HANDLE in the component output. <p>
		/// <b>Event Description</b><br/>
		/// Frame bitmap notification.
		/// Bitmap see as HANDLE in the component output. 
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnFrameBitmapEventHandler OnFrameBitmap {
           		  add {
					OnFrameBitmap_ += value;
					if( m_OnFrameBitmapCb == null ) {
						m_OnFrameBitmapCb = new TOnFrameBitmapCb(OnFrameBitmapCb);
					}
					_SetOnFrameBitmap(m_VideoGrabber, m_OnFrameBitmapCb);
				}
				remove {
					OnFrameBitmap_ -= value;
					if( OnFrameBitmap_ == null )
						_SetOnFrameBitmap(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnFrameCaptureCompleted">VideoGrabber.OnFrameCaptureCompleted</a> </b></h4>// Here we get notification that frame capturing completes. Becase the VIDGRABVLB includes in it frame capturing asynchronously, there is no method for definitly decide that the last grabbed image is saved on the disk. So the OnFrameCaptureCompleted serves to this purpose.<p>
		/// <b>Event Description</b><br/>
		/// Here we get notification that frame capturing completes.
		/// Becase the VIDGRABVLB includes in it frame capturing asynchronously, there is no method for definitly decide that the last grabbed image is saved on the disk.
		/// So the OnFrameCaptureCompleted serves to this purpose.
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnFrameCaptureCompletedEventHandler OnFrameCaptureCompleted {
           		  add {
					OnFrameCaptureCompleted_ += value;
					if( m_OnFrameCaptureCompletedCb == null ) {
						m_OnFrameCaptureCompletedCb = new TOnFrameCaptureCompletedCb(OnFrameCaptureCompletedCb);
					}
					_SetOnFrameCaptureCompleted(m_VideoGrabber, m_OnFrameCaptureCompletedCb);
				}
				remove {
					OnFrameCaptureCompleted_ -= value;
					if( OnFrameCaptureCompleted_ == null )
						_SetOnFrameCaptureCompleted(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnFrameOverlayUsingDC">VideoGrabber.OnFrameOverlayUsingDC</a> </b></h4>// Called every time the DirectX renderer draws the image, so it is possible to overlay a drawing objects. Even recorded into AVI if the DirectX overlay is disabled<p>
		/// <b>Event Description</b><br/>
		/// Called every time the DirectX renderer draws the image, so it is possible to overlay a drawing objects.
		/// Even recorded into AVI if the DirectX overlay is disabled
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnFrameOverlayUsingDCEventHandler OnFrameOverlayUsingDC {
           		  add {
					OnFrameOverlayUsingDC_ += value;
					if( m_OnFrameOverlayUsingDCCb == null ) {
						m_OnFrameOverlayUsingDCCb = new TOnFrameOverlayUsingDCCb(OnFrameOverlayUsingDCCb);
					}
					_SetOnFrameOverlayUsingDC(m_VideoGrabber, m_OnFrameOverlayUsingDCCb);
				}
				remove {
					OnFrameOverlayUsingDC_ -= value;
					if( OnFrameOverlayUsingDC_ == null )
						_SetOnFrameOverlayUsingDC(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnFrameOverlayUsingDIB">VideoGrabber.OnFrameOverlayUsingDIB</a> </b></h4>// Called every time the DirectX renderer draws the image, so it is possible to overlay a drawing objects. Even recorded into AVI if the DirectX overlay is disabled<p>
		/// <b>Event Description</b><br/>
		/// Called every time the DirectX renderer draws the image, so it is possible to overlay a drawing objects.
		/// Even recorded into AVI if the DirectX overlay is disabled
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnFrameOverlayUsingDIBEventHandler OnFrameOverlayUsingDIB {
           		  add {
					OnFrameOverlayUsingDIB_ += value;
					if( m_OnFrameOverlayUsingDIBCb == null ) {
						m_OnFrameOverlayUsingDIBCb = new TOnFrameOverlayUsingDIBCb(OnFrameOverlayUsingDIBCb);
					}
					_SetOnFrameOverlayUsingDIB(m_VideoGrabber, m_OnFrameOverlayUsingDIBCb);
				}
				remove {
					OnFrameOverlayUsingDIB_ -= value;
					if( OnFrameOverlayUsingDIB_ == null )
						_SetOnFrameOverlayUsingDIB(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnFrameProgress">VideoGrabber.OnFrameProgress</a> </b></h4>// Frame copying progress<p>
		/// <b>Event Description</b><br/>
		/// Frame copying progress
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnFrameProgressEventHandler OnFrameProgress {
           		  add {
					OnFrameProgress_ += value;
					if( m_OnFrameProgressCb == null ) {
						m_OnFrameProgressCb = new TOnFrameProgressCb(OnFrameProgressCb);
					}
					_SetOnFrameProgress(m_VideoGrabber, m_OnFrameProgressCb);
				}
				remove {
					OnFrameProgress_ -= value;
					if( OnFrameProgress_ == null )
						_SetOnFrameProgress(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnFrameProgress2">VideoGrabber.OnFrameProgress2</a> </b></h4>// Here we get notification of rendering progress for VmrVideoFromBitmapsInSameDir and VmrVideoFromBitmapsInBitmapsArchive render modes. Rendering progress depends on texture map size, RenderBitmapsCountPerIteration and available system memory. The progress is calculated using internally the ffmpeg (dotNETff...dll files), so unfortunately we can''t provide the same estimation for classic render modes. In addition, for VmrVideoFromBitmapsInSameDir and VmrVideoFromBitmapsInBitmapsArchive render modes, progress increases faster than frame capturing.<p>
		/// <b>Event Description</b><br/>
		/// Here we get notification of rendering progress for VmrVideoFromBitmapsInSameDir and VmrVideoFromBitmapsInBitmapsArchive render modes.
		/// Rendering progress depends on texture map size, RenderBitmapsCountPerIteration and available system memory. 
		/// The progress is calculated using internally the ffmpeg (dotNETff...dll files), so unfortunately we can't provide the same estimation for classic render modes.
		/// In addition, for VmrVideoFromBitmapsInSameDir and VmrVideoFromBitmapsInBitmapsArchive render modes, progress increases faster than frame capturing.
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnFrameProgress2EventHandler OnFrameProgress2 {
           		  add {
					OnFrameProgress2_ += value;
					if( m_OnFrameProgress2Cb == null ) {
						m_OnFrameProgress2Cb = new TOnFrameProgress2Cb(OnFrameProgress2Cb);
					}
					_SetOnFrameProgress2(m_VideoGrabber, m_OnFrameProgress2Cb);
				}
				remove {
					OnFrameProgress2_ -= value;
					if( OnFrameProgress2_ == null )
						_SetOnFrameProgress2(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnGraphBuilt">VideoGrabber.OnGraphBuilt</a> </b></h4>// Happens when DirectShow video processing graph was built<p>
		/// <b>Event Description</b><br/>
		/// Happens when DirectShow video processing graph was built
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event System.EventHandler OnGraphBuilt {
           		  add {
					OnGraphBuilt_ += value;
					if( m_OnGraphBuiltCb == null ) {
						m_OnGraphBuiltCb = new TOnGraphBuiltCb(OnGraphBuiltCb);
					}
					_SetOnGraphBuilt(m_VideoGrabber, m_OnGraphBuiltCb);
				}
				remove {
					OnGraphBuilt_ -= value;
					if( OnGraphBuilt_ == null )
						_SetOnGraphBuilt(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnInactive">VideoGrabber.OnInactive</a> </b></h4>// Notifies when the component becomes inactive<p>
		/// <b>Event Description</b><br/>
		/// Notifies when the component becomes inactive
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event System.EventHandler OnInactive {
           		  add {
					OnInactive_ += value;
					if( m_OnInactiveCb == null ) {
						m_OnInactiveCb = new TOnInactiveCb(OnInactiveCb);
					}
					_SetOnInactive(m_VideoGrabber, m_OnInactiveCb);
				}
				remove {
					OnInactive_ -= value;
					if( OnInactive_ == null )
						_SetOnInactive(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnKeyPress">VideoGrabber.OnKeyPress</a> </b></h4>// Key pressing notification<p>
		/// <b>Event Description</b><br/>
		/// Key pressing notification
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnKeyPressEventHandler OnKeyPress {
           		  add {
					OnKeyPress_ += value;
					if( m_OnKeyPressCb == null ) {
						m_OnKeyPressCb = new TOnKeyPressCb(OnKeyPressCb);
					}
					_SetOnKeyPress(m_VideoGrabber, m_OnKeyPressCb);
				}
				remove {
					OnKeyPress_ -= value;
					if( OnKeyPress_ == null )
						_SetOnKeyPress(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnLastCommandCompleted">VideoGrabber.OnLastCommandCompleted</a> </b></h4>// Called when last graph manipulation completes<p>
		/// <b>Event Description</b><br/>
		/// Called when last graph manipulation completes
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event System.EventHandler OnLastCommandCompleted {
           		  add {
					OnLastCommandCompleted_ += value;
					if( m_OnLastCommandCompletedCb == null ) {
						m_OnLastCommandCompletedCb = new TOnLastCommandCompletedCb(OnLastCommandCompletedCb);
					}
					_SetOnLastCommandCompleted(m_VideoGrabber, m_OnLastCommandCompletedCb);
				}
				remove {
					OnLastCommandCompleted_ -= value;
					if( OnLastCommandCompleted_ == null )
						_SetOnLastCommandCompleted(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnLog">VideoGrabber.OnLog</a> </b></h4>// Log event<p>
		/// <b>Event Description</b><br/>
		/// Log event
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnLogEventHandler OnLog {
           		  add {
					OnLog_ += value;
					if( m_OnLogCb == null ) {
						m_OnLogCb = new TOnLogCb(OnLogCb);
					}
					_SetOnLog(m_VideoGrabber, m_OnLogCb);
				}
				remove {
					OnLog_ -= value;
					if( OnLog_ == null )
						_SetOnLog(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnMotionDetected">VideoGrabber.OnMotionDetected</a> </b></h4>// Motion detected notification. <p>
		/// <b>Event Description</b><br/>
		/// Motion detected notification.
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnMotionDetectedEventHandler OnMotionDetected {
           		  add {
					OnMotionDetected_ += value;
					if( m_OnMotionDetectedCb == null ) {
						m_OnMotionDetectedCb = new TOnMotionDetectedCb(OnMotionDetectedCb);
					}
					_SetOnMotionDetected(m_VideoGrabber, m_OnMotionDetectedCb);
				}
				remove {
					OnMotionDetected_ -= value;
					if( OnMotionDetected_ == null )
						_SetOnMotionDetected(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnMotionNotDetected">VideoGrabber.OnMotionNotDetected</a> </b></h4>// Called when SourceFilterMode='sfmMotionDetector' and motion detector just stopped comparing image with the reference one.<p>
		/// <b>Event Description</b><br/>
		/// Called when SourceFilterMode='sfmMotionDetector' and motion detector just stopped comparing image with the reference one.
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnMotionNotDetectedEventHandler OnMotionNotDetected {
           		  add {
					OnMotionNotDetected_ += value;
					if( m_OnMotionNotDetectedCb == null ) {
						m_OnMotionNotDetectedCb = new TOnMotionNotDetectedCb(OnMotionNotDetectedCb);
					}
					_SetOnMotionNotDetected(m_VideoGrabber, m_OnMotionNotDetectedCb);
				}
				remove {
					OnMotionNotDetected_ -= value;
					if( OnMotionNotDetected_ == null )
						_SetOnMotionNotDetected(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnMouseDown">VideoGrabber.OnMouseDown</a> </b></h4>// Mouse down notification<p>
		/// <b>Event Description</b><br/>
		/// Mouse down notification
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnMouseDownEventHandler OnMouseDown {
           		  add {
					OnMouseDown_ += value;
					if( m_OnMouseDownCb == null ) {
						m_OnMouseDownCb = new TOnMouseDownCb(OnMouseDownCb);
					}
					_SetOnMouseDown(m_VideoGrabber, m_OnMouseDownCb);
				}
				remove {
					OnMouseDown_ -= value;
					if( OnMouseDown_ == null )
						_SetOnMouseDown(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnMouseEnter">VideoGrabber.OnMouseEnter</a> </b></h4>// Mouse entered notification<p>
		/// <b>Event Description</b><br/>
		/// Mouse entered notification
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnMouseEnterEventHandler OnMouseEnter {
           		  add {
					OnMouseEnter_ += value;
					if( m_OnMouseEnterCb == null ) {
						m_OnMouseEnterCb = new TOnMouseEnterCb(OnMouseEnterCb);
					}
					_SetOnMouseEnter(m_VideoGrabber, m_OnMouseEnterCb);
				}
				remove {
					OnMouseEnter_ -= value;
					if( OnMouseEnter_ == null )
						_SetOnMouseEnter(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnMouseLeave">VideoGrabber.OnMouseLeave</a> </b></h4>// Mouse leaved notification<p>
		/// <b>Event Description</b><br/>
		/// Mouse leaved notification
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnMouseLeaveEventHandler OnMouseLeave {
           		  add {
					OnMouseLeave_ += value;
					if( m_OnMouseLeaveCb == null ) {
						m_OnMouseLeaveCb = new TOnMouseLeaveCb(OnMouseLeaveCb);
					}
					_SetOnMouseLeave(m_VideoGrabber, m_OnMouseLeaveCb);
				}
				remove {
					OnMouseLeave_ -= value;
					if( OnMouseLeave_ == null )
						_SetOnMouseLeave(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnMouseMove">VideoGrabber.OnMouseMove</a> </b></h4>// Mouse moving notification<p>
		/// <b>Event Description</b><br/>
		/// Mouse moving notification
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnMouseMoveEventHandler OnMouseMove {
           		  add {
					OnMouseMove_ += value;
					if( m_OnMouseMoveCb == null ) {
						m_OnMouseMoveCb = new TOnMouseMoveCb(OnMouseMoveCb);
					}
					_SetOnMouseMove(m_VideoGrabber, m_OnMouseMoveCb);
				}
				remove {
					OnMouseMove_ -= value;
					if( OnMouseMove_ == null )
						_SetOnMouseMove(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnMouseUp">VideoGrabber.OnMouseUp</a> </b></h4>// Mouse up notification<p>
		/// <b>Event Description</b><br/>
		/// Mouse up notification
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnMouseUpEventHandler OnMouseUp {
           		  add {
					OnMouseUp_ += value;
					if( m_OnMouseUpCb == null ) {
						m_OnMouseUpCb = new TOnMouseUpCb(OnMouseUpCb);
					}
					_SetOnMouseUp(m_VideoGrabber, m_OnMouseUpCb);
				}
				remove {
					OnMouseUp_ -= value;
					if( OnMouseUp_ == null )
						_SetOnMouseUp(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnMouseWheel">VideoGrabber.OnMouseWheel</a> </b></h4>// Happens when mouse wheel rotates<p>
		/// <b>Event Description</b><br/>
		/// Happens when mouse wheel rotates
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnMouseWheelEventHandler OnMouseWheel {
           		  add {
					OnMouseWheel_ += value;
					if( m_OnMouseWheelCb == null ) {
						m_OnMouseWheelCb = new TOnMouseWheelCb(OnMouseWheelCb);
					}
					_SetOnMouseWheel(m_VideoGrabber, m_OnMouseWheelCb);
				}
				remove {
					OnMouseWheel_ -= value;
					if( OnMouseWheel_ == null )
						_SetOnMouseWheel(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnNoVideoDevices">VideoGrabber.OnNoVideoDevices</a> </b></h4>// Called when there are no video capture/source filters found<p>
		/// <b>Event Description</b><br/>
		/// Called when there are no video capture/source filters found
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event System.EventHandler OnNoVideoDevices {
           		  add {
					OnNoVideoDevices_ += value;
					if( m_OnNoVideoDevicesCb == null ) {
						m_OnNoVideoDevicesCb = new TOnNoVideoDevicesCb(OnNoVideoDevicesCb);
					}
					_SetOnNoVideoDevices(m_VideoGrabber, m_OnNoVideoDevicesCb);
				}
				remove {
					OnNoVideoDevices_ -= value;
					if( OnNoVideoDevices_ == null )
						_SetOnNoVideoDevices(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnPlayerBufferingData">VideoGrabber.OnPlayerBufferingData</a> </b></h4>// Called when the player start/stop buffering the data<p>
		/// <b>Event Description</b><br/>
		/// Called when the player start/stop buffering the data
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnPlayerBufferingDataEventHandler OnPlayerBufferingData {
           		  add {
					OnPlayerBufferingData_ += value;
					if( m_OnPlayerBufferingDataCb == null ) {
						m_OnPlayerBufferingDataCb = new TOnPlayerBufferingDataCb(OnPlayerBufferingDataCb);
					}
					_SetOnPlayerBufferingData(m_VideoGrabber, m_OnPlayerBufferingDataCb);
				}
				remove {
					OnPlayerBufferingData_ -= value;
					if( OnPlayerBufferingData_ == null )
						_SetOnPlayerBufferingData(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnPlayerEndOfPlaylist">VideoGrabber.OnPlayerEndOfPlaylist</a> </b></h4>// Happens when player playback stopped due to the playlist end<p>
		/// <b>Event Description</b><br/>
		/// Happens when player playback stopped due to the playlist end
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event System.EventHandler OnPlayerEndOfPlaylist {
           		  add {
					OnPlayerEndOfPlaylist_ += value;
					if( m_OnPlayerEndOfPlaylistCb == null ) {
						m_OnPlayerEndOfPlaylistCb = new TOnPlayerEndOfPlaylistCb(OnPlayerEndOfPlaylistCb);
					}
					_SetOnPlayerEndOfPlaylist(m_VideoGrabber, m_OnPlayerEndOfPlaylistCb);
				}
				remove {
					OnPlayerEndOfPlaylist_ -= value;
					if( OnPlayerEndOfPlaylist_ == null )
						_SetOnPlayerEndOfPlaylist(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnPlayerEndOfStream">VideoGrabber.OnPlayerEndOfStream</a> </b></h4>// Happens when player playback stopped due to the stream end<p>
		/// <b>Event Description</b><br/>
		/// Happens when player playback stopped due to the stream end
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event System.EventHandler OnPlayerEndOfStream {
           		  add {
					OnPlayerEndOfStream_ += value;
					if( m_OnPlayerEndOfStreamCb == null ) {
						m_OnPlayerEndOfStreamCb = new TOnPlayerEndOfStreamCb(OnPlayerEndOfStreamCb);
					}
					_SetOnPlayerEndOfStream(m_VideoGrabber, m_OnPlayerEndOfStreamCb);
				}
				remove {
					OnPlayerEndOfStream_ -= value;
					if( OnPlayerEndOfStream_ == null )
						_SetOnPlayerEndOfStream(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnPlayerOpened">VideoGrabber.OnPlayerOpened</a> </b></h4>// Called when player opens the movie. It is the event you should start to draw the user interface, as after this point in time many properties start to make sense.<p>
		/// <b>Event Description</b><br/>
		/// Called when player opens the movie. It is the event you should start to draw the user interface, 
		/// as after this point in time many properties start to make sense.
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event System.EventHandler OnPlayerOpened {
           		  add {
					OnPlayerOpened_ += value;
					if( m_OnPlayerOpenedCb == null ) {
						m_OnPlayerOpenedCb = new TOnPlayerOpenedCb(OnPlayerOpenedCb);
					}
					_SetOnPlayerOpened(m_VideoGrabber, m_OnPlayerOpenedCb);
				}
				remove {
					OnPlayerOpened_ -= value;
					if( OnPlayerOpened_ == null )
						_SetOnPlayerOpened(m_VideoGrabber, null);
				}
        }

		///--------------------------------------------------------------------
		/// <p>
		/// <h4>Processing the event<b> <a name="VidGrab.VideoGrabber.OnPlayerStateChanged">VideoGrabber.OnPlayerStateChanged</a> </b></h4>// Happens when player playback state changed<p>
		/// <b>Event Description</b><br/>
		/// Happens when player playback state changed
		/// </p>
		/// </body>
		///--------------------------------------------------------------------	

        public event OnPlayerStateChangedEventHandler OnPlayerStateChanged {
           		  add {
					OnPlayerStateChanged_ += value;
					if( m_OnPlayerStateChangedCb == null ) {
						m_OnPlayerStateChangedCb = new TOnPlayerStateChangedCb(OnPlayerStateChangedCb);
					}
					_SetOnPlayerStateChanged(m_VideoGrabber, m_OnPlayerStateChangedCb);
				}
				remove {
					OnPlayerStateChanged_ -= value;
					if( OnPlayerStateChanged_ == null )
						_SetOnPlayerStateChanged(m_VideoGrabber, null);
				}
        }
	}
}
//	 end of code for VideoGrabberNET4.5 
