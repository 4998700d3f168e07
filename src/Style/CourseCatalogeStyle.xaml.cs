/*
 * Code-behind for a XAML resource dictionary, compiled ahead of time by the XamlCompilation
 * attribute.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Style
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CourseCatalogeStyle : ResourceDictionary
    {
        public CourseCatalogeStyle()
        {
            // Loads the XAML-declared resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
