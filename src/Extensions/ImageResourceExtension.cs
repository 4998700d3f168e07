using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Extensions
{
    /// <summary>
    /// {local:ImageResource Quanelio.Images.X.png}: an image embedded in this assembly.
    /// </summary>
    [ContentProperty(nameof(Source))]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // Source must be the full resource name, and it is looked up only in this assembly. A
            // null Source gives null.
            return Source == null ? null : ImageSource.FromResource(Source, typeof(ImageResourceExtension).GetTypeInfo().Assembly);
        }
    }
}
