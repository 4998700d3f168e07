using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Buttons;

namespace Quanelio.Style
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Preserve(AllMembers = true)]
    public partial class MenuStyle : ResourceDictionary
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuStyle"/> class.
        /// </summary>
        public MenuStyle()
        {
            // Loads the colours, glyphs and styles from the XAML; without this call the dictionary
            // stays empty.
            InitializeComponent();
        }

        #endregion
    }
}
