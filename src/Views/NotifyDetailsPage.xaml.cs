/*
 * Displays one News item: the constructor builds the XAML controls, keeps the item, then fills the
 * image, code, title and an HTML web view from it, so LoadData must run after InitializeComponent.
 */
using Quanelio.Controls;
using Quanelio.Model;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotifyDetailsPage : ContentPage
    {
        News news;

        public NotifyDetailsPage(News c)
        {
            InitializeComponent();
            news = c;
            BindingContext = this;

            LoadData(c);
        }

        void LoadData(News c)
        {
            // A null or malformed ImageURL makes the Uri constructor throw; the empty catch leaves
            // the image blank and lets the remaining fields load.
            try { imgcourse.Source = ImageSource.FromUri(new Uri(c.ImageURL)); } catch (Exception) { }
            lblcode.Text = c.Code;

            var htmlSource = new HtmlWebViewSource();
            // Description is rendered as HTML markup, not plain text.
            htmlSource.Html = c.Description;
            lbldescription.Source = htmlSource;

            lbltitle.Text = c.TitleAr;
        }

        private void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {

        }
    }
}
