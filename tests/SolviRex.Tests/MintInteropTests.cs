/*
 * Checks the event providers of the Mint COM wrappers against a fake connection point container.
 * Adding a handler advises a sink on the container, and the sink forwards controller calls to the
 * handlers. Removing a handler unadvises its sink. Container records the interface it was asked
 * for and hands out cookies from 1 up, so the first sink is always under key 1.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MintControls5236Lib;
using Xunit;

#pragma warning disable CS0618
namespace SolviRex.Tests
{
	public class MintInteropTests
	{
		/// <summary>A connection point container as a COM control would hand one: it keeps the advised sinks.</summary>
		class Container : UCOMIConnectionPointContainer, UCOMIConnectionPoint
		{
			public Dictionary<int, object> Sinks = new Dictionary<int, object>();
			public Guid Asked;
			/// <summary>
			/// Next only grows, so cookies never repeat, even after Unadvise.
			/// </summary>
			int Next = 1;
			public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP) { Asked = riid; ppCP = this; }
			public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
			public void GetConnectionInterface(out Guid pIID) { pIID = Asked; }
			public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC) { ppCPC = this; }
			public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = Next++; Sinks[pdwCookie] = pUnkSink; }
			public void Unadvise(int dwCookie) { Sinks.Remove(dwCookie); }
			public void EnumConnections(out UCOMIEnumConnections ppEnum) { throw new NotImplementedException(); }
		}

		[Fact]
		public void ControllerEventReachesTheHandlerAndRemovingItUnadvises()
		{
			Container C = new Container();
			_DMintControllerEvents_EventProvider P = new _DMintControllerEvents_EventProvider(C);
			short Got = 0;
			_DMintControllerEvents_TimerEventEventHandler H = n => Got = n;
			P.remove_TimerEvent(H);   // nothing added yet: nothing to remove
			P.add_TimerEvent(H);
			P.add_ErrorEvent(() => { });
			Assert.Equal(new Guid("4458C615-FCCD-4FB8-B615-C0E4C4722ACB"), C.Asked);
			// Two adds gave two sinks, each with its own cookie.
			Assert.Equal(2, C.Sinks.Count);

			((_DMintControllerEvents)C.Sinks[1]).TimerEvent(7);
			Assert.Equal(7, Got);

			P.remove_TimerEvent(H);
			// Only the timer sink, cookie 1, is gone; the error handler's sink stays.
			Assert.False(C.Sinks.ContainsKey(1));
			Assert.Single(C.Sinks);
		}

		[Fact]
		public void TerminalKeyPressPassesTheKeyByReference()
		{
			Container C = new Container();
			_DMintTerminalEvents_EventProvider P = new _DMintTerminalEvents_EventProvider(C);
			P.add_KeyPress((ref short k) => k = (short)char.ToUpper((char)k));
			// The handler changes the key in place, and the change must reach the caller through
			// ref.
			short Key = (short)'a';
			((_DMintTerminalEvents)C.Sinks[1]).KeyPress(ref Key);
			Assert.Equal((short)'A', Key);
		}
	}
}
