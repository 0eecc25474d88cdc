// Stand-in for the touch device behind the COM device control, which cannot be had here. It keeps
// what it is given and gives it back; it is not the device's own logic.
namespace SYNCTRLLib
{
    using System.Collections.Generic;

    public class SynDeviceCtrl : SynCtrlState, ISynDeviceCtrl
    {
        private Dictionary<SynDeviceProperty, int> properties = new Dictionary<SynDeviceProperty, int>();
        private Dictionary<KeyValuePair<SynDeviceProperty, int>, int> addressable = new Dictionary<KeyValuePair<SynDeviceProperty, int>, int>();
        private int packets;

        public int GetLongProperty(SynDeviceProperty eProperty)
        {
            int value;
            return ((this.properties.TryGetValue(eProperty, out value)) ? value : this.GetLongPropertyDefault(eProperty));
        }

        public void SetLongProperty(SynDeviceProperty eProperty, int newVal)
        {
            this.properties[eProperty] = newVal;
        }

        /// <summary>
        /// Every property of this device starts at 0.
        /// </summary>
        public int GetLongPropertyDefault(SynDeviceProperty eProperty)
        {
            return 0;
        }

        public string GetStringProperty(SynDeviceProperty eProperty)
        {
            return this.GetLongProperty(eProperty).ToString();
        }

        public int GetAddressableProperty(SynDeviceProperty eProperty, int lAddress)
        {
            int value;
            this.addressable.TryGetValue(new KeyValuePair<SynDeviceProperty, int>(eProperty, lAddress), out value);
            return value;
        }

        public void SetAddressableProperty(SynDeviceProperty eProperty, int lAddress, int newVal)
        {
            this.addressable[new KeyValuePair<SynDeviceProperty, int>(eProperty, lAddress)] = newVal;
        }

        /// <summary>
        /// Gives the number of packets forced so far.
        /// </summary>
        public int LoadPacket(SynPacketCtrl pPacket)
        {
            return this.packets;
        }

        public void ForceMotion(int lDeltaX, int lDeltaY, int lButtonState)
        {
            this.packets++;
        }

        public void ForceMotionWithWheel(int lDeltaX, int lDeltaY, int lButtonState, int lDeltaWheel)
        {
            this.packets++;
        }

        public void ForcePacket(SynPacketCtrl pPacket)
        {
            this.packets++;
        }

        public void Acquire(int lFlags)
        {
            this.Acquired = true;
        }

        public void BulkTransaction(int ulWriteLength, ref System.Array write, int ulReadLength, ref System.Array read)
        {
            read = Loopback(ulWriteLength, write, ulReadLength);
        }

        public void DiagnosticTransaction(int ulWriteLength, ref System.Array write, int ulReadLength, ref System.Array read)
        {
            read = Loopback(ulWriteLength, write, ulReadLength);
        }

        /// <summary>
        /// A new array of ulReadLength bytes that starts with what was written.
        /// </summary>
        private static System.Array Loopback(int ulWriteLength, System.Array write, int ulReadLength)
        {
            byte[] read = new byte[ulReadLength];
            System.Array.Copy(write, read, System.Math.Min(ulWriteLength, ulReadLength));
            return read;
        }
    }
}
