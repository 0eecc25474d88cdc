namespace AxSYNCTRLLib.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using SYNCTRLLib;
    using Xunit;

    public class WrapperTests
    {
        /// <summary>
        /// Opens the host callbacks that AxHost calls on Windows.
        /// </summary>
        private class HostedDeviceCtrl : AxSynDeviceCtrl
        {
            /// <summary>
            /// Runs attach, sink and detach in the order AxHost calls them. The test needs each
            /// step to return without throwing even though no COM object exists.
            /// </summary>
            public void Host()
            {
                this.AttachInterfaces();
                this.CreateSink();
                this.DetachSink();
            }
        }

        private class HostedDisplayCtrl : AxSynDisplayCtrl
        {
            public void Host()
            {
                this.AttachInterfaces();
                this.CreateSink();
                this.DetachSink();
            }
        }

        [Fact]
        public void OnPacketReachesHandlersUntilRemoved()
        {
            AxSynDeviceCtrl control = new AxSynDeviceCtrl();
            List<object> senders = new List<object>();
            EventHandler handler = (sender, e) => senders.Add(sender);
            control.OnPacket += handler;
            new AxSynDeviceCtrlEventMulticaster(control).OnPacket();
            // After removal, the second raise must reach no handler, so senders holds the control
            // exactly once.
            control.OnPacket -= handler;
            new AxSynDeviceCtrlEventMulticaster(control).OnPacket();
            Assert.Equal(new object[] { control }, senders);
        }

        [Fact]
        public void OnMessageCarriesTheMessage()
        {
            AxSynDisplayCtrl control = new AxSynDisplayCtrl();
            object sender = null;
            SynDisplayMessage message = 0;
            control.OnMessage += (s, e) => { sender = s; message = e.eMessage; };
            // The sender must be the wrapper, not the multicaster that raised the event.
            new AxSynDisplayCtrlEventMulticaster(control).OnMessage((SynDisplayMessage)7);
            Assert.Same(control, sender);
            Assert.Equal((SynDisplayMessage)7, message);
        }

        [Fact]
        public void OnNotifyCarriesTheReason()
        {
            AxSynAPICtrl control = new AxSynAPICtrl();
            object sender = null;
            SynNotificationReason reason = 0;
            control.OnNotify += (s, e) => { sender = s; reason = e.eReason; };
            new AxSynAPICtrlEventMulticaster(control).OnNotify((SynNotificationReason)3);
            Assert.Same(control, sender);
            Assert.Equal((SynNotificationReason)3, reason);
        }

        [Fact]
        public void UnattachedControlsThrowAndHostFailuresAreSwallowed()
        {
            HostedDeviceCtrl device = new HostedDeviceCtrl();
            HostedDisplayCtrl display = new HostedDisplayCtrl();
            device.Host();
            display.Host();
            // Host attached nothing, so ocx is still unset and forwarded calls throw.
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => device.Select(1));
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => display.get_PixelX(1));
        }

        [Fact]
        public void DeviceCallsReachTheDevice()
        {
            AxSynDeviceCtrl control = new AxSynDeviceCtrl();
            OcxHost.Attach(control, new SynDeviceCtrl());
            control.SetLongProperty((SynDeviceProperty)2, 40);
            control.SetAddressableProperty((SynDeviceProperty)2, 5, 9);
            Array write = new byte[] { 1, 2, 3 };
            Array read = new byte[0];
            Array before = read;
            control.BulkTransaction(3, ref write, 2, ref read);
            Assert.Equal(40, control.GetLongProperty((SynDeviceProperty)2));
            Assert.Equal(9, control.GetAddressableProperty((SynDeviceProperty)2, 5));
            Assert.Equal(0, control.GetAddressableProperty((SynDeviceProperty)2, 6));
            Assert.NotSame(before, read);
            Assert.Equal(new byte[] { 1, 2 }, read);
        }

        [Fact]
        public void DisplayCallsReachTheDisplay()
        {
            AxSynDisplayCtrl control = new AxSynDisplayCtrl();
            OcxHost.Attach(control, new SynDisplayCtrl(6000, 4000, 800, 600));
            control.SetLongProperty((SynDisplayProperty)1, 12);
            Assert.Equal(12, control.GetLongProperty((SynDisplayProperty)1));
            // The second point tests rounding. 799 × 6000 / 800 = 5992.5 rounds half to even to
            // 5992, both in Math.Round and in the precision-0 assert, and 5992 × 800 / 6000 ≈
            // 798.93 rounds back to 799. Likewise, 599 gives 3993.33, then 3993, then 598.95, then
            // 599.
            foreach (int[] point in new int[][] { new int[] { 400, 200 }, new int[] { 799, 599 } })
            {
                int touchX = control.get_TouchX(point[0]);
                int touchY = control.get_TouchY(point[1]);
                Assert.Equal(point[0] * 6000.0 / 800, touchX, 0);
                Assert.Equal(point[1] * 4000.0 / 600, touchY, 0);
                Assert.Equal(point[0], control.get_PixelX(touchX));
                Assert.Equal(point[1], control.get_PixelY(touchY));
            }
        }
    }
}
