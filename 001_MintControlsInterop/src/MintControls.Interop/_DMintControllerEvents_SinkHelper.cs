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
		public void USBDeviceDisconnect()
		{
			if (m_USBDeviceDisconnectDelegate != null)
			{
				m_USBDeviceDisconnectDelegate();
			}
		}

		public void MoveBufferFull(ref bool a)
		{
			if (m_MoveBufferFullDelegate != null)
			{
				m_MoveBufferFullDelegate(ref a);
			}
		}

		public void KnifeEvent(short a)
		{
			if (m_KnifeEventDelegate != null)
			{
				m_KnifeEventDelegate(a);
			}
		}

		public void ResetEvent(short a)
		{
			if (m_ResetEventDelegate != null)
			{
				m_ResetEventDelegate(a);
			}
		}

		public void UnknownEvent(short a)
		{
			if (m_UnknownEventDelegate != null)
			{
				m_UnknownEventDelegate(a);
			}
		}

		public void DPREvent(short a)
		{
			if (m_DPREventDelegate != null)
			{
				m_DPREventDelegate(a);
			}
		}

		public void MoveBufferLowEvent(short a)
		{
			if (m_MoveBufferLowEventDelegate != null)
			{
				m_MoveBufferLowEventDelegate(a);
			}
		}

		public void AxisIdleEvent(short a)
		{
			if (m_AxisIdleEventDelegate != null)
			{
				m_AxisIdleEventDelegate(a);
			}
		}

		public void CommsEvent(int a)
		{
			if (m_CommsEventDelegate != null)
			{
				m_CommsEventDelegate(a);
			}
		}

		public void InputEvent(short a, int b)
		{
			if (m_InputEventDelegate != null)
			{
				m_InputEventDelegate(a, b);
			}
		}

		public void StopSwitchEvent()
		{
			if (m_StopSwitchEventDelegate != null)
			{
				m_StopSwitchEventDelegate();
			}
		}

		public void BusEvent(int a)
		{
			if (m_BusEventDelegate != null)
			{
				m_BusEventDelegate(a);
			}
		}

		public void ErrorEvent()
		{
			if (m_ErrorEventDelegate != null)
			{
				m_ErrorEventDelegate();
			}
		}

		public void FastInEvent(short a, int b)
		{
			if (m_FastInEventDelegate != null)
			{
				m_FastInEventDelegate(a, b);
			}
		}

		public void TimerEvent(short a)
		{
			if (m_TimerEventDelegate != null)
			{
				m_TimerEventDelegate(a);
			}
		}

		public void SerialReceiveEvent()
		{
			if (m_SerialReceiveEventDelegate != null)
			{
				m_SerialReceiveEventDelegate();
			}
		}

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
