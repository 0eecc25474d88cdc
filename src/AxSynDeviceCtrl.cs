/*
 * Hosts an ActiveX control inside Windows Forms through AxHost and exposes its COM interface as
 * ordinary .NET methods plus one OnPacket event. AttachInterfaces casts the created control to the
 * interface and stores it in ocx. Every public method first checks ocx and throws
 * InvalidActiveXStateException while it is null; otherwise it forwards its arguments unchanged and
 * returns the control's result. CreateSink registers a multicaster against the control's event
 * interface through a ConnectionPointCookie, and DetachSink disconnects that cookie. Event
 * subscriptions live in one delegate field that add and remove update without locks.
 */
namespace AxSYNCTRLLib
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// DefaultEvent makes OnPacket the event the designer wires up by default. The CLSID in
    /// ClsidAttribute matches the string the constructor passes to AxHost, so both name the same
    /// COM class.
    /// </summary>
    [DefaultEvent("OnPacket")]
    [ClsidAttribute("{2060435e-ab52-49e1-a2ea-5d31645887cf}")]
    [DesignTimeVisible(true)]
    public class AxSynDeviceCtrl : AxHost
    {
        
        /// <summary>
        /// Typed COM interface of the hosted control. It stays null until AttachInterfaces
        /// succeeds, and a failed cast leaves it null, which makes every forwarding method throw.
        /// </summary>
        private SYNCTRLLib.ISynDeviceCtrl ocx;
        private AxSynDeviceCtrlEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection to the control's event source, created in CreateSink and released in
        /// DetachSink; it is null if CreateSink did not get that far.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegate for OnPacket, holding every subscribed handler as one combined
        /// delegate, or null when there are none.
        /// </summary>
        private System.EventHandler OnOnPacketEvent;
        
        public AxSynDeviceCtrl() : 
                base("2060435e-ab52-49e1-a2ea-5d31645887cf")
        {
        }

        public event System.EventHandler OnPacket
        {
            add {
                EventHandler handler;
                EventHandler existingHandler;
                // Lock-free update: take a snapshot, build the combined delegate, and publish it
                // only if the field still holds the snapshot. If another thread changed the field
                // in the meantime, CompareExchange returns the newer value, the comparison fails,
                // and the loop retries with that value, so no concurrent subscription is lost.
                do 
                {
                    existingHandler = this.OnOnPacketEvent;
                    handler = (EventHandler)System.Delegate.Combine(existingHandler, value);
                }
                    while ((object)existingHandler != 
                        (object)System.Threading.Interlocked.CompareExchange(ref this.OnOnPacketEvent, handler, existingHandler));
                    }
            remove {
                EventHandler handler;
                EventHandler existingHandler;
                // Same retry loop as add. Delegate.Remove drops the last occurrence of value and
                // returns the list unchanged if value was never added. It returns null once the
                // last handler goes, so the field goes back to null with no subscribers.
                do 
                {
                    existingHandler = this.OnOnPacketEvent;
                    handler = (EventHandler)System.Delegate.Remove(existingHandler, value);
                }
                    while ((object)existingHandler != 
                        (object)System.Threading.Interlocked.CompareExchange(ref this.OnOnPacketEvent, handler, existingHandler));
            }
        }
        
        public virtual void Select(int lDeviceHandle)
        {
            // Guard shared by every forwarding method. ocx is null before AttachInterfaces has
            // stored the interface, so a call made before the control exists fails here with an
            // InvalidActiveXStateException that names the method, instead of a
            // NullReferenceException.
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Select", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Select(lDeviceHandle);
        }
        
        public virtual int GetLongProperty(SYNCTRLLib.SynDeviceProperty eProperty)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetLongProperty", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.GetLongProperty(eProperty);
            return retVal;
        }
        
        public virtual void SetLongProperty(SYNCTRLLib.SynDeviceProperty eProperty, int newVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetLongProperty", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetLongProperty(eProperty, newVal);
        }
        
        public virtual string GetStringProperty(SYNCTRLLib.SynDeviceProperty eProperty)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetStringProperty", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string retVal = this.ocx.GetStringProperty(eProperty);
            return retVal;
        }
        
        public virtual int LoadPacket(SYNCTRLLib.SynPacketCtrl pPacket)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("LoadPacket", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.LoadPacket(pPacket);
            return retVal;
        }
        
        public virtual void ForceMotion(int lDeltaX, int lDeltaY, int lButtonState)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ForceMotion", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ForceMotion(lDeltaX, lDeltaY, lButtonState);
        }
        
        public virtual void ForcePacket(SYNCTRLLib.SynPacketCtrl pPacket)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ForcePacket", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ForcePacket(pPacket);
        }
        
        public virtual void Acquire(int lFlags)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Acquire", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Acquire(lFlags);
        }
        
        public virtual void Unacquire()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Unacquire", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Unacquire();
        }
        
        public virtual void Activate()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Activate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Activate();
        }
        
        public virtual void Deactivate()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Deactivate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Deactivate();
        }

        public virtual int GetLongPropertyDefault(SYNCTRLLib.SynDeviceProperty eProperty)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetLongPropertyDefault", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.GetLongPropertyDefault(eProperty);
            return retVal;
        }
        
        /// <summary>
        /// Both arrays are passed by ref, so any array the COM call assigns back into write or read
        /// replaces the caller's variable after return. The length arguments are forwarded as
        /// given, with no check against the arrays' sizes here.
        /// </summary>
        public virtual void BulkTransaction(int ulWriteLength, ref System.Array write, int ulReadLength, ref System.Array read)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BulkTransaction", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.BulkTransaction(ulWriteLength, ref write, ulReadLength, ref read);
        }
        
        public virtual void DiagnosticTransaction(int ulWriteLength, ref System.Array write, int ulReadLength, ref System.Array read)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DiagnosticTransaction", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DiagnosticTransaction(ulWriteLength, ref write, ulReadLength, ref read);
        }
        
        /// <summary>
        /// Reads a property keyed by both the property and an address and returns the control's
        /// value unchanged; SetAddressableProperty below writes with the same two keys.
        /// </summary>
        public virtual int GetAddressableProperty(SYNCTRLLib.SynDeviceProperty eProperty, int lAddress)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAddressableProperty", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.GetAddressableProperty(eProperty, lAddress);
            return retVal;
        }
        
        public virtual void SetAddressableProperty(SYNCTRLLib.SynDeviceProperty eProperty, int lAddress, int newVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetAddressableProperty", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetAddressableProperty(eProperty, lAddress, newVal);
        }
        
        /// <summary>
        /// Same as ForceMotion with a fourth wheel delta, forwarded unchanged.
        /// </summary>
        public virtual void ForceMotionWithWheel(int lDeltaX, int lDeltaY, int lButtonState, int lDeltaWheel)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ForceMotionWithWheel", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ForceMotionWithWheel(lDeltaX, lDeltaY, lButtonState, lDeltaWheel);
        }
        
        /// <summary>
        /// Needs ocx from AttachInterfaces as the connection source; the multicaster, built with
        /// this control, becomes the sink for _ISynDeviceCtrlEvents. Any exception is caught, so a
        /// failed connection leaves cookie unset and OnPacket handlers are never called.
        /// </summary>
        protected override void CreateSink()
        {
            try 
            {
                this.eventMulticaster = new AxSynDeviceCtrlEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SYNCTRLLib._ISynDeviceCtrlEvents));
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// If CreateSink failed and cookie is null, the exception from Disconnect is caught and the
        /// method returns quietly.
        /// </summary>
        protected override void DetachSink()
        {
            try 
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// GetOcx returns the underlying control object, and every forwarding method relies on the
        /// cast to ISynDeviceCtrl. If the cast throws, the exception is caught and ocx stays null.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try 
            {
                this.ocx = ((SYNCTRLLib.ISynDeviceCtrl)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// Delivery point for OnPacket: passes sender and e unchanged to every subscribed handler
        /// in subscription order, and does nothing when none are subscribed.
        /// </summary>
        internal void RaiseOnOnPacket(object sender, System.EventArgs e)
        {
            if ((this.OnOnPacketEvent != null))
            {
                this.OnOnPacketEvent(sender, e);
            }
        }
    }
}
