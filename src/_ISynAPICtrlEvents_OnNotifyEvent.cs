namespace AxSYNCTRLLib
{
    /// <summary>
    ///Event Interface for ISynAPICtrlEvents eventsOnNotify
    ///</summary>
    public class _ISynAPICtrlEvents_OnNotifyEvent
    {
        
        /// <summary>
        ///Constructor for _ISynAPICtrlEvents_OnNotifyEvent.  
        ///</summary>
        ///<param name="eReason">
        ///Parameter eReason of type SYNCTRLLib.SynNotificationReason
        ///</param>
        public _ISynAPICtrlEvents_OnNotifyEvent(SYNCTRLLib.SynNotificationReason eReason)
        {
            this.eReason = eReason;
        }
        
        /// <summary>
        ///Parameter eReason of type SYNCTRLLib.SynNotificationReason.
        ///</summary>
        public SYNCTRLLib.SynNotificationReason eReason;
    }
}
