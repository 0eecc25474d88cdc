/*
 * Three sink classes receive events from COM controls and hand each one to the wrapper given to
 * their constructor, which raises it as a .NET event with itself as sender. The wrapper is not
 * checked for null, so a null wrapper makes every event throw.
 */
namespace AxSYNCTRLLib
{
    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented event interface to COM, with no
    /// generated class interface.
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
            // The reason value is wrapped in an event-args object so handlers get the usual
            // sender-and-args signature.
            parent.RaiseOnOnNotify(parent, new _ISynAPICtrlEvents_OnNotifyEvent(eReason));
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxSynDeviceCtrlEventMulticaster : SYNCTRLLib._ISynDeviceCtrlEvents
    {
        private AxSynDeviceCtrl _parent;
        public AxSynDeviceCtrlEventMulticaster(AxSynDeviceCtrl parent)
        {
            this._parent = parent;
        }
        public virtual void OnPacket()
        {
            // A packet event carries no data, so an empty EventArgs is passed.
            System.EventArgs e = new System.EventArgs();
            _parent.RaiseOnOnPacket(_parent, e);
        }
    }

    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxSynDisplayCtrlEventMulticaster : SYNCTRLLib._ISynDisplayCtrlEvents
    {
        private AxSynDisplayCtrl _parent;
        public AxSynDisplayCtrlEventMulticaster(AxSynDisplayCtrl parent)
        {
            this._parent = parent;
        }
        public virtual void OnMessage(SYNCTRLLib.SynDisplayMessage eMessage)
        {
            // The message value travels to handlers inside this args object.
            _ISynDisplayCtrlEvents_OnMessageEvent e = new _ISynDisplayCtrlEvents_OnMessageEvent(eMessage);
            _parent.RaiseOnOnMessage(_parent, e);
        }
    }
}
