namespace AxSYNCTRLLib
{
    /// <summary>
    ///Event Interface for ISynDisplayCtrlEvents eventsOnMessage
    ///</summary>
    public class _ISynDisplayCtrlEvents_OnMessageEvent
    {
        
        /// <summary>
        ///Constructor for _ISynDisplayCtrlEvents_OnMessageEvent.  
        ///</summary>
        ///<param name="eMessage">
        ///Parameter eMessage of type SYNCTRLLib.SynDisplayMessage
        ///</param>
        public _ISynDisplayCtrlEvents_OnMessageEvent(SYNCTRLLib.SynDisplayMessage eMessage)
        {
            // A public field with no validation; it holds whatever message value the control
            // reported.
            this.eMessage = eMessage;
        }
        
        /// <summary>
        ///Parameter eMessage of type SYNCTRLLib.SynDisplayMessage.
        ///</summary>
        public SYNCTRLLib.SynDisplayMessage eMessage;
    }
}
