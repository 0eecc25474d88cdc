namespace AxSYNCTRLLib.Example
{
    using System;
    using System.Windows.Forms;
    using SYNCTRLLib;

    /// <summary>
    /// Creates the three controls, hands each the stand-in device that Windows' AxHost would
    /// create, and calls through the wrappers.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            AxSynAPICtrl api = new AxSynAPICtrl();
            AxSynDeviceCtrl device = new AxSynDeviceCtrl();
            AxSynDisplayCtrl display = new AxSynDisplayCtrl();
            api.OnNotify += (sender, e) => Console.WriteLine("OnNotify: reason {0}", (int)e.eReason);
            device.OnPacket += (sender, e) => Console.WriteLine("OnPacket from {0}", sender.GetType().Name);
            display.OnMessage += (sender, e) => Console.WriteLine("OnMessage: message {0}", (int)e.eMessage);
            // Attach must come before any forwarded call, because the wrapper has nothing to call
            // until its private ocx field is set.
            OcxHost.Attach(device, new SynDeviceCtrl());
            OcxHost.Attach(display, new SynDisplayCtrl(6000, 4000, 800, 600));

            device.Select(1);
            device.SetLongProperty((SynDeviceProperty)3, 250);
            Console.WriteLine("device property 3: {0}", device.GetLongProperty((SynDeviceProperty)3));
            device.ForceMotion(5, -5, 1);
            device.ForceMotion(2, 0, 0);
            Console.WriteLine("packets forced: {0}", device.LoadPacket(new SynPacketCtrl()));
            Array write = new byte[] { 0x10, 0x20, 0x30, 0x40 };
            Array read = null;
            device.BulkTransaction(4, ref write, 3, ref read);
            Console.WriteLine("bulk read: {0}", BitConverter.ToString((byte[])read));
            // 400 × 6000 / 800 gives touch x 3000, which scales back to pixel x 400.
            int touchX = display.get_TouchX(400);
            Console.WriteLine("pixel x 400 -> touch x {0} -> pixel x {1}", touchX, display.get_PixelX(touchX));

            new AxSynAPICtrlEventMulticaster(api).OnNotify((SynNotificationReason)2);
            new AxSynDeviceCtrlEventMulticaster(device).OnPacket();
            new AxSynDisplayCtrlEventMulticaster(display).OnMessage((SynDisplayMessage)5);

            try
            {
                new AxSynDeviceCtrl().Select(1);
            }
            catch (AxHost.InvalidActiveXStateException ex)
            {
                Console.WriteLine("unattached control: {0}: {1}", ex.GetType().Name, ex.Message);
            }
        }
    }
}
