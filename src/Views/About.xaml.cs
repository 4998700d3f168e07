/*
 * Loads an about record through AcademyBll when the device is online at construction, then shows
 * its description and image while a busy indicator covers the wait. When offline, it shows a short
 * message and hides the indicator. The constructor starts LoadData without awaiting it, so the
 * page opens while the fetch runs.
 */
using System;
using Quanelio.Base;
using Quanelio.Contracts.Services.General;
using Quanelio.Model;
using Xamarin.Essentials;using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    
    public partial class About : BasePage
    {
        public About()
        {
            InitializeComponent();

            if (IsConnected())
            {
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
       
  
        /// <summary>
        /// Because this is async void, the caller never sees its outcome. Any failure inside the
        /// try shows a message and clears the busy state.
        /// </summary>
        private async void LoadData(bool ShowLoading)
        {
            if (ShowLoading)
            {
                IsBusy = true;
                busyindicator.IsBusy = true;
                busyindicator.IsVisible = true;
            }

            AcademyBll academyBll = new AcademyBll();
            try
            {
                News about = await academyBll.GetAbout();
                lbldescription.Text = about.Description;
                // new Uri throws on a null or malformed ImageURL. Control then goes to the catch
                // after the description is already shown.
                imgcourse.Source = ImageSource.FromUri(new Uri(about.ImageURL));
                if (ShowLoading)
                {
                    IsBusy = false;
                    busyindicator.IsBusy = false;
                    busyindicator.IsVisible = false;
                }
            }
            catch (Exception)
            {
                DependencyService.Get<IMessage>().ShortTime("غير قادر على استرجاع البيانات ..برجاء المحاولة لاحقاً");
                // The busy state is cleared here even when ShowLoading is false.
                IsBusy = false;
                busyindicator.IsBusy = false;
                busyindicator.IsVisible = false;
            }


        }
    }
}
