/*
 * Xamarin.Forms resource dictionary whose XAML-declared styles are compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Style
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginStyle : ResourceDictionary
    {
        public LoginStyle()
        {
            // Loads the XAML-declared resources; without it the dictionary stays empty.
            InitializeComponent();      
        }
    }
}
