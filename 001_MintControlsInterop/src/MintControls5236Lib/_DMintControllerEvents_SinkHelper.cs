/*
 * Implements the controller event interface so the COM connection point can call managed code.
 * Each of the sixteen callbacks becomes a call on its own delegate field. Every method checks only
 * its own delegate and does nothing when that delegate is null. The constructor clears the cookie
 * and all delegates, so a new sink ignores every callback until a field is set.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using stdole;

namespace MintControls5236Lib
{
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _DMintControllerEvents_SinkHelper : _DMintControllerEvents
	{
		/// <summary>
		/// Every handler below follows one pattern: read its delegate field, return if it is null,
		/// otherwise invoke it with the arguments unchanged.
		/// </summary>
		public void USBDeviceDisconnect()
		{
			if (m_USBDeviceDisconnectDelegate != null)
			{
				m_USBDeviceDisconnectDelegate();
			}
		}

		public void MoveBufferFull(ref bool bRetry)
		{
			if (m_MoveBufferFullDelegate != null)
			{
				// The ref is passed straight through, so whatever the delegate writes into bRetry
				// reaches the COM caller. With no delegate, bRetry keeps the value the caller
				// sent.
				m_MoveBufferFullDelegate(ref bRetry);
			}
		}

		public void KnifeEvent(short nAxisBitPattern)
		{
			if (m_KnifeEventDelegate != null)
			{
				m_KnifeEventDelegate(nAxisBitPattern);
			}
		}

		public void ResetEvent(short nCode)
		{
			if (m_ResetEventDelegate != null)
			{
				m_ResetEventDelegate(nCode);
			}
		}

		public void UnknownEvent(short nCode)
		{
			if (m_UnknownEventDelegate != null)
			{
				m_UnknownEventDelegate(nCode);
			}
		}

		public void DPREvent(short nCode)
		{
			if (m_DPREventDelegate != null)
			{
				m_DPREventDelegate(nCode);
			}
		}

		public void MoveBufferLowEvent(short nAxisBitPattern)
		{
			if (m_MoveBufferLowEventDelegate != null)
			{
				m_MoveBufferLowEventDelegate(nAxisBitPattern);
			}
		}

		public void AxisIdleEvent(short nAxisBitPattern)
		{
			if (m_AxisIdleEventDelegate != null)
			{
				m_AxisIdleEventDelegate(nAxisBitPattern);
			}
		}

		public void CommsEvent(int lCommsEvent)
		{
			if (m_CommsEventDelegate != null)
			{
				m_CommsEventDelegate(lCommsEvent);
			}
		}

		public void InputEvent(short nBank, int lActivatedInputs)
		{
			if (m_InputEventDelegate != null)
			{
				// The bank and the activated-input mask are forwarded exactly as received. No
				// decoding of the mask happens here.
				m_InputEventDelegate(nBank, lActivatedInputs);
			}
		}

		public void StopSwitchEvent()
		{
			if (m_StopSwitchEventDelegate != null)
			{
				m_StopSwitchEventDelegate();
			}
		}

		public void BusEvent(int nBusMap)
		{
			if (m_BusEventDelegate != null)
			{
				m_BusEventDelegate(nBusMap);
			}
		}

		public void ErrorEvent()
		{
			if (m_ErrorEventDelegate != null)
			{
				m_ErrorEventDelegate();
			}
		}

		public void FastInEvent(short nBank, int lActivatedInputs)
		{
			if (m_FastInEventDelegate != null)
			{
				m_FastInEventDelegate(nBank, lActivatedInputs);
			}
		}

		public void TimerEvent(short nTimer)
		{
			if (m_TimerEventDelegate != null)
			{
				m_TimerEventDelegate(nTimer);
			}
		}

		public void SerialReceiveEvent()
		{
			if (m_SerialReceiveEventDelegate != null)
			{
				m_SerialReceiveEventDelegate();
			}
		}

		/// <summary>
		/// The cookie of zero and the null delegates mean the sink forwards nothing until code in
		/// this assembly fills in its fields.
		/// </summary>
		internal _DMintControllerEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_USBDeviceDisconnectDelegate = null;
			m_MoveBufferFullDelegate = null;
			m_KnifeEventDelegate = null;
			m_ResetEventDelegate = null;
			m_UnknownEventDelegate = null;
			m_DPREventDelegate = null;
			m_MoveBufferLowEventDelegate = null;
			m_AxisIdleEventDelegate = null;
			m_CommsEventDelegate = null;
			m_InputEventDelegate = null;
			m_StopSwitchEventDelegate = null;
			m_BusEventDelegate = null;
			m_ErrorEventDelegate = null;
			m_FastInEventDelegate = null;
			m_TimerEventDelegate = null;
			m_SerialReceiveEventDelegate = null;
		}
	}
}
