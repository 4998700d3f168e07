using System;
using Quanelio.Alerts;
using Quanelio.Base;
using Quanelio.Contracts.Services.General;
using Quanelio.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    /// <summary>
    /// The academy's news; a tap opens the news details.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotifyPage : BasePage
    {
        public NotifyPage()
        {
            InitializeComponent();
            // Offline, only the message shows; BindingContext stays unset and nothing is loaded.
            if (IsConnected())
            {
                BindingContext = this;
                LoadData();
            }
            else
            {
                DependencyService.Get<IMessage>().ShortTime(Alert.NoInternet);
            }
        }

        private async void LoadData()
        {
            IsBusy = true;
            try
            {
                var news = await new NewsBll().GetAllNewsAsync();
                // A null result replaces the list with the no-data frame, which shows the error
                // text.
                if (news != null)
                {
                    NewsList.ItemsSource = news;
                }
                else
                {
                    Framenodata.IsVisible = true;
                    lblnodata.Text = Alert.NewsPageError;
                    NewsList.IsVisible = false;
                }
            }
            catch (Exception)
            {
                // A thrown error only shows a message; the list is left as it was.
                DependencyService.Get<IMessage>().ShortTime(Alert.NewsPageError);
            }
            IsBusy = false;
        }

        private async void NewsList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem is News item)
            {
                // Cleared first so the same item can be selected again. Clearing raises this event
                // again with null, which the type check skips.
                NewsList.SelectedItem = null;
                await Navigation.PushAsync(new NotifyDetailsPage(item));
            }
        }
    }
}
