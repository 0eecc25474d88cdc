// Stand-in for the display behind the COM display control, which cannot be had here. It keeps
// what it is given and scales between touch and pixel units by the extents it is made with.
namespace SYNCTRLLib
{
    using System.Collections.Generic;

    public class SynDisplayCtrl : SynCtrlState, ISynDisplayCtrl
    {
        private Dictionary<SynDisplayProperty, int> properties = new Dictionary<SynDisplayProperty, int>();
        private int touchWidth;
        private int touchHeight;
        private int pixelWidth;
        private int pixelHeight;

        /// <summary>
        /// This stub takes its touch and pixel extents as constructor arguments. A COM object is
        /// created without arguments, so the interop class for the real control has no such
        /// constructor.
        /// </summary>
        public SynDisplayCtrl(int touchWidth, int touchHeight, int pixelWidth, int pixelHeight)
        {
            this.touchWidth = touchWidth;
            this.touchHeight = touchHeight;
            this.pixelWidth = pixelWidth;
            this.pixelHeight = pixelHeight;
        }

        public object Picture { get; private set; }

        public int GetLongProperty(SynDisplayProperty eProperty)
        {
            int value;
            this.properties.TryGetValue(eProperty, out value);
            return value;
        }

        public void SetLongProperty(SynDisplayProperty eProperty, int newVal)
        {
            this.properties[eProperty] = newVal;
        }

        public void SendPicture(object pVal)
        {
            this.Picture = pVal;
        }

        public void Flush(SynFlushMethod eMethod)
        {
            this.Picture = null;
        }

        public void Acquire(SynDisplayAquisitionMethod eMethod)
        {
            this.Acquired = true;
        }

        public int get_PixelX(int lTouchX)
        {
            return Scale(lTouchX, this.pixelWidth, this.touchWidth);
        }

        public int get_PixelY(int lTouchY)
        {
            return Scale(lTouchY, this.pixelHeight, this.touchHeight);
        }

        public int get_TouchX(int lPixelX)
        {
            return Scale(lPixelX, this.touchWidth, this.pixelWidth);
        }

        public int get_TouchY(int lPixelY)
        {
            return Scale(lPixelY, this.touchHeight, this.pixelHeight);
        }

        private static int Scale(int value, int toExtent, int fromExtent)
        {
            return ((int)(System.Math.Round((((double)(value)) * toExtent) / fromExtent)));
        }
    }
}
