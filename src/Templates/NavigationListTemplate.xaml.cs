using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Templates
{
    /// <summary>A course row: its image, title and code.</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavigationListTemplate : Grid
    {
        public NavigationListTemplate()
        {
            InitializeComponent();
        }
    }
}
