/*
 * Declares the delegate types for the Mint controller and terminal events, the IDispatch event
 * interface for terminal key presses, and the sink helper and event provider classes that connect
 * them. Each sink helper holds the cookie returned when it was advised, plus one delegate field
 * per event. Each event provider keeps the connection point container, the connection point, and
 * an ArrayList of the sink helpers advised on it. On teardown, the terminal and command prompt
 * providers use that list to unadvise each cookie under a lock on the provider.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace MintControls5236Lib
{
	// Event delegates of the Mint ActiveX controls, as their event providers and sink helpers use them.
	public delegate void _DMintControllerEvents_SerialReceiveEventEventHandler();
	public delegate void _DMintControllerEvents_TimerEventEventHandler(short nTimer);
	public delegate void _DMintControllerEvents_FastInEventEventHandler(short nBank, int lActivatedInputs);
	public delegate void _DMintControllerEvents_ErrorEventEventHandler();
	public delegate void _DMintControllerEvents_BusEventEventHandler(int nBusMap);
	public delegate void _DMintControllerEvents_StopSwitchEventEventHandler();
	public delegate void _DMintControllerEvents_InputEventEventHandler(short nBank, int lActivatedInputs);
	public delegate void _DMintControllerEvents_CommsEventEventHandler(int lCommsEvent);
	public delegate void _DMintControllerEvents_AxisIdleEventEventHandler(short nAxisBitPattern);
	public delegate void _DMintControllerEvents_MoveBufferLowEventEventHandler(short nAxisBitPattern);
	public delegate void _DMintControllerEvents_DPREventEventHandler(short nCode);
	public delegate void _DMintControllerEvents_UnknownEventEventHandler(short nCode);
	public delegate void _DMintControllerEvents_ResetEventEventHandler(short nCode);
	public delegate void _DMintControllerEvents_KnifeEventEventHandler(short nAxisBitPattern);
	/// <summary>
	/// The ref parameter lets a handler set bRetry and have the new value reach the code that
	/// raised the event.
	/// </summary>
	public delegate void _DMintControllerEvents_MoveBufferFullEventHandler(ref bool bRetry);
	public delegate void _DMintControllerEvents_USBDeviceDisconnectEventHandler();
	/// <summary>
	/// Passed by ref so a handler can change or replace the key code seen by the raiser.
	/// </summary>
	public delegate void _DMintTerminalEvents_KeyPressEventHandler(ref short nKeyAscii);

	/// <summary>
	/// Imported COM interface with pure IDispatch dispatch, so calls reach its members by dispatch
	/// ID rather than by vtable slot.
	/// </summary>
	[ComImport]
	[Guid("D20B6CFD-D212-4702-B606-62A089A6A13B")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DMintTerminalEvents
	{
		/// <summary>
		/// KeyPress is found under dispatch ID 1; its ref short carries the key code both ways.
		/// </summary>
		[DispId(1)]
		void KeyPress(ref short nKeyAscii);
	}

	public sealed partial class _DMintControllerEvents_SinkHelper
	{
		/// <summary>
		/// Cookie from advising this sink on a connection point; Unadvise takes it back to
		/// disconnect the sink.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// One delegate per controller event, each matching the delegate type of that event.
		/// </summary>
		public _DMintControllerEvents_USBDeviceDisconnectEventHandler m_USBDeviceDisconnectDelegate;
		public _DMintControllerEvents_MoveBufferFullEventHandler m_MoveBufferFullDelegate;
		public _DMintControllerEvents_KnifeEventEventHandler m_KnifeEventDelegate;
		public _DMintControllerEvents_ResetEventEventHandler m_ResetEventDelegate;
		public _DMintControllerEvents_UnknownEventEventHandler m_UnknownEventDelegate;
		public _DMintControllerEvents_DPREventEventHandler m_DPREventDelegate;
		public _DMintControllerEvents_MoveBufferLowEventEventHandler m_MoveBufferLowEventDelegate;
		public _DMintControllerEvents_AxisIdleEventEventHandler m_AxisIdleEventDelegate;
		public _DMintControllerEvents_CommsEventEventHandler m_CommsEventDelegate;
		public _DMintControllerEvents_InputEventEventHandler m_InputEventDelegate;
		public _DMintControllerEvents_StopSwitchEventEventHandler m_StopSwitchEventDelegate;
		public _DMintControllerEvents_BusEventEventHandler m_BusEventDelegate;
		public _DMintControllerEvents_ErrorEventEventHandler m_ErrorEventDelegate;
		public _DMintControllerEvents_FastInEventEventHandler m_FastInEventDelegate;
		public _DMintControllerEvents_TimerEventEventHandler m_TimerEventDelegate;
		public _DMintControllerEvents_SerialReceiveEventEventHandler m_SerialReceiveEventDelegate;
	}

	public sealed partial class _DMintTerminalEvents_SinkHelper : _DMintTerminalEvents
	{
		/// <summary>
		/// Advise cookie of this terminal sink, read by the provider's Finalize when unadvising.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// Delegate for the terminal KeyPress event.
		/// </summary>
		public _DMintTerminalEvents_KeyPressEventHandler m_KeyPressDelegate;
	}

	public sealed partial class _DCommandPromptEvents_SinkHelper
	{
		/// <summary>
		/// Advise cookie; the command prompt provider unadvises with it.
		/// </summary>
		public int m_dwCookie;
	}

	public sealed partial class _DMintControllerEvents_EventProvider
	{
		/// <summary>
		/// The container the connection point is found through.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// The sink helpers advised so far, each holding the cookie needed to unadvise it.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// The connection point the sinks are advised on; null once Finalize has run.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;
	}

	public sealed partial class _DMintTerminalEvents_EventProvider
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private UCOMIConnectionPoint m_ConnectionPoint;

		// Dispose calls this by name: unadvise every sink and let the connection point go.
		public void Finalize()
		{
			// Locks on the provider so a concurrent call on the same instance cannot change the
			// sink list or connection point mid-loop.
			lock (this)
			{
				// When the connection point is already null, the loop is skipped, so a second call
				// only re-clears the fields.
				if (m_ConnectionPoint != null)
					foreach (_DMintTerminalEvents_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				// Dropping both references leaves the provider with no connection point and no
				// sink list.
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	public sealed partial class _DCommandPromptEvents_EventProvider
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private UCOMIConnectionPoint m_ConnectionPoint;

		// Dispose calls this by name: unadvise every sink and let the connection point go.
		public void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint != null)
					foreach (_DCommandPromptEvents_SinkHelper sink in m_aEventSinkHelpers) m_ConnectionPoint.Unadvise(sink.m_dwCookie);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}
}
