/*
 * Gives pages built on it a busy flag with change notification, a back-button exit prompt, a
 * connectivity check, display-count and device-blacklist checks that shut the app down, and event
 * logging to a Firebase database. The constructor creates the Firebase client and the list of page
 * type names. OnBackButtonPressed compares the runtime type name against that list. The shutdown
 * paths clear the stored student settings before calling the platform close service.
 */
using Quanelio.Base;
using Quanelio.Base.Annotations;
using Quanelio.Contracts.Services.General;
using Quanelio.Model;
using Quanelio.Services.General;
using Quanelio.Utility;
using Firebase.Database;
using Firebase.Database.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BasePage : ContentPage, INotifyPropertyChanged
    {
        #region "Global"
        private FirebaseClient client;
        /// <summary>
        /// Type names of the pages whose back button shows the exit prompt instead of navigating
        /// back. They are matched exactly and case-sensitively against GetType().Name.
        /// </summary>
        private List<string> lsttPagesNames;
        /// <summary>
        /// Once set to true it is never reset in this class, so every later back press on the same
        /// page also returns true.
        /// </summary>
        private bool exitConfirmation;
        /// <summary>
        /// When true, the prompt is skipped even on a listed page, and the back handler returns the
        /// current exitConfirmation value.
        /// </summary>
        private bool isOpenedFromNotificationPage = false;
        public bool IsOpenedFromNotificationPage
        {
            get => isOpenedFromNotificationPage;
            set
            {
                isOpenedFromNotificationPage = value;
                OnPropertyChanged("IsOpenedFromNotificationPage");
            }
        }

        #endregion

        #region "Base Properties"
        private bool _isBusy;

        /// <summary>
        /// Declared with new, so OnPropertyChanged here raises only this event and not the one
        /// inherited from the Xamarin.Forms base classes.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        public new bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        [NotifyPropertyChangedInvocator]
        protected new virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region "Constructor"
        public BasePage()
        {
            InitializeComponent();
            client = new FirebaseClient("https://courses-app.example");
            lsttPagesNames = new List<string>();
            lsttPagesNames.Add("About");
            lsttPagesNames.Add("ChangePasswordPage");
            lsttPagesNames.Add("CourseCataloge");
            lsttPagesNames.Add("MyCourseList");
            lsttPagesNames.Add("NotifyPage");
            lsttPagesNames.Add("PrivacyPage");
        }

        #endregion

        #region "Exit Application"
        protected override bool OnBackButtonPressed()
        {
            // Uses the runtime type, so a subclass named About matches the list even though this
            // method lives in BasePage.
            string pageName = this.GetType().Name;
            // Returning true cancels the default back navigation. ChkExit is not awaited, so this
            // method returns before the user answers the prompt.
            if (!lsttPagesNames.FindIndex(x => x.Equals(pageName)).Equals(-1) && !IsOpenedFromNotificationPage)
            {
                exitConfirmation = true;
                ChkExit();
            }
            return exitConfirmation;
        }

        /// <summary>
        /// DisplayAlert resolves to true when the first button is chosen.
        /// </summary>
        private async void ChkExit()
        {
            var exit = await DisplayAlert("Learning Hub", "هل تود الخروج من التطبيق؟", "نعم", "لا");
            if (exit)
            {
                try
                {
                    // Only the student ID and visitor flag are cleared here. The display and
                    // blacklist checks also clear email, name and mask.
                    Settings.LastUsedStudentID = null;
                    Settings.LastUsedIsVisitor = null;
                     
                    DependencyService.Get<ICloseApp>().CloseApp();
                }
                catch (Exception)
                {
                    
                }
            }
        }
        #endregion

        #region "Check Connectivity"
        public bool IsConnected()
        {
            // A new ConnectionService is created on every call, and the result simply mirrors its
            // IsConnected.
            var cs = new ConnectionService();
            if (cs.IsConnected)
                return true;
            else
                return false;
        }
        #endregion

        #region "Check noof of display screens"
        public async void ChkNoofDisplays()
        {
            // For example, with NoofDisplayScreens at 2 the alert is shown, settings are cleared,
            // close is requested, and the counter is set back to 1.
            if (Constants.NoofDisplayScreens > 1)
            {
                await DisplayAlert("Learning Hub", "غير مسموح بتشغيل التطبيق علي اكثر من شاشه عرض", "موافق");
                Settings.LastUsedStudentID = null;
                Settings.LastUsedStudentEmail = null;
                Settings.LastUsedStudentName = null;
                Settings.LastUsedStudentMask = null;
                Settings.LastUsedIsVisitor = null;
                 
                DependencyService.Get<ICloseApp>().CloseApp();
                Constants.NoofDisplayScreens = 1;
            }
        }
        #endregion
        public async void ChkIsBlackList()
        {
            var studentBll = new StudentBll();
            var d = DependencyService.Get<IDeviceData>().GetDeviceData();
            // Needs a "StudentID" entry in App.Current.Properties. The device data returned by the
            // service replaces the local copy, and its IsBlackList flag decides the shutdown.
            d = await studentBll.CheckIsBlackListDevice(App.Current.Properties["StudentID"].ToString(),d);
            if(d.IsBlackList)
            {
                //Device Blackist 
                await DisplayAlert("Learning Hub", "هذا الاصدار يحتوي علي بعض المميزات التي لا تتوافق مع جهازك .. فضلا تواصل مع الدعم الفني", "موافق");
                Settings.LastUsedStudentID = null;
                Settings.LastUsedStudentEmail = null;
                Settings.LastUsedStudentName = null;
                Settings.LastUsedStudentMask = null;
                Settings.LastUsedIsVisitor = null;
                DependencyService.Get<ICloseApp>().CloseApp();
            }
        }
        #region "Logging"
        /// <summary>
        /// Combines device details, the current student and optional video, practice and course IDs
        /// into one AppLog record. The IDs are 0 when omitted. Any exception is caught and ignored,
        /// including Int32.Parse failing on a null or non-numeric stored student ID. The returned
        /// task therefore always completes without error.
        /// </summary>
        public async Task LogToFireBase(string action, string page, string actiontype,int vidid=0,int prctid=0,int cid=0)
        {
            try
            {
                var devData = DependencyService.Get<IDeviceData>().GetDeviceData();
                AppLog alg = new AppLog();
                alg.Action = action;
                alg.ActionType = actiontype;
                alg.Page = page;
                // DateTime.Now records the device's local time, not UTC.
                alg.Datt = DateTime.Now;
                alg.Model = devData.Model;
                alg.Os = devData.Os;
                alg.Typ = devData.Typ;
                alg.RuntimePlatform = devData.RuntimePlatform;
                alg.Brand = devData.Brand;
                alg.NetworkOperator = devData.NetworkOperator;
                alg.NetworkOperatorName = devData.NetworkOperatorName;
                alg.Hardware = devData.Hardware;
                alg.videoID = vidid;
                alg.PractID = prctid;
                alg.courseID = cid;
                alg.DeviceMEMI = devData.DeviceMEMI;
                alg.StudentID = Int32.Parse(Settings.LastUsedStudentID);
                alg.StudentName = Settings.LastUsedStudentName;
                // PostAsync adds a new child under the AppLog node rather than replacing an
                // existing entry.
                await client.Child("AppLog").PostAsync(alg, true);

            }
            catch (Exception)
            { }
        }
        #endregion
    }
}
