// Stand-in for the COM type library's interop assembly (Interop.SYNCTRLLib), which comes with
// the installed control and cannot be had here. It holds only the types and members that the
// wrappers in src/ call; on Windows the interop generated from the installed control replaces it.
namespace SYNCTRLLib
{
    /// <summary>
    /// These enums declare no members here, so callers cast bare numbers to them. The interop
    /// generated from the type library gives each enum the named values that the control defines.
    /// </summary>
    public enum SynDeviceProperty { }
    public enum SynDisplayProperty { }
    public enum SynFlushMethod { }
    public enum SynDisplayAquisitionMethod { }
    public enum SynDisplayMessage { }
    public enum SynNotificationReason { }

    public class SynPacketCtrl
    {
    }

    public interface ISynDeviceCtrl
    {
        void Select(int lDeviceHandle);
        int GetLongProperty(SynDeviceProperty eProperty);
        void SetLongProperty(SynDeviceProperty eProperty, int newVal);
        string GetStringProperty(SynDeviceProperty eProperty);
        int LoadPacket(SynPacketCtrl pPacket);
        void ForceMotion(int lDeltaX, int lDeltaY, int lButtonState);
        void ForcePacket(SynPacketCtrl pPacket);
        void Acquire(int lFlags);
        void Unacquire();
        void Activate();
        void Deactivate();
        int GetLongPropertyDefault(SynDeviceProperty eProperty);
        void BulkTransaction(int ulWriteLength, ref System.Array write, int ulReadLength, ref System.Array read);
        void DiagnosticTransaction(int ulWriteLength, ref System.Array write, int ulReadLength, ref System.Array read);
        int GetAddressableProperty(SynDeviceProperty eProperty, int lAddress);
        void SetAddressableProperty(SynDeviceProperty eProperty, int lAddress, int newVal);
        void ForceMotionWithWheel(int lDeltaX, int lDeltaY, int lButtonState, int lDeltaWheel);
    }

    public interface ISynDisplayCtrl
    {
        int GetLongProperty(SynDisplayProperty eProperty);
        void SetLongProperty(SynDisplayProperty eProperty, int newVal);
        void Select(int lDeviceHandle);
        void Flush(SynFlushMethod eMethod);
        void Acquire(SynDisplayAquisitionMethod eMethod);
        void Unacquire();
        void SendPicture(object pVal);
        int get_PixelX(int lTouchX);
        int get_PixelY(int lTouchY);
        int get_TouchX(int lPixelX);
        int get_TouchY(int lPixelY);
        void Activate();
        void Deactivate();
    }

    public interface ISynAPICtrl
    {
    }

    public interface _ISynDeviceCtrlEvents
    {
        void OnPacket();
    }

    public interface _ISynDisplayCtrlEvents
    {
        void OnMessage(SynDisplayMessage eMessage);
    }

    public interface _ISynAPICtrlEvents
    {
        void OnNotify(SynNotificationReason eReason);
    }
}
