/*
 * Loads a list of services into the NewsList view and opens a selected service's URL on the
 * device. When online, the constructor and pull-to-refresh both fetch Notification items through
 * NotificationsBll, and a null result shows a no-data frame instead. IsBusy shows the loading
 * state and is reset on each path that ends a load.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Quanelio.Contracts.Services.General;
using Quanelio.Base;
using Quanelio.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesPage : BasePage
    {
        int lstcount;
        /// <summary>
        /// When non-empty, this is appended to a selected item's URL as the StudentID query value;
        /// it starts empty, so the plain URL is used.
        /// </summary>
        string encparentid = string.Empty;

        public ServicesPage()
        {
            InitializeComponent();
            LoadData();
        }
        private void LoadData()
        {
            if (IsConnected())
            {
                BindingContext = this;
                // Passing true makes the load set IsBusy when it starts and clear it once the
                // items are bound.
                LoadDatafromDB(true);
            }
            else
            {
                DependencyService.Get<IMessage>().ShortTime("برجاء الاتصال بالانترنت ..");
               IsBusy = false;
            }
        }

        /// <summary>
        /// Exceptions from the fetch are caught here and shown as a short message, because an async
        /// void method gives callers no task to observe.
        /// </summary>
        private async void LoadDatafromDB(bool ShowLoading)
        {
            if (ShowLoading)
            {
                this.IsBusy = true;
            }

            NotificationsBll objNotificationsBll = new NotificationsBll();
            try
            {
                IEnumerable<Notification> lstNotification = await objNotificationsBll.GetAllServicesAsync();
                if (lstNotification != null)
                {
                    lstcount = lstNotification.Count();

                    NewsList.ItemsSource = lstNotification;

                    if (ShowLoading)
                    {
                        IsBusy = false;
                    }
                }
                else
                {
                    // Only a null result switches to the no-data frame; an empty sequence binds an
                    // empty list.
                    Framenodata.IsVisible = true;
                    NewsList.IsVisible = false;
                    lblnodata.Text = "لا يوجد خدمات في الوقت الحالي";
                    
                    IsBusy = false;
                }
            }
            catch (Exception)
            {
                DependencyService.Get<IMessage>().ShortTime("Cannot retrieve services at this time , please try again later..");
               IsBusy = false;
            }
        }

        private void NewsList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {

            Notification objNotification = e.SelectedItem as Notification;
            try
            {
                if (!string.IsNullOrEmpty(objNotification.URL))
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(encparentid))
                        {
                            Device.OpenUri(new Uri(objNotification.URL + "?StudentID=" + encparentid));
                        }
                        else
                        {
                            Device.OpenUri(new Uri(objNotification.URL));
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            // Clearing the selection lets the same row be selected again, since ItemSelected fires
            // only when the selection changes.
            NewsList.SelectedItem = null;
        }

        private void NewsList_Refresh(object sender, EventArgs e)
        {
            if (IsConnected())
            {
                LoadDatafromDB(true);

                // Stops the list's pull-to-refresh indicator.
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
