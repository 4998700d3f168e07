/*
 * Chooses the app's first page from the session values saved in Settings, and copies those values
 * into Application.Current.Properties, where other code can read them. A saved student id picks
 * between the student and visitor master-detail pages, and no id leads to the login page. The
 * parameterless constructor also subscribes to push-notification events, so opening a notification
 * replaces the main page. OnStart restores the session again, and its rule that an id of "0" means
 * a visitor can override the visitor flag copied from Settings. IsConnected reports network state
 * through ConnectionService.
 */
using System;
using Quanelio.Base;
using Quanelio.Services;
using Quanelio.Services.General;
using Quanelio.Utility;
using Syncfusion.Licensing;
using Xamarin.Forms;
using Newtonsoft.Json;
using Plugin.FirebasePushNotification;
using Quanelio.Views;

namespace Quanelio
{
    public partial class App : Application
    {

        #region Constructors
        /// <summary>
        /// Assigned only by the constructor that takes a path.
        /// </summary>
        public static string FilePath;

        public App()
        {
            InitializeComponent();
            SyncfusionLicenseProvider.RegisterLicense("YOUR-SYNCFUSION-LICENSE-KEY");
            DbBll dbBll = new DbBll();
            // The device id is stored before any branch runs, so it is present whichever page is
            // chosen.
            Application.Current.Properties["DeviceID"] = dbBll.GetDeviceID();
            StartFirebase();
            // An empty id means no saved session, so the login screen is shown.
            if (!string.IsNullOrEmpty(Settings.LastUsedStudentID))
            {
                Application.Current.Properties["StudentName"] = Settings.LastUsedStudentName;
                Application.Current.Properties["StudentEmail"] = Settings.LastUsedStudentEmail;
                Application.Current.Properties["StudentID"] = Settings.LastUsedStudentID;
                Application.Current.Properties["StudentMask"] = Settings.LastUsedStudentMask;
                Application.Current.Properties["IsVisitor"] = Settings.LastUsedIsVisitor;
                Application.Current.Properties["Direction"] = "P";
                Application.Current.Properties["IsSwear"] = Settings.LastUsedSwear;
                Application.Current.Properties["Display"] = "Nulll";
                // This is an exact string match: any other value, including "false" or an empty
                // string, opens the visitor page.
                if (Settings.LastUsedIsVisitor == "False")
                {
		            MainPage = new MasterDetPage();
                }
                else
                {
		            MainPage = new MasterDetVisitorPage();
                }
            }
            else
            {
		        MainPage = new LoginPage();
            }
        }
        /// <summary>
        /// Unlike the parameterless constructor, this one does not subscribe to notifications and
        /// restores only the visitor flag. It derives that flag from the id instead of the stored
        /// flag. For example, an id of "0" gives "True" and the visitor page, while "42" gives
        /// "False" and the student page.
        /// </summary>
        public App(string filePath)
        {
            InitializeComponent();
            SyncfusionLicenseProvider.RegisterLicense("YOUR-SYNCFUSION-LICENSE-KEY");
            FilePath = filePath;
            DbBll dbBll = new DbBll();
            Application.Current.Properties["DeviceID"] = dbBll.GetDeviceID();

            if (!string.IsNullOrEmpty(Settings.LastUsedStudentID))
            {
                if (Settings.LastUsedStudentID!="0")
                {
                    Application.Current.Properties["IsVisitor"] = "False";
		            MainPage = new MasterDetPage();
                }
                else{
                    Application.Current.Properties["IsVisitor"] = "True";
		            MainPage = new MasterDetVisitorPage();
                }
            }
            else
            {
		        MainPage = new LoginPage();
            }
        }




        /// <summary>
        /// Only the opened event does work: it sets MainPage to a navigation page rooted at
        /// NotificationPage, which discards the page stack that was showing. Any exception while
        /// subscribing is caught, so startup continues without notification handling.
        /// </summary>
        void StartFirebase()
        {
            try
            {
                CrossFirebasePushNotification.Current.OnTokenRefresh += (s, p) =>
                {

                };
                CrossFirebasePushNotification.Current.OnNotificationReceived += (s, p) =>
                {

                };
                CrossFirebasePushNotification.Current.OnNotificationOpened += (s, p) =>
                {
                    MainPage = new NavigationPage(new NotificationPage());
                };
                CrossFirebasePushNotification.Current.OnNotificationDeleted += (s, p) =>
                {
                    

                };
                CrossFirebasePushNotification.Current.OnNotificationError += (s, p) =>  {
                   
                };
            }
            catch (Exception)
            {

            }

        }

        #endregion

        #region Overrides

        /// <summary>
        /// This runs after a constructor has already set MainPage, so with a saved session the main
        /// page is built a second time. The visitor flag copied from Settings is then reset from
        /// the id. Direction and Display are not set here, and exceptions while building the page
        /// are caught.
        /// </summary>
        protected async override void OnStart()
        {
            if (!string.IsNullOrEmpty(Settings.LastUsedStudentID))
            {
                Application.Current.Properties["StudentName"] = Settings.LastUsedStudentName;
                Application.Current.Properties["StudentEmail"] = Settings.LastUsedStudentEmail;
                Application.Current.Properties["StudentID"] = Settings.LastUsedStudentID;
                Application.Current.Properties["StudentMask"] = Settings.LastUsedStudentMask;
                Application.Current.Properties["IsVisitor"] = Settings.LastUsedIsVisitor;
                Application.Current.Properties["IsSwear"] = Settings.LastUsedSwear;
                try
                {
                    if (Settings.LastUsedStudentID != "0")
                    {
                        Application.Current.Properties["IsVisitor"] = "False";
                        MainPage = new MasterDetPage();
                    }
                    else
                    {
                        Application.Current.Properties["IsVisitor"] = "True";
                        MainPage = new MasterDetVisitorPage();
                    }

                }
                catch (Exception)
                {

                }
            }
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
        /// <summary>
        /// Each call creates a new ConnectionService and returns its IsConnected value.
        /// </summary>
        public bool IsConnected()
        {
            ConnectionService _connection = new ConnectionService();
            if (_connection.IsConnected)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
