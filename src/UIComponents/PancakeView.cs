/*
 * A content view whose background is a vertical linear gradient built from two bindable colours.
 * Changing either colour rebuilds the whole brush from both current values, so the two can be set
 * in any order and the brush always matches the latest pair.
 */
namespace Lock_It.UIComponents
{
    using Xamarin.Forms;
    /// <summary>
    /// ContentView painted with a top-to-bottom gradient from the start colour to the end colour.
    /// </summary>
    public class PancakeView : ContentView
    {
        public static readonly BindableProperty BackgroundGradientStartColorProperty =
            BindableProperty.Create(nameof(BackgroundGradientStartColor), typeof(Color), typeof(PancakeView), Color.Default, propertyChanged: OnGradientChanged);

        public static readonly BindableProperty BackgroundGradientEndColorProperty =
            BindableProperty.Create(nameof(BackgroundGradientEndColor), typeof(Color), typeof(PancakeView), Color.Default, propertyChanged: OnGradientChanged);

        public Color BackgroundGradientStartColor
        {
            get { return (Color)GetValue(BackgroundGradientStartColorProperty); }
            set { SetValue(BackgroundGradientStartColorProperty, value); }
        }

        public Color BackgroundGradientEndColor
        {
            get { return (Color)GetValue(BackgroundGradientEndColorProperty); }
            set { SetValue(BackgroundGradientEndColorProperty, value); }
        }

        static void OnGradientChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (PancakeView)bindable;
            // The points (0,0) and (0,1) are relative to the view's bounds, so the gradient runs
            // from top to bottom and is the same across the width. The stops at offsets 0 and 1
            // span the full height.
            view.Background = new LinearGradientBrush(new GradientStopCollection
            {
                new GradientStop(view.BackgroundGradientStartColor, 0),
                new GradientStop(view.BackgroundGradientEndColor, 1)
            }, new Point(0, 0), new Point(0, 1));
        }
    }
}
