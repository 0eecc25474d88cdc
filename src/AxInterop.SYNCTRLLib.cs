namespace AxSYNCTRLLib
{
    /// <summary>
    /// No class interface is generated, so COM sees only the event interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxSynAPICtrlEventMulticaster : SYNCTRLLib._ISynAPICtrlEvents
    {
        private AxSynAPICtrl parent;

        public AxSynAPICtrlEventMulticaster(AxSynAPICtrl parent)
        {
            this.parent = parent;
        }

        public virtual void OnNotify(SYNCTRLLib.SynNotificationReason eReason)
        {
            // The wrapper, not this sink, is the event's sender.
            parent.RaiseOnOnNotify(parent, new _ISynAPICtrlEvents_OnNotifyEvent(eReason));
        }
    }
}
