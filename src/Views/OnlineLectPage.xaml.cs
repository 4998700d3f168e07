/*
 * Shows a list of online lectures fetched through LecturesBll and opens a tapped lecture's URL.
 * The constructor and pull-to-refresh both check connectivity first, then call LoadDatafromDB.
 * LoadDatafromDB sets IsBusy, fills NewsList, or shows the no-data frame when the fetch returns
 * null. Fetch failures and missing connectivity are reported with a short message through the
 * IMessage dependency service.
 */
using Quanelio.Base;
using Quanelio.Contracts.Services.General;
using Quanelio.Helpers;
using Quanelio.Model;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Quanelio.Views
{
    public partial class OnlineLectPage : BasePage
    {
        /// <summary>
        /// Holds the lecture count from the last non-null fetch, and is zero until then.
        /// </summary>
        int lstcount = 0;
        public OnlineLectPage()
        {
            InitializeComponent();
            this.BindingContext = this;

            LoadData();
        }
        private void LoadData()
        {
            // Without a connection no fetch starts, and only a short message is shown.
            if (IsConnected())
            {
                BindingContext = this;
                LoadDatafromDB(true);
            }
            else
            {
                Xamarin.Forms.DependencyService.Get<IMessage>().ShortTime("برجاء الاتصال بالانترنت ..");
                IsBusy = false;
            }
        }
        /// <summary>
        /// The method is async void, so callers continue before the fetch completes.
        /// </summary>
        private async void LoadDatafromDB(bool ShowLoading)
        {
            if (ShowLoading)
            {
                IsBusy = true;
            }
            LecturesBll lecturesBll = new LecturesBll();
            try
            {
                System.Collections.Generic.IEnumerable<OnlineLecture> lecs;
                // The stored flag is compared as text: exactly "False" fetches with false, and any
                // other value fetches with true.
                if (Application.Current.Properties["IsVisitor"].ToString() == "False")
                {
                    lecs = await lecturesBll.GetAllLecturesAsync(false);
                }
                else
                {
                    lecs = await lecturesBll.GetAllLecturesAsync(true);
                }
                // Only a null result switches to the no-data frame, while an empty sequence still
                // binds an empty list.
                if (lecs != null)
                {
                    lstcount = lecs.Count();
                    NewsList.ItemsSource = lecs;
                    if (ShowLoading)
                    {
                        IsBusy = false;
                    }
                }
                else
                {
                    Framenodata.IsVisible = true;
                    lblnodata.Text = "لا توجد محاضرات في الوقت الحالي";
                    NewsList.IsVisible = false;
                    IsBusy = false;
                }
            }
            catch (System.Exception)
            {
                // Any exception raised in the try block, including one from reading the IsVisitor
                // property, ends here and clears the busy indicator.
                Xamarin.Forms.DependencyService.Get<IMessage>().ShortTime("Cannot retrieve online lecture data at this time , please try again later..");
                IsBusy = false;
            }
        }
        void NewsList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Selection is cleared afterwards, which raises the event again with null; that call
            // fails the pattern match and does nothing.
            if (e.SelectedItem is OnlineLecture item)
            {
                if (item.URL != null)
                {
                    try
                    {
                        // A malformed URL makes the Uri constructor throw, and the catch swallows
                        // it.
                        Device.OpenUri(new Uri(item.URL.Trim()));
                    }
                    catch (Exception)
                    {
                    }
                }
                ((ListView)sender).SelectedItem = null;
            }
        }
        private async void LogData(string filename)
        {
            BaseBll baseBll = new BaseBll();
            // For example, "/a/b/page.xaml" has its last slash at index 4, which gives
            // "/page.xaml", then "/page_xaml", then "page_xaml".
            string pageName = filename.Substring(filename.LastIndexOf("/"), (filename.Length) - filename.LastIndexOf("/")).Replace(".", "_").Replace("/", "");
        }

        private void NewsList_Refresh(object sender, EventArgs e)
        {
            if (IsConnected())
            {
                // Both branches end the refresh spinner and clear IsBusy.
                LoadDatafromDB(true);
                NewsList.EndRefresh();
                IsBusy = false;
            }
            else
            {
                Xamarin.Forms.DependencyService.Get<IMessage>().ShortTime("برجاء الاتصال بالانترنت ..");
                IsBusy = false;
                NewsList.EndRefresh();
            }
        }
    }
}
