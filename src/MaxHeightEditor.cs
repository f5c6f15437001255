/*
 * Measures the editor as the base Editor does, then passes the requested height through Clamp with
 * bounds 0 and MaxHeight. The requested width and the base minimum stay unchanged, and MaxHeight
 * defaults to 150.
 */
using MemoryCard.Extensions;
using Xamarin.Forms;

namespace MemoryCard
{
    /// <summary>
    /// An Editor that grows with its text (AutoSize) up to MaxHeight.
    /// </summary>
    public class MaxHeightEditor : Editor
    {
        public static readonly BindableProperty MaxHeightProperty =
            BindableProperty.Create(nameof(MaxHeight), typeof(double), typeof(MaxHeightEditor), 150.0);

        public double MaxHeight
        {
            get => (double)GetValue(MaxHeightProperty);
            set => SetValue(MaxHeightProperty, value);
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var size = base.OnMeasure(widthConstraint, heightConstraint);
            return new SizeRequest(new Size(size.Request.Width, size.Request.Height.Clamp(0, MaxHeight)), size.Minimum);
        }
    }
}
