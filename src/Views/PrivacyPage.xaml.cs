using System;
using Quanelio.Alerts;
using Quanelio.Base;
using Quanelio.Contracts.Services.General;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    /// <summary>
    /// The privacy policy, an HTML text that the API keeps as a constant.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrivacyPage : BasePage
    {
        const int PrivacyConstantId = 2;

        public PrivacyPage()
        {
            // Async void, so the constructor starts the load without waiting; failures are caught
            // inside because no caller can receive them.
            InitializeComponent();
            if (IsConnected())
            {
                LoadData();
            }
            else
            {
                DependencyService.Get<IMessage>().ShortTime(Alert.NoInternet);
                busyindicator.IsBusy = false;
                busyindicator.IsVisible = false;
            }
        }

        private async void LoadData()
        {
            IsBusy = true;
            busyindicator.IsBusy = true;
            busyindicator.IsVisible = true;
            try
            {
                lbldescription.Source = new HtmlWebViewSource { Html = await new ShareAppBll().GetConstants(PrivacyConstantId) };
            }
            catch (Exception ex)
            {
                DependencyService.Get<IMessage>().ShortTime(ex.Message);
            }
            // Runs after success and after a caught error alike, so the indicator is cleared in
            // both cases.
            IsBusy = false;
            busyindicator.IsBusy = false;
            busyindicator.IsVisible = false;
        }
    }
}
