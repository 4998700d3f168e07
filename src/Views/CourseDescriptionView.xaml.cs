/*
 * A Xamarin.Forms content view whose XAML layout is compiled and whose members the linker keeps.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CourseDescriptionView : ContentView
    {
        public CourseDescriptionView()
        {
            // Builds the XAML-declared children; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
