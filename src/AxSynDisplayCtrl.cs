/*
 * Hosts a second ActiveX control through AxHost with the same pattern. AttachInterfaces stores the
 * ISynDisplayCtrl interface in ocx. Each public method throws InvalidActiveXStateException while
 * ocx is null and otherwise forwards its arguments and result unchanged. CreateSink and DetachSink
 * connect and disconnect the control's _ISynDisplayCtrlEvents source. OnMessage handlers receive a
 * _ISynDisplayCtrlEvents_OnMessageEvent whose eMessage field carries the control's message value,
 * rather than plain EventArgs.
 */
namespace AxSYNCTRLLib
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// OnMessage is the designer's default event; the CLSID here and the one in the constructor
    /// name the same COM class.
    /// </summary>
    [DefaultEvent("OnMessage")]
    [ClsidAttribute("{206d8f65-689b-40d0-8f07-8d974cd8884b}")]
    [DesignTimeVisible(true)]
    public class AxSynDisplayCtrl : AxHost
    {
        
        /// <summary>
        /// Null until AttachInterfaces casts the control successfully; every forwarding method
        /// tests it first.
        /// </summary>
        private SYNCTRLLib.ISynDisplayCtrl ocx;
        private AxSynDisplayCtrlEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Combined delegate of all OnMessage subscribers, or null when there are none. It is typed
        /// so that each handler gets the message argument.
        /// </summary>
        private _ISynDisplayCtrlEvents_OnMessageEventHandler OnOnMessageEvent;
        
        public AxSynDisplayCtrl() : 
                base("206d8f65-689b-40d0-8f07-8d974cd8884b")
        {
        }

        public event _ISynDisplayCtrlEvents_OnMessageEventHandler OnMessage
        {
            add {
                _ISynDisplayCtrlEvents_OnMessageEventHandler handler;
                _ISynDisplayCtrlEvents_OnMessageEventHandler existingHandler;
                // Compare-and-swap retry: the combined delegate is stored only if the field still
                // equals the snapshot. A concurrent change makes CompareExchange return a
                // different reference, so the loop recomputes from the new value.
                do 
                {
                    existingHandler = this.OnOnMessageEvent;
                    handler = (_ISynDisplayCtrlEvents_OnMessageEventHandler)System.Delegate.Combine(existingHandler, value);
                }
                    while ((object)existingHandler != 
                        (object)System.Threading.Interlocked.CompareExchange(ref this.OnOnMessageEvent, handler, existingHandler));
                    }
            remove {
                _ISynDisplayCtrlEvents_OnMessageEventHandler handler;
                _ISynDisplayCtrlEvents_OnMessageEventHandler existingHandler;
                // Removing a handler that was never added leaves the delegate unchanged, and
                // removing the last one sets the field back to null.
                do 
                {
                    existingHandler = this.OnOnMessageEvent;
                    handler = (_ISynDisplayCtrlEvents_OnMessageEventHandler)System.Delegate.Remove(existingHandler, value);
                }
                    while ((object)existingHandler != 
                        (object)System.Threading.Interlocked.CompareExchange(ref this.OnOnMessageEvent, handler, existingHandler));
            }
        }
        
        public virtual int GetLongProperty(SYNCTRLLib.SynDisplayProperty eProperty)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetLongProperty", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.GetLongProperty(eProperty);
            return retVal;
        }
        
        public virtual void SetLongProperty(SYNCTRLLib.SynDisplayProperty eProperty, int newVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetLongProperty", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetLongProperty(eProperty, newVal);
        }
        
        public virtual void Select(int lDeviceHandle)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Select", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Select(lDeviceHandle);
        }
        
        public virtual void Flush(SYNCTRLLib.SynFlushMethod eMethod)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Flush", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Flush(eMethod);
        }
        
        public virtual void Acquire(SYNCTRLLib.SynDisplayAquisitionMethod eMethod)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Acquire", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Acquire(eMethod);
        }
        
        public virtual void Unacquire()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Unacquire", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Unacquire();
        }
        
        /// <summary>
        /// The parameter is typed object, so no type check happens on this side before the value is
        /// handed to the COM call.
        /// </summary>
        public virtual void SendPicture(object pVal)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SendPicture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SendPicture(pVal);
        }
        
        /// <summary>
        /// The four get_ methods each map a single coordinate on one axis. get_PixelX and
        /// get_PixelY take touch values, get_TouchX and get_TouchY take pixel values, and each
        /// returns the control's answer unchanged.
        /// </summary>
        public virtual int get_PixelX(int lTouchX)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_PixelX", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.get_PixelX(lTouchX);
            return retVal;
        }
        
        public virtual int get_PixelY(int lTouchY)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_PixelY", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.get_PixelY(lTouchY);
            return retVal;
        }
        
        public virtual int get_TouchX(int lPixelX)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_TouchX", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.get_TouchX(lPixelX);
            return retVal;
        }
        
        public virtual int get_TouchY(int lPixelY)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_TouchY", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int retVal = this.ocx.get_TouchY(lPixelY);
            return retVal;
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
        
        /// <summary>
        /// Needs ocx already set so the connection can be made on the control. The multicaster
        /// built with this control is registered as the _ISynDisplayCtrlEvents sink, and any
        /// failure is caught, which leaves OnMessage without deliveries.
        /// </summary>
        protected override void CreateSink()
        {
            try 
            {
                this.eventMulticaster = new AxSynDisplayCtrlEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SYNCTRLLib._ISynDisplayCtrlEvents));
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// If CreateSink never created cookie, the exception from calling Disconnect is caught and
        /// nothing further happens.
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
        /// A failed cast is caught, so ocx stays null and later method calls throw
        /// InvalidActiveXStateException rather than failing here.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try 
            {
                this.ocx = ((SYNCTRLLib.ISynDisplayCtrl)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// Invokes every OnMessage subscriber in subscription order, passing sender and the event
        /// object unchanged; with no subscribers, no call is made.
        /// </summary>
        internal void RaiseOnOnMessage(object sender, _ISynDisplayCtrlEvents_OnMessageEvent e)
        {
            if ((this.OnOnMessageEvent != null))
            {
                this.OnOnMessageEvent(sender, e);
            }
        }
    }
}
