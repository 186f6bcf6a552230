/*
 * Declares the controller's outgoing event interface as a COM dispatch interface. The controller
 * calls into it, and a sink helper implements it in managed code. Its sixteen methods carry
 * DispIds 1 to 16. Their parameters pass bank numbers, input masks, axis bit patterns and codes as
 * 16- or 32-bit integers, with no further meaning attached here.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace MintControls5236Lib
{
	/// <summary>
	/// The interface is IDispatch-only, so calls reach a method by its DispId and not by its
	/// position in the declaration. Reordering methods does no harm. Changing an ID breaks the
	/// match with the controller's type library.
	/// </summary>
	[ComImport]
	[Guid("4458C615-FCCD-4FB8-B615-C0E4C4722ACB")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DMintControllerEvents
	{
	  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
		void SerialReceiveEvent();
		[DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void TimerEvent(short nTimer);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
		void FastInEvent(short nBank, int lActivatedInputs);
		[DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ErrorEvent();
		[DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void BusEvent(int nBusMap);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
		void StopSwitchEvent();
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
		void InputEvent(short nBank, int lActivatedInputs);
		[DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void CommsEvent(int lCommsEvent);
		[DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void AxisIdleEvent(short nAxisBitPattern);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(10)]
		void MoveBufferLowEvent(short nAxisBitPattern);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)]
		void DPREvent(short nCode);
		[DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void UnknownEvent(short nCode);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(13)]
		void ResetEvent(short nCode);
		[DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void KnifeEvent(short nAxisBitPattern);
		/// <summary>
		/// bRetry is the only parameter passed by reference, so this is the one event whose handler
		/// can send a value back to the controller.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
		void MoveBufferFull(ref bool bRetry);
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(16)]
		void USBDeviceDisconnect();
	}
}
