/*
 * Shows an about screen for the app. If a connection is available at construction, it fetches an
 * about-app record through AcademyBll, renders its HTML description in a web view and loads its
 * image from a URL. Otherwise, and on any loading error, it shows a short message and hides the
 * busy indicator.
 */
using Quanelio.Base;
using Quanelio.Contracts.Services.General;
using Quanelio.Model;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutAppPage : BasePage
    {
        public AboutAppPage()
        {
            InitializeComponent();
            if (IsConnected())
            {
                // LoadData is async void, so the constructor returns before the data arrives, and
                // its exceptions are caught inside it.
                LoadData(true);
            }
            else
            {
                DependencyService.Get<IMessage>().ShortTime("برجاء الاتصال بالانترنت ..");
                IsBusy = false;
                busyindicator.IsBusy = false;
                busyindicator.IsVisible = false;
            }
        }
        private async void LoadData(bool ShowLoading)
        {
            if (ShowLoading) { IsBusy = true; busyindicator.IsBusy = true; busyindicator.IsVisible = true; }
            AcademyBll academyBll = new AcademyBll();
            try
            {
                News aboutApp = await academyBll.GetAboutApp();
                //render html to web view 
                HtmlWebViewSource htmlSource = new HtmlWebViewSource();
                htmlSource.Html = aboutApp.Description;
                lbldescription.Source = htmlSource;
                // A null or malformed ImageURL makes the Uri constructor throw, which reaches the
                // catch after the description has already been shown.
                imgcourse.Source = ImageSource.FromUri(new Uri(aboutApp.ImageURL));
                // The loading state is hidden here only when ShowLoading set it, but the catch
                // hides it in every case.
                if (ShowLoading) { IsBusy = false; busyindicator.IsBusy = false; busyindicator.IsVisible = false; }
            }
            catch (Exception ex)
            {
                DependencyService.Get<IMessage>().ShortTime(ex.Message);
                IsBusy = false;
                busyindicator.IsBusy = false;
                busyindicator.IsVisible = false;
            }
        }
    }
}
