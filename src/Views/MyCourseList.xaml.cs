/*
 * Shows the courses for the student whose ID is stored in application properties, and opens a
 * course's details page when one is tapped. The constructor checks the connection, calls
 * ChkIsBlackList and ChkNoofDisplays, binds the page to itself and starts an asynchronous load.
 * LoadData fills the list view and hides the busy indicator on every outcome that finishes the
 * load.
 */
using System;
using System.Net.Http;
using Quanelio.Base;
using Quanelio.Contracts.Services.General;
using Quanelio.Model;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyCourseList : BasePage
    {
        Command courseTapCommand;

        public MyCourseList()
        {
            InitializeComponent();
            if (IsConnected())
            {

                ChkIsBlackList();
                ChkNoofDisplays();
                // Binding the page to itself lets the XAML reach CourseTapCommand.
                BindingContext = this;
                // LoadData is async void, so the constructor returns without waiting for the data.
                LoadData(true);
            }
            else
            {
                // With no connection nothing is loaded and the busy indicator is hidden at once.
                DependencyService.Get<IMessage>().ShortTime("برجاء الاتصال بالانترنت ..");
                IsBusy = false;
                busyindicator.IsBusy = false;
                busyindicator.IsVisible = false;
            }

        }

        private async void LoadData(bool ShowLoading)
        {

            // Passing false reloads without showing the indicator; the null and error paths still
            // hide it.
            if (ShowLoading)
            {
                IsBusy = true;
                busyindicator.IsBusy = true;
                busyindicator.IsVisible = true;
            }
            var model = new CourseBll();
            try
            {
                // A missing or non-numeric StudentID makes this line throw, which the catch below
                // handles like a failed request.
                var data = await model.GetCoursesByStudent(int.Parse(Application.Current.Properties["StudentID"].ToString()));
                lstcourses.ItemsSource = data;
                // ItemsSource is assigned before this check, so a null result also empties the
                // list.
                if (data == null)
                {
                    DependencyService.Get<IMessage>().ShortTime("لا توجد مواد مخصصة لك");
                    IsBusy = false;
                    busyindicator.IsBusy = false;
                    busyindicator.IsVisible = false;
                }
                else
                {
                    if (ShowLoading)
                    {
                        IsBusy = false;
                        busyindicator.IsBusy = false;
                        busyindicator.IsVisible = false;
                    }

                }
            }
            catch (Exception ex)
            {
                DependencyService.Get<IMessage>().ShortTime("غير قادر على استرجاع البيانات ..برجاء المحاولة لاحقاً");
                await LogToFireBase(ex.Message, "Mycourse", "error", 0, 0, 0);
                IsBusy = false;
                busyindicator.IsBusy = false;
                busyindicator.IsVisible = false;
            }

        }

        /// <summary>
        /// The command is created on first access and reused after that.
        /// </summary>
        public Command CourseTapCommand => courseTapCommand ?? (courseTapCommand = new Command(OnCourseTapped));

        void OnCourseTapped(object obj)
        {
            // The cast expects a Syncfusion ItemTappedEventArgs whose item data is a Course.
            var selectedCourse = (Course)((Syncfusion.ListView.XForms.ItemTappedEventArgs)obj).ItemData;
            Navigation.PushAsync(new CourseDetails(selectedCourse));
            // PushAsync is not awaited, so the selection is cleared while navigation is still
            // starting.
            lstcourses.SelectedItem = null;
        }
    }
}
