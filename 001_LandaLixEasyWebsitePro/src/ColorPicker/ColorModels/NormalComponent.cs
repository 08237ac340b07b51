using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace LandaLix.EasyWebsitePro.ColorPicker.ColorModels
{
    /// <summary>
    /// A colour component shown as the normal strip, against the plane of the other two components.
    /// </summary>
    public abstract class NormalComponent
    {
        /// <summary>
        /// true when the strip's colours don't depend on the other two components
        /// </summary>
        public abstract bool IsNormalIndependantOfColor { get; }

        /// <summary>
        /// Draws the normal strip for the given colour.
        /// </summary>
        public abstract void UpdateNormalBitmap(WriteableBitmap bitmap, Color color);

        /// <summary>
        /// Draws the colour plane for the given value of this component.
        /// </summary>
        public abstract void UpdateColorPlaneBitmap(WriteableBitmap bitmap, int normalComponentValue);

        public abstract Color ColorAtPoint(Point selectionPoint, int colorComponentValue);

        public abstract Point PointFromColor(Color color);

        public abstract int MinValue { get; }

        public abstract int MaxValue { get; }

        public abstract int Value(Color color);

        public abstract string Name { get; }
    }
}
