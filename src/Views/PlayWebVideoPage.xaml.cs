using System;
using System.Diagnostics;
using Quanelio.Base;
using Quanelio.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    /// <summary>
    /// Plays a course video in a web view from the position saved for it, saves the position
    /// reached when left, and goes back to the course's videos under the menu.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayWebVideoPage : ContentPage
    {
        readonly Course course;
        readonly int videoId;
        readonly bool fullScreen, firstVideo;
        readonly DbBll dbBll = new DbBll();
        readonly Stopwatch played = new Stopwatch();
        TimeSpan start;

        public PlayWebVideoPage(Course c, int videoId, string url, bool fullScreen, bool firstVideo)
        {
            InitializeComponent();
            course = c;
            this.videoId = videoId;
            this.fullScreen = fullScreen;
            this.firstVideo = firstVideo;
            TimeSpan.TryParse(dbBll.GetVideoPosition(videoId), out start);
            // A media fragment (#t=seconds) starts the video at that second.
            web.Source = url + "#t=" + (int)start.TotalSeconds;
            played.Start();
        }

        protected override bool OnBackButtonPressed()
        {
            GoBack();
            return true;
        }

        private async void GoBack()
        {
            played.Stop();
            await dbBll.InsertVideoData(videoId, start + played.Elapsed);
            MasterDetailPage menu;
            if (Application.Current.Properties["IsVisitor"].ToString() == "False")
                menu = new MasterDetPage();
            else
                menu = new MasterDetVisitorPage();
            Application.Current.MainPage = menu;
            await ((NavigationPage)menu.Detail).PushAsync(new TabVedio(course));
        }
    }
}
