/*
 * Connects .NET event handlers to a COM object's outgoing event interface through its connection
 * point, using one sink object per handler. Every add method locks this instance and opens the
 * connection point on first use. It then registers a fresh sink helper with Advise, stores the
 * returned cookie and the handler on that helper, and appends the helper to a shared list. Every
 * remove method finds the first helper holding an equal delegate for its event, unregisters it by
 * cookie and releases the connection point once the list empties. Dispose unregisters whatever
 * helpers remain and releases the connection point.
 */
namespace MintControls5236Lib {
    using System.Runtime.InteropServices;
    using System;
    
    
    public sealed partial class _DMintControllerEvents_EventProvider : System.IDisposable {
        
        /// <summary>
        /// Looks up the connection point for the event interface on the container passed to the
        /// constructor, and creates an empty helper list. The add methods call it whenever the
        /// connection point is null, so it runs on first use and again after the last handler was
        /// removed or the provider was released.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.UCOMIConnectionPoint pcp = null;
            // Interface identifier of the outgoing event interface, built from its 16 bytes; the
            // container matches it exactly, so it must not change.
            System.Guid iid = new System.Guid(new byte[] { 21, 198, 88, 68, 205, 252, 184, 79, 182, 21, 192, 228, 196, 114, 42, 203 });
            // FindConnectionPoint takes the identifier by reference, so it is held in a local
            // variable; if the container rejects it, the call throws and the connection point
            // field is left as it was.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out pcp);
            // The connection point is stored before the list is created; both belong to one
            // subscription session and are cleared together later.
            this.m_ConnectionPoint = pcp;
            // A new list is created each time, so helpers from a released session are never
            // carried into the next one.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes one handler to the USB device disconnect event. Each call makes its own COM
        /// subscription, so adding the same handler twice gives two helpers, two cookies and two
        /// calls per event.
        /// </summary>
        public void add_USBDeviceDisconnect(_DMintControllerEvents_USBDeviceDisconnectEventHandler handler) {
            // Locking this instance keeps the null check, Init, Advise and the list update atomic
            // with respect to the other add and remove methods and ReleaseConnectionPoint.
            System.Threading.Monitor.Enter(this);
            try {
                // A null connection point means no session is open: either nothing was subscribed
                // yet, or the last handler was removed, or the provider was released.
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                // The helper is the object the COM source calls back on; only one of its delegate
                // fields is set, so it forwards a single event kind.
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the COM object and returns a cookie identifying this
                // subscription; if it throws, the finally block still releases the lock and the
                // helper is never added to the list.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // The cookie is kept on the helper because Unadvise needs it later, both in the
                // remove method and in ReleaseConnectionPoint.
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_USBDeviceDisconnectDelegate = handler;
                // The list is what the remove methods and ReleaseConnectionPoint scan; a helper
                // missing from it could never be unadvised by this class.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes the first helper whose USB device disconnect delegate equals the given
        /// handler. If no helper matches, or no session is open, nothing changes and no error is
        /// raised.
        /// </summary>
        public void remove_USBDeviceDisconnect(_DMintControllerEvents_USBDeviceDisconnectEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                // The list is null when no session is open; count is then 0, the loop body never
                // runs, and the call is a no-op.
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    // Helpers for other events leave this field null and are skipped; Equals
                    // compares delegates by target and method, so a separately created delegate
                    // for the same method still matches.
                    if (((sinkHelper.m_USBDeviceDisconnectDelegate != null) 
                                && sinkHelper.m_USBDeviceDisconnectDelegate.Equals(handler))) {
                        // The helper is taken out of the list before Unadvise is called, so it is
                        // not unadvised again by ReleaseConnectionPoint.
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // count is the size before removal, so 1 means the list is now empty. With
                        // two handlers subscribed, removing the first sees count 2 and keeps the
                        // connection point; removing the second sees count 1 and releases it.
                        if ((count == 1)) {
                            // ReleaseComObject drops the runtime callable wrapper's reference to
                            // the connection point once no helper needs it.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            // Clearing both fields returns the provider to its starting state, so
                            // the next add call runs Init again.
                            this.m_aEventSinkHelpers = null;
                        }
                        // The loop stops after the first match, because the index is stale after
                        // RemoveAt; a handler added twice needs two remove calls.
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the move buffer full event with its own helper and cookie, in
        /// the same way as the other add methods.
        /// </summary>
        public void add_MoveBufferFull(_DMintControllerEvents_MoveBufferFullEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // Opens a new session on first use or after the last subscription was dropped.
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                // The returned cookie is the only handle for later unregistering this
                // subscription.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only this delegate field is set, so this helper reacts only to the move buffer
                // full event.
                sinkHelper.m_MoveBufferFullDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose move buffer full delegate equals the handler; an unknown
        /// handler or a closed session leaves everything as it was.
        /// </summary>
        public void remove_MoveBufferFull(_DMintControllerEvents_MoveBufferFullEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                // A released or never-opened session gives a null list and a count of 0.
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_MoveBufferFullDelegate != null) 
                                && sinkHelper.m_MoveBufferFullDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // The size before removal was 1, so no helper is left and the connection
                        // point is released.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        // Only one matching subscription is removed per call.
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the knife event; repeated adds of the same handler each create a
        /// separate COM subscription.
        /// </summary>
        public void add_KnifeEvent(_DMintControllerEvents_KnifeEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper as a sink on the shared connection point.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The helper carries just this event's delegate; its other delegate fields stay
                // null.
                sinkHelper.m_KnifeEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one subscription whose knife event delegate equals the handler, matching by
        /// delegate equality.
        /// </summary>
        public void remove_KnifeEvent(_DMintControllerEvents_KnifeEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    // A null delegate means the helper belongs to another event and is passed
                    // over.
                    if (((sinkHelper.m_KnifeEventDelegate != null) 
                                && sinkHelper.m_KnifeEventDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Releases the connection point when the removed helper was the last one
                        // in the list.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the reset event with a new sink helper and its own cookie.
        /// </summary>
        public void add_ResetEvent(_DMintControllerEvents_ResetEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                // A failure here leaves the list unchanged, since the helper is added only after
                // Advise returns.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ResetEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Unsubscribes the first helper whose reset event delegate equals the handler.
        /// </summary>
        public void remove_ResetEvent(_DMintControllerEvents_ResetEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_ResetEventDelegate != null) 
                                && sinkHelper.m_ResetEventDelegate.Equals(handler))) {
                        // The helper leaves the list first, then its cookie is used to end the COM
                        // subscription.
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // An emptied list closes the session so no connection point is held
                        // without subscribers.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the unknown event through a dedicated sink helper.
        /// </summary>
        public void add_UnknownEvent(_DMintControllerEvents_UnknownEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                // Each call produces a distinct cookie for this helper's subscription.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_UnknownEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one subscription whose unknown event delegate equals the handler; no match means
        /// no change.
        /// </summary>
        public void remove_UnknownEvent(_DMintControllerEvents_UnknownEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_UnknownEventDelegate != null) 
                                && sinkHelper.m_UnknownEventDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // count was captured before removal, so 1 here means the last helper is
                        // gone.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the DPR event; the connection point is opened if needed.
        /// </summary>
        public void add_DPREvent(_DMintControllerEvents_DPREventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                // The helper becomes a live sink as soon as Advise returns, before its delegate
                // field is filled in.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DPREventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose DPR event delegate equals the handler.
        /// </summary>
        public void remove_DPREvent(_DMintControllerEvents_DPREventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_DPREventDelegate != null) 
                                && sinkHelper.m_DPREventDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // With the list empty, the connection point and list are cleared so a
                        // later add starts a new session.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the move buffer low event via its own sink helper.
        /// </summary>
        public void add_MoveBufferLowEvent(_DMintControllerEvents_MoveBufferLowEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Setting only this delegate ties the helper to the move buffer low event.
                sinkHelper.m_MoveBufferLowEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one matching move buffer low subscription, if any.
        /// </summary>
        public void remove_MoveBufferLowEvent(_DMintControllerEvents_MoveBufferLowEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_MoveBufferLowEventDelegate != null) 
                                && sinkHelper.m_MoveBufferLowEventDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Releases the session after its final helper is removed.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the axis idle event, opening the connection point on demand.
        /// </summary>
        public void add_AxisIdleEvent(_DMintControllerEvents_AxisIdleEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                // The cookie written here is what remove_AxisIdleEvent and ReleaseConnectionPoint
                // pass to Unadvise.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_AxisIdleEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose axis idle delegate equals the handler; a second equal
        /// subscription stays in place.
        /// </summary>
        public void remove_AxisIdleEvent(_DMintControllerEvents_AxisIdleEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_AxisIdleEventDelegate != null) 
                                && sinkHelper.m_AxisIdleEventDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Releases the connection point when this was the last subscription of any
                        // event kind.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the comms event with its own helper and cookie.
        /// </summary>
        public void add_CommsEvent(_DMintControllerEvents_CommsEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                // All events share the one connection point, so helpers for different events sit
                // side by side in the same list.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_CommsEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose comms event delegate equals the handler.
        /// </summary>
        public void remove_CommsEvent(_DMintControllerEvents_CommsEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_CommsEventDelegate != null) 
                                && sinkHelper.m_CommsEventDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // The release depends on the total helper count, not on how many comms
                        // handlers remain.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the input event; each call adds one helper to the shared list.
        /// </summary>
        public void add_InputEvent(_DMintControllerEvents_InputEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The helper forwards only the input event, as no other delegate field is set.
                sinkHelper.m_InputEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one input event subscription matching the handler by delegate equality.
        /// </summary>
        public void remove_InputEvent(_DMintControllerEvents_InputEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_InputEventDelegate != null) 
                                && sinkHelper.m_InputEventDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Last helper removed, so the connection point is released and both fields
                        // are cleared.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the stop switch event through a new sink helper.
        /// </summary>
        public void add_StopSwitchEvent(_DMintControllerEvents_StopSwitchEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                // Advise runs under the lock, so it cannot interleave with a release of the same
                // connection point.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_StopSwitchEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose stop switch delegate equals the handler.
        /// </summary>
        public void remove_StopSwitchEvent(_DMintControllerEvents_StopSwitchEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_StopSwitchEventDelegate != null) 
                                && sinkHelper.m_StopSwitchEventDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // The session closes only when no helper of any event remains.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the bus event, creating the connection point if none is open.
        /// </summary>
        public void add_BusEvent(_DMintControllerEvents_BusEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // This helper carries only the bus event delegate.
                sinkHelper.m_BusEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one bus event subscription whose delegate equals the handler.
        /// </summary>
        public void remove_BusEvent(_DMintControllerEvents_BusEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_BusEventDelegate != null) 
                                && sinkHelper.m_BusEventDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // An emptied list triggers release of the connection point.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the error event with its own helper and cookie.
        /// </summary>
        public void add_ErrorEvent(_DMintControllerEvents_ErrorEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The helper is tied to the error event alone.
                sinkHelper.m_ErrorEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose error event delegate equals the handler; nothing happens
        /// when none matches.
        /// </summary>
        public void remove_ErrorEvent(_DMintControllerEvents_ErrorEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_ErrorEventDelegate != null) 
                                && sinkHelper.m_ErrorEventDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Clearing both fields after the last removal makes the next add call Init
                        // again.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the fast input event through a new sink helper.
        /// </summary>
        public void add_FastInEvent(_DMintControllerEvents_FastInEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the fast input delegate is set on this helper.
                sinkHelper.m_FastInEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one fast input subscription matching the handler.
        /// </summary>
        public void remove_FastInEvent(_DMintControllerEvents_FastInEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_FastInEventDelegate != null) 
                                && sinkHelper.m_FastInEventDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Releases the connection point once the final helper is gone.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the timer event, opening the connection point on first use.
        /// </summary>
        public void add_TimerEvent(_DMintControllerEvents_TimerEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // The helper forwards only timer events.
                sinkHelper.m_TimerEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first helper whose timer event delegate equals the handler.
        /// </summary>
        public void remove_TimerEvent(_DMintControllerEvents_TimerEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_TimerEventDelegate != null) 
                                && sinkHelper.m_TimerEventDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // The session ends when the list it empties held one helper before
                        // removal.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Subscribes a handler to the serial receive event with its own helper and cookie.
        /// </summary>
        public void add_SerialReceiveEvent(_DMintControllerEvents_SerialReceiveEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    Init();
                }
                MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = new MintControls5236Lib._DMintControllerEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the serial receive delegate is set on this helper.
                sinkHelper.m_SerialReceiveEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes one serial receive subscription whose delegate equals the handler.
        /// </summary>
        public void remove_SerialReceiveEvent(_DMintControllerEvents_SerialReceiveEventEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                int i = 0;
                int count = (this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count;
                for (; (i < count); i = (i + 1)) {
                    MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((sinkHelper.m_SerialReceiveEventDelegate != null) 
                                && sinkHelper.m_SerialReceiveEventDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // Last helper removed, so the connection point is released and the list
                        // cleared.
                        if ((count == 1)) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Keeps the COM object as a connection point container and does not touch its connection
        /// points; the first add does that. The cast throws InvalidCastException if the object does
        /// not support that interface.
        /// </summary>
        public _DMintControllerEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Unadvises every helper still in the list and releases the connection point, all under
        /// the same lock as add and remove. When no session is open it does nothing, so calling it
        /// twice is harmless.
        /// </summary>
        private void ReleaseConnectionPoint() {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint != null)) {
                    // The list is non-null whenever the connection point is, because Init sets
                    // both and every release clears both.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1)) {
                        MintControls5236Lib._DMintControllerEvents_SinkHelper sinkHelper = ((MintControls5236Lib._DMintControllerEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Each cookie ends one COM subscription; after this loop no helper
                        // receives callbacks.
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    // Releasing the wrapper's reference after all Unadvise calls keeps the
                    // connection point alive while its cookies are still in use.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    // With both fields null, a later add starts a fresh session through Init.
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Ends all subscriptions and releases the connection point, then tells the runtime to skip
        /// finalization for this object; adding a handler afterwards opens a new session.
        /// </summary>
        public void Dispose() {
            ReleaseConnectionPoint();
            System.GC.SuppressFinalize(this);
        }
    }
}
