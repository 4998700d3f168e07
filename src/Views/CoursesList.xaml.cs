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
    /// The courses of one category; a tap opens the course's details.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CoursesList : BasePage
    {
        Command courseTapCommand;

        public CoursesList(CourseCategory category)
        {
            InitializeComponent();
            Title = category.TitleAr;
            // Offline, the indicator is hidden here because LoadData, which would hide it, never
            // runs. BindingContext also stays unset, so CourseTapCommand is not bound.
            if (IsConnected())
            {
                BindingContext = this;
                LoadData(category);
            }
            else
            {
                DependencyService.Get<IMessage>().ShortTime(Alert.NoInternet);
                busyindicator.IsBusy = false;
                busyindicator.IsVisible = false;
            }
        }

        private async void LoadData(CourseCategory category)
        {
            IsBusy = true;
            busyindicator.IsBusy = true;
            busyindicator.IsVisible = true;
            try
            {
                var data = await new CourseBll().GetAllCourses(category.ID);
                lstcourses.ItemsSource = data;
                // A null result still clears the list before the message shows.
                if (data == null)
                    DependencyService.Get<IMessage>().ShortTime(Alert.NoCoursesAvailaible);
            }
            catch (Exception)
            {
                DependencyService.Get<IMessage>().ShortTime(Alert.NewsPageError);
            }
            // Reached both after success and after a caught error, so the indicator always clears.
            IsBusy = false;
            busyindicator.IsBusy = false;
            busyindicator.IsVisible = false;
        }

        public Command CourseTapCommand => courseTapCommand ?? (courseTapCommand = new Command(OnCourseTapped));

        void OnCourseTapped(object obj)
        {
            // The command parameter must be Syncfusion's ItemTappedEventArgs carrying a Course;
            // anything else throws here.
            var selectedCourse = (Course)((Syncfusion.ListView.XForms.ItemTappedEventArgs)obj).ItemData;
            Navigation.PushAsync(new CourseDetails(selectedCourse));
            lstcourses.SelectedItem = null;
        }
    }
}
