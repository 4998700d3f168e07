    /*
     * Code-behind for a page that lists a course's videos in a Syncfusion list and opens the one
     * the user taps. The constructor starts an async load that waits for connectivity, then
     * fetches the course's videos through a CourseBll instance and chooses which to show: visitors
     * see only free videos; other users see all videos when the course is assigned to them, and
     * otherwise only the free ones. The page binds to itself, so the XAML can reach
     * VedioTapCommand, which plays a tapped video in an in-app page or opens YouTube links
     * externally.
     */
    using System;
    using System.Linq;
    using Xamarin.Forms;
    using Syncfusion.ListView.XForms;
    using Quanelio.Contracts.Services.General;
    using Quanelio.Base;
    using Quanelio.Model;

namespace Quanelio.Views
{
    public partial class VideoList : BasePage
    {

        /// <summary>
        /// Kept so that OnCourseTapped can hand the course to the playback page.
        /// </summary>
        private Course course;

        public VideoList(Course c, string typ)
        {
            // LoadData is async void, so the constructor returns before loading finishes, and any
            // exception after its first await is not seen here.
            LoadData(c, typ);
        }

        private async void LoadData(Course c, string typ)
        {
            DependencyService.Get<IOrientationService>().Portrait();

            // This runs before any await, so the XAML controls such as busyindicator and lstvedios
            // exist as soon as the constructor returns.
            InitializeComponent();

            course = c;

            // The loop repeats until a connection is found or the user declines to retry.
            // Declining leaves the page empty.
            while (true)
            {
                if (IsConnected())
                {
                    this.BindingContext = this;

                    // The visitor flag is compared as the string "True", so a missing or
                    // differently cased value takes the regular-user path. A missing key throws
                    // from the indexer.
                    if (Application.Current.Properties["IsVisitor"].ToString() != "True")
                    {
                        LoadDatafromDB(c, typ, true);
                    }
                    else
                    {
                        LoadDatafromDBVisitor(c, typ, true);
                    }

                    break;
                }
                else
                {
                    IsBusy = false;
                    busyindicator.IsBusy = false;
                    busyindicator.IsVisible = false;

                    // DisplayAlert returns true for the accept button, "Try again", so only Cancel
                    // ends the loop.
                    if (!(await DisplayAlert("Learning Center", "برجاء الاتصال بالانترنت ..", "Try again", "Cancel")))
                    {
                        break;
                    }
                }
            }
        }
        private async void LoadDatafromDBVisitor(Course c, string typ, bool ShowLoading)
        {
            // The stored mask is split on ';' and its second segment is used as the auth value. A
            // mask with fewer than two segments throws here, before the try block.
            string[] StudentMask = Application.Current.Properties["StudentMask"].ToString().Split(';');

            string auth = StudentMask[1];

            if (ShowLoading)
            {
                IsBusy = true;
                busyindicator.IsBusy = true;
                busyindicator.IsVisible = true;
            }


            var courseBll = new CourseBll();

            try
            {
                // The assignment result is discarded on this path, so visitors never see paid
                // videos.
                await courseBll.ChkIsCoursesAssignedToStudent(int.Parse(Application.Current.Properties["StudentID"].ToString()), c.ID);

                var videos = await courseBll.GetVedios(c.ID, auth, typ);

                if (videos == null)
                {
                    IsBusy = false;
                    busyindicator.IsBusy = false;
                    busyindicator.IsVisible = false;
                    DependencyService.Get<IMessage>().ShortTime("لا يوجد محاضرات متاحة لهذه المادة ");
                    return;
                }

                // Results reach the list only when ShowLoading is true; both callers pass true.
                if (ShowLoading)
                {
                    // When no video is free, ItemsSource is left unchanged and no message is
                    // shown.
                    if (videos.ToList().Where(video => video.IsFree.Equals(true)).ToList().Count > 0)
                    {
                        lstvedios.ItemsSource = videos.ToList().Where(video => video.IsFree.Equals(true)).ToList();
                    }

                    IsBusy = false;
                    busyindicator.IsBusy = false;
                    busyindicator.IsVisible = false;
                }
            }
            catch (Exception)
            {
                IsBusy = false;
                busyindicator.IsBusy = false;
                busyindicator.IsVisible = false;
                DependencyService.Get<IMessage>().ShortTime("غير قادر على استرجاع البيانات ..برجاء المحاولة لاحقاً");
            }



        }
        private async void LoadDatafromDB(Course c, string typ, bool ShowLoading)
        {


            string[] StudentMask = Application.Current.Properties["StudentMask"].ToString().Split(';');

            string auth = StudentMask[1];

            if (ShowLoading)
            {
                IsBusy = true;
                busyindicator.IsBusy = true;
                busyindicator.IsVisible = true;
            }


            var courseBll = new CourseBll();

            try
            {
                // The assignment check decides below whether the full list or only free videos is
                // shown.
                var assigned = await courseBll.ChkIsCoursesAssignedToStudent(int.Parse(Application.Current.Properties["StudentID"].ToString()), c.ID);


                var videos = await courseBll.GetVedios(c.ID, auth, typ);

                // Unlike the visitor path, a null result here returns without a message.
                if (videos == null)
                {
                    IsBusy = false;
                    busyindicator.IsBusy = false;
                    busyindicator.IsVisible = false;
                    return;
                }

                if (ShowLoading)
                {
                    if (assigned)
                    {
                        // Assigned students get the full sequence as returned, including paid
                        // videos.
                        lstvedios.ItemsSource = videos;
                    }
                    else if (videos.ToList().Where(video => video.IsFree.Equals(true)).ToList().Count > 0)
                    {
                        lstvedios.ItemsSource = videos.ToList().Where(video => video.IsFree.Equals(true)).ToList();
                    }
                    else
                    {
                        DependencyService.Get<IMessage>().ShortTime("لا يوجد محاضرات متاحة لهذه المادة ");
                    }

                    IsBusy = false;
                    busyindicator.IsBusy = false;
                    busyindicator.IsVisible = false;
                }
            }
            catch (Exception)
            {
                IsBusy = false;
                busyindicator.IsBusy = false;
                busyindicator.IsVisible = false;
                DependencyService.Get<IMessage>().ShortTime("غير قادر على استرجاع البيانات ..برجاء المحاولة لاحقاً");
            }



        }
        /// <summary>
        /// The command is created once on first access and then reused for every later binding
        /// read.
        /// </summary>
        Command vedioTapCommand;
        public Command VedioTapCommand => vedioTapCommand ??
               (vedioTapCommand = new Command(OnCourseTapped));

        private async void OnCourseTapped(object obj)
        {
            // The parameter is expected to be Syncfusion's ItemTappedEventArgs; any other type
            // throws InvalidCastException, which nothing here catches.
            Video v = (Video)((Syncfusion.ListView.XForms.ItemTappedEventArgs)obj).ItemData;

            if (!v.IsYoutube)
            {
                try
                {

                    ContentPage playpage;

                    // The fifth constructor argument is true only for the video whose No is 1. For
                    // example, No 1 passes true and No 2 passes false.
                    if (v.No == 1)
                    {
                        playpage = new PlayWebVideoPage(course, v.ID, v.URL, true, true);
                    }
                    else
                    {
                        playpage = new PlayWebVideoPage(course, v.ID, v.URL, true, false);
                    }
                    Application.Current.Properties["Direction"] = "L";

                    // Replacing MainPage discards the current navigation stack instead of pushing
                    // onto it. Direction is set first so it is already stored when the new page
                    // takes over.
                    Application.Current.MainPage = playpage;

                    lstvedios.SelectedItem = null;
                }
                catch (Exception)
                {


                }
            }
            else
            {

                try
                {
                    // A malformed URL makes the Uri constructor throw, and the catch turns that
                    // into a toast.
                    Device.OpenUri(new Uri(v.URL));
                }
                catch (Exception)
                {
                    DependencyService.Get<IMessage>().ShortTime("حدث خطأ ..يرجي المحاولة لاحقاً");
                }
            }
        }
    }
}
