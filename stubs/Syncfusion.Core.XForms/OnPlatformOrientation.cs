// Stand-in for Syncfusion's OnPlatformOrientation*Value markup extensions (Syncfusion.Core.XForms,
// not served): each picks the value given for the device's idiom and orientation, falling back to
// Default.
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Core
{
    public abstract class OnPlatformOrientationValue<T> : IMarkupExtension
    {
        public T Default { get; set; }
        public T PhonePortrait { get; set; }
        public T PhoneLandscape { get; set; }
        public T TabletPortrait { get; set; }
        public T TabletLandscape { get; set; }
        public T Desktop { get; set; }
        public T iOSPhoneLandscape { get; set; }
        public T iOSTabletLandscape { get; set; }

        /// <summary>The most specific value set for this idiom, platform and orientation.</summary>
        protected T Pick()
        {
            var page = Application.Current?.MainPage;
            bool landscape = page != null && page.Width > page.Height;
            bool iOS = Device.RuntimePlatform == Device.iOS;
            T[] candidates;
            switch (Device.Idiom)
            {
                case TargetIdiom.Phone:
                    candidates = landscape ? new[] { iOS ? iOSPhoneLandscape : default(T), PhoneLandscape } : new[] { PhonePortrait };
                    break;
                case TargetIdiom.Tablet:
                    candidates = landscape ? new[] { iOS ? iOSTabletLandscape : default(T), TabletLandscape } : new[] { TabletPortrait };
                    break;
                case TargetIdiom.Desktop:
                    candidates = new[] { Desktop };
                    break;
                default:
                    candidates = new T[0];
                    break;
            }
            foreach (var value in candidates)
                if (!Equals(value, default(T)))
                    return value;
            return Default;
        }

        public virtual object ProvideValue(IServiceProvider serviceProvider) => Pick();
    }

    public class OnPlatformOrientationStringValue : OnPlatformOrientationValue<string>
    {
        /// <summary>An image property gets the picked file as an image source.</summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var target = serviceProvider?.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            var property = target?.TargetProperty as BindableProperty;
            if (property != null && property.ReturnType == typeof(ImageSource))
                return ImageSource.FromFile(Pick());
            return Pick();
        }
    }

    public class OnPlatformOrientationThickness : OnPlatformOrientationValue<Thickness> { }

    public class OnPlatformOrientationIntValue : OnPlatformOrientationValue<int> { }
}
