/*
 * Loads the notification list when the page is built and on pull-to-refresh, binds it to NewsList,
 * and opens a tapped notification's URL in the device browser. LoadData and NewsList_Refresh both
 * check connectivity first, then call LoadDatafromDB, which either fills the list or switches to
 * the no-data frame and toggles IsBusy around the fetch. NewsList_ItemSelected reads encparentid
 * to build the URL and clears the selection after each tap.
 */
using Quanelio.Base;
using Quanelio.Contracts.Services.General;
using Quanelio.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationPage : BasePage
    {
        /// <summary>
        /// Number of notifications from the last successful load; it keeps its previous value when
        /// the fetch fails or returns null.
        /// </summary>
        int lstcount;
        /// <summary>
        /// When non-empty, appended to each opened notification URL as the StudentIDID query
        /// parameter.
        /// </summary>
        string encparentid = string.Empty;

        public NotificationPage()
        {
            InitializeComponent();
            // LoadData does not await the fetch, so the page can appear before the data arrives
            // and the list fills in when the fetch finishes.
            LoadData();
        }

        private void LoadData()
        {
            if (IsConnected())
            {
                BindingContext = this;
                LoadDatafromDB(true);
            }
            else
            {
                DependencyService.Get<IMessage>().ShortTime("برجاء الاتصال بالانترنت ..");
                IsBusy = false;
            }
        }

        /// <summary>
        /// Exceptions are caught below, so the task it returns never fails; a caller that does
        /// not await it runs on before the notifications arrive.
        /// </summary>
        private async Task LoadDatafromDB(bool ShowLoading)
        {
       
            if (ShowLoading)
            {
                IsBusy = true;
            }

            var notificationsBll = new NotificationsBll();
            try
            {
                IEnumerable<Notification> notifications = await notificationsBll.GetAllNotificationsAsync();
                if (notifications != null)
                {
                    // Count() enumerates the sequence here, and the list enumerates it again when
                    // it binds.
                    lstcount = notifications.Count();
                    NewsList.ItemsSource = notifications;
                    if (ShowLoading)
                    {
                        IsBusy = false;
                    }
                }
                else
                {
                    // Reached only for a null result; an empty collection takes the branch above,
                    // which leaves the list visible with no rows.
                    Framenodata.IsVisible = true;
                    NewsList.IsVisible = false;
                    lblnodata.Text = "لا توجد لديك اشعارات";
                    IsBusy = false;
                }
            }
            catch (Exception)
            {
                DependencyService.Get<IMessage>().ShortTime("Cannot retrieve notifications at this time , please try again later..");
                IsBusy = false;
            }
           

          

        }


        private void NewsList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var notification = e.SelectedItem as Notification;
            try
            {
                if (!string.IsNullOrEmpty(notification.URL))
                {
                    
                    try
                    {
                        
                        if (!string.IsNullOrEmpty(encparentid))
                        {
                            // For example, encparentid "7" turns URL U into U?StudentIDID=7; the
                            // id is concatenated without escaping.
                            Device.OpenUri(new System.Uri(notification.URL + "?StudentIDID=" + encparentid));

                        }
                        else
                        {
                            Device.OpenUri(new System.Uri(notification.URL));
                        }
                    }
                    catch (Exception)
                    {
                        DependencyService.Get<IMessage>().ShortTime("حدث خطأ ..يرجي المحاولة لاحقاً");
                    }
                }
            }
            catch(Exception)
            {

            }
           
            // Clearing the selection lets the same row be tapped again; Xamarin.Forms then raises
            // ItemSelected once more with a null item, and the outer try absorbs the resulting
            // null dereference.
            NewsList.SelectedItem = null;
        }

        private async void NewsList_Refresh(object sender, EventArgs e)
        {
            if (IsConnected())
            {
                // Awaited, so EndRefresh and IsBusy = false run when the data has loaded.
                await LoadDatafromDB(true);
                // EndRefresh runs on both the online and offline paths so the pull-to-refresh
                // spinner stops either way.
                NewsList.EndRefresh();
                IsBusy = false;
            }
            else
            {
                DependencyService.Get<IMessage>().ShortTime("برجاء الاتصال بالانترنت ..");
                IsBusy = false;
                NewsList.EndRefresh();

            }
        }


    }
}
