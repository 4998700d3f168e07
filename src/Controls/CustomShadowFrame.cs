using Xamarin.Forms;

namespace Quanelio.Controls
{
    public class CustomShadowFrame : Frame
    {
        /// <summary>
        /// Defaults to 0; as a bindable property it can be set by styles or bindings.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(CustomShadowFrame), 0d);

        public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
    }
}
