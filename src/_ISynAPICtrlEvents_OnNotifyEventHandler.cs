namespace AxSYNCTRLLib
{
    /// <summary>
    ///Represents the method that will handle  events of type _ISynAPICtrlEvents_OnNotifyEventHandler.
    ///</summary>
    public delegate void _ISynAPICtrlEvents_OnNotifyEventHandler(object sender, _ISynAPICtrlEvents_OnNotifyEvent e);
}
