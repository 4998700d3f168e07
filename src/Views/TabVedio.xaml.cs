/*
 * Shows a course's video tabs in portrait, right-to-left layout. For non-visitors, the async load
 * first asks for agreement unless it was accepted before. Accepting adds three VideoList tabs and
 * declining pops the page. Visitors get the tabs straight away.
 */
using System;

using Quanelio.Contracts.Services.General;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabVedio : TabbedPage
    {
        /// <summary>
        /// Swear sets this before LoadDataSwear reads it; it is true if the agreement was accepted
        /// now or earlier.
        /// </summary>
        private bool swearAccepted;
        public TabVedio(Model.Course c)
        {
            DependencyService.Get<IOrientationService>().Portrait();
            Application.Current.Properties["Direction"] = "L";

            FlowDirection = FlowDirection.RightToLeft;
            InitializeComponent();
            // This is not awaited, so the constructor returns before the dialog or the tabs
            // appear.
            LoadDataSwear(c);
        }

        private async void LoadDataSwear(Model.Course c)
        {
            // Needs the IsVisitor property to be set already, because it is compared as a string.
            if (Application.Current.Properties["IsVisitor"].ToString() == "False")
            {
                await Swear();
                if (swearAccepted)
                {
                    LoadData(c);
                }
                else
                {
                    // After declining, the page is popped without tabs, and the pop is not
                    // awaited.
                    _ = Navigation.PopAsync();
                }
            }
            else
            {
                LoadData(c);
            }
        }


        private async System.Threading.Tasks.Task Swear()
        {
            if (Application.Current.Properties["IsSwear"].ToString() != "True")
            {
                Base.ShareAppBll bll = new Base.ShareAppBll();
                var constants = await bll.GetConstants(4);
                var result = await DisplayAlert(
                    "مركز التفوق",
                    constants,
                    "موافق",
                    "غير موافق");
                if (result)
                {
                    // Storing acceptance here makes later IsSwear checks skip the dialog.
                    Application.Current.Properties["IsSwear"] = "True";
                    Utility.Settings.LastUsedSwear = "True";
                }
                swearAccepted = result;
            }
            else
                swearAccepted = true;
        }

        private void LoadData(Model.Course c)
        {
            // Each tab is a VideoList for the same course with a different key, and the order they
            // are added sets the tab order.
            var Midterm = new VideoList(c, "Midterm") { Title = "ميد تيرم" };
            var Final = new VideoList(c, "Final") { Title = "فاينال" };
            var Wagib = new VideoList(c, "Wagib") { Title = "واجبات" };
            Children.Add(Midterm);
            Children.Add(Final);
            Children.Add(Wagib);
        }
    }
}
