/*
 * Builds the app's side-menu shell. The constructor shows the student's name and email in the menu
 * and loads a course catalogue page as the detail area. Most tap handlers replace the detail area
 * with a new white-barred NavigationPage around their target page, then close the menu. The exit
 * handler asks for confirmation, clears the stored student settings and asks a platform service to
 * close the app. The handlers share no state beyond the page's own Detail and IsPresented
 * properties.
 */
using System;
using Quanelio.Contracts.Services.General;
using Quanelio.Services.General;
using Quanelio.Utility;
using Plugin.Share.Abstractions;
using Syncfusion.SfBusyIndicator.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterDetPage : MasterDetailPage
    {
        public MasterDetPage()
        {
            // InitializeComponent must run first so that lblname and lblemail exist before their
            // Text is set below.
            this.InitializeComponent();
            checkIfStudentIsBlackList();
            NavigationPage nav = new NavigationPage(new CourseCataloge())
            {
                BarBackgroundColor = Color.White,
                BarTextColor = Color.Black
              
            };
            // Reading a missing key from Application.Properties throws KeyNotFoundException, and a
            // null value throws on ToString. Either way the catch leaves both labels with their
            // XAML text, and the page still loads.
            try
            {

                lblname.Text = App.Current.Properties["StudentName"].ToString();
                lblemail.Text = App.Current.Properties["StudentEmail"].ToString();
            }
            catch (Exception)
            {


            }

            Detail = nav;
            // Starting with IsPresented false shows the catalogue with the menu closed.
            IsPresented = false;
        }


        /// <summary>
        /// Creates a new ConnectionService on each call and returns its IsConnected value
        /// unchanged.
        /// </summary>
        public bool IsConnected()
        {
            ConnectionService conn = new ConnectionService();
            if (conn.IsConnected)
            {
                return true;

            }
            return false;
        }
        void ShowALL(object sender, EventArgs args)
        {
            // A new NavigationPage is built on every tap, so any pages pushed inside the previous
            // detail are dropped rather than kept in its history.
            NavigationPage nav = new NavigationPage(new CourseCataloge())
            {
                BarBackgroundColor = Color.White,
                BarTextColor = Color.Black
            };
            Detail = nav;
           
            // Closing the menu right after swapping Detail reveals the chosen page at once. The
            // other navigation handlers repeat this same two-step pattern.
            IsPresented = false;
        }

        void Showfav(object sender, EventArgs args)
        {
            NavigationPage nav = new NavigationPage(new About())
            {
                BarBackgroundColor = Color.White,
                BarTextColor = Color.Black
            };
            Detail = nav;
            IsPresented = false;
        }
        void Settings(object sender, EventArgs args)
        {
            NavigationPage nav = new NavigationPage(new PrivacyPage())
            {
                BarBackgroundColor = Color.White,
                BarTextColor = Color.Black
            };
            Detail = nav;
            IsPresented = false;
        }
        void Fadl(object sender, EventArgs args)
        {

        }
        void adab(object sender, EventArgs args)
        {

        }
        void ShareApp(object sender, EventArgs args)
        {
           
            NavigationPage nav = new NavigationPage(new NotifyPage())
            {
                BarBackgroundColor = Color.White,
                BarTextColor = Color.Black
            };
            Detail = nav;
            IsPresented = false;
        }
        void MyCourses(object sender, EventArgs args)
        {

            NavigationPage nav = new NavigationPage(new MyCourseList())
            {
                BarBackgroundColor = Color.White,
                BarTextColor = Color.Black
            };
            Detail = nav;
            IsPresented = false;
        }
        async System.Threading.Tasks.Task Share(object sender, EventArgs args)
        {            
        }

        void change(object sender, EventArgs args)
        {

            NavigationPage nav = new NavigationPage(new ChangePasswordPage())
            {
                BarBackgroundColor = Color.White,
                BarTextColor = Color.Black
            };
            Detail = nav;
            IsPresented = false;
        }
        void close(object sender, EventArgs args)
        {

            ExitConfirmation();
        }

        async void ExitConfirmation()
        {

            // DisplayAlert resolves to true only when the first (accept) button is tapped. The
            // second button returns false, and nothing is cleared.
            var answer = await DisplayAlert("مدرسة الأمثلة", "هل تود الخروج من التطبيق؟", "نعم", "لا");

            if (answer)
            {
                try
                {
                    // The five stored student values are cleared before the close call, so they
                    // are already null even if closing then fails.
                    Quanelio.Utility.Settings.LastUsedStudentID = null;
                    Quanelio.Utility.Settings.LastUsedStudentEmail = null;
                    Quanelio.Utility.Settings.LastUsedStudentName = null;
                    Quanelio.Utility.Settings.LastUsedStudentMask = null;
                    Quanelio.Utility.Settings.LastUsedIsVisitor = null;
                    // DependencyService.Get returns null when no ICloseApp implementation is
                    // registered. The resulting exception, like any other in this block, is
                    // swallowed by the catch, so an error from clearing or closing does not escape
                    // this async void method.
                    DependencyService.Get<ICloseApp>().CloseApp();
                }
                catch (Exception)
                {

                }
            
            }
           
        }
       void Notification_Tapped(object sender, EventArgs e)
        {

            NavigationPage nav = new NavigationPage(new NotificationPage())
            {
                BarBackgroundColor = Color.White,
                BarTextColor = Color.Black
            };
            Detail = nav;
            IsPresented = false;
        }

        void About_Tapped(object sender, EventArgs e)
        {

            NavigationPage nav = new NavigationPage(new AboutAppPage())
            {
                BarBackgroundColor = Color.White,
                BarTextColor = Color.Black
            };
            Detail = nav;
            IsPresented = false;
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {

            NavigationPage nav = new NavigationPage(new OnlineLectPage())
            {
                BarBackgroundColor = Color.White,
                BarTextColor = Color.Black
            };
            Detail = nav;
            IsPresented = false;
        }

        void Practice_Tapped(object sender, EventArgs e)
        {
            // Unlike the other entries, PracticePage takes a constructor argument, which this menu
            // entry passes as null.
            NavigationPage nav = new NavigationPage(new PracticePage(null))
            {
                BarBackgroundColor = Color.White,
                BarTextColor = Color.Black
            };
            Detail = nav;
            IsPresented = false;
        }

        void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            NavigationPage nav = new NavigationPage(new ServicesPage())
            {
                BarBackgroundColor = Color.White,
                BarTextColor = Color.Black
            };
            Detail = nav;
            IsPresented = false;
        }
    }
}
