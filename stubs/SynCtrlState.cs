// Part of the stand-ins for the device and the display behind the COM controls: the selection,
// acquisition and activation state that both keep.
namespace SYNCTRLLib
{
    public abstract class SynCtrlState
    {
        public int DeviceHandle { get; private set; }
        public bool Acquired { get; protected set; }
        public bool Active { get; private set; }

        public void Select(int lDeviceHandle)
        {
            this.DeviceHandle = lDeviceHandle;
        }

        public void Unacquire()
        {
            this.Acquired = false;
        }

        public void Activate()
        {
            this.Active = true;
        }

        public void Deactivate()
        {
            this.Active = false;
        }
    }
}
