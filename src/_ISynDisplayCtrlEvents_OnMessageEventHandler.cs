namespace AxSYNCTRLLib
{
    /// <summary>
    ///Represents the method that will handle  events of type _ISynDisplayCtrlEvents_OnMessageEventHandler.
    ///</summary>
    public delegate void _ISynDisplayCtrlEvents_OnMessageEventHandler(object sender, _ISynDisplayCtrlEvents_OnMessageEvent e);
}
