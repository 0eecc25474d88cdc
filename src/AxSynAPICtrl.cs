/*
 * Hosts the API COM control in Windows Forms and turns its notifications into a .NET event. AxHost
 * creates the control from the CLSID passed to the base constructor and calls AttachInterfaces,
 * which stores the control in ocx. CreateSink then connects a multicaster to the control's
 * _ISynAPICtrlEvents connection point and keeps the cookie that DetachSink disconnects. Handlers
 * added through OnNotify are combined into one delegate field, which RaiseOnOnNotify invokes.
 */
namespace AxSYNCTRLLib
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// Windows Forms host for the API control. It follows the same pattern as the display
    /// wrapper; it forwards no methods, and raises OnNotify when the control notifies.
    /// </summary>
    [DefaultEvent("OnNotify")]
    [ClsidAttribute("{0afe8745-3e90-4e34-9b94-2c80135a2123}")]
    [DesignTimeVisible(true)]
    public class AxSynAPICtrl : AxHost
    {
        
        /// <summary>
        /// Stays null when GetOcx fails or returns an object without ISynAPICtrl, because
        /// AttachInterfaces swallows the exception.
        /// </summary>
        private SYNCTRLLib.ISynAPICtrl ocx;
        private AxSynAPICtrlEventMulticaster eventMulticaster;
        private AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Null while no handler is subscribed; otherwise it holds the combined invocation list.
        /// </summary>
        private _ISynAPICtrlEvents_OnNotifyEventHandler OnOnNotifyEvent;
        
        public AxSynAPICtrl() : 
                base("0afe8745-3e90-4e34-9b94-2c80135a2123")
        {
        }

        public event _ISynAPICtrlEvents_OnNotifyEventHandler OnNotify
        {
            // Delegates are immutable, so Combine builds a new list. CompareExchange stores it
            // only if the field still holds the list just read; if another thread swapped the
            // field in between, the loop retries, so concurrent adds and removes are not lost.
            add {
                _ISynAPICtrlEvents_OnNotifyEventHandler handler;
                _ISynAPICtrlEvents_OnNotifyEventHandler existingHandler;
                do 
                {
                    existingHandler = this.OnOnNotifyEvent;
                    handler = (_ISynAPICtrlEvents_OnNotifyEventHandler)System.Delegate.Combine(existingHandler, value);
                }
                    while ((object)existingHandler != 
                        (object)System.Threading.Interlocked.CompareExchange(ref this.OnOnNotifyEvent, handler, existingHandler));
                    }
            remove {
                _ISynAPICtrlEvents_OnNotifyEventHandler handler;
                _ISynAPICtrlEvents_OnNotifyEventHandler existingHandler;
                do 
                {
                    existingHandler = this.OnOnNotifyEvent;
                    // Removing a handler that is not in the list leaves the list as it is, and
                    // removing the last handler sets the field to null.
                    handler = (_ISynAPICtrlEvents_OnNotifyEventHandler)System.Delegate.Remove(existingHandler, value);
                }
                    while ((object)existingHandler != 
                        (object)System.Threading.Interlocked.CompareExchange(ref this.OnOnNotifyEvent, handler, existingHandler));
            }
        }
        
        /// <summary>
        /// Subscribes to _ISynAPICtrlEvents. Failures are swallowed, which leaves OnNotify
        /// silent and reports nothing.
        /// </summary>
        protected override void CreateSink()
        {
            try 
            {
                this.eventMulticaster = new AxSynAPICtrlEventMulticaster(this);
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SYNCTRLLib._ISynAPICtrlEvents));
            }
            catch (System.Exception )
            {
            }
        }
        
        protected override void DetachSink()
        {
            try 
            {
                // Throws NullReferenceException, swallowed here, when CreateSink failed before it
                // set cookie.
                this.cookie.Disconnect();
            }
            catch (System.Exception )
            {
            }
        }
        
        protected override void AttachInterfaces()
        {
            try 
            {
                this.ocx = ((SYNCTRLLib.ISynAPICtrl)(this.GetOcx()));
            }
            catch (System.Exception )
            {
            }
        }
        
        /// <summary>
        /// The event object carries the notification reason from the control.
        /// </summary>
        internal void RaiseOnOnNotify(object sender, _ISynAPICtrlEvents_OnNotifyEvent e)
        {
            if ((this.OnOnNotifyEvent != null))
            {
                this.OnOnNotifyEvent(sender, e);
            }
        }
    }
}
