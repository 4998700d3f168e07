/*
 * A page that only loads its XAML; its button click handler is empty.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class test : ContentPage
    {
        public test()
        {
            InitializeComponent();
        }

        private void Button_Clicked(object sender, EventArgs e)
        {

        }
    }
}
