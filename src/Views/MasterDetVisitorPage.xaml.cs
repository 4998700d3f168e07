/*
 * Code-behind for a master-detail shell: a slide-out menu whose handlers each swap the detail area
 * for a fresh page. The constructor shows the course catalogue first and fills the menu header
 * with the student's name and email from application properties. Every navigation handler wraps
 * its target page in a new white-barred NavigationPage, assigns it to Detail and closes the menu.
 * The close handler asks for confirmation, clears the stored student values and exits through a
 * platform service.
 */
namespace Quanelio.Views {
    using System;
    using System.Threading.Tasks;
    using Quanelio.Contracts.Services.General;
    using Syncfusion.XForms.Buttons;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterDetVisitorPage : MasterDetailPage {
        
        /// <summary>
        /// Starts on the course catalogue with the menu hidden, so the user sees content rather
        /// than the drawer.
        /// </summary>
        public MasterDetVisitorPage() {
            InitializeComponent();
            NavigationPage nav = new NavigationPage(new CourseCataloge());
            nav.BarBackgroundColor = Color.White;
            nav.BarTextColor = Color.Black;
            // The Properties indexer throws when a key is absent, and ToString throws on a null
            // value. Either failure is swallowed, so the labels keep their XAML values. Because
            // the name is assigned first, a missing email still leaves the name shown.
            try {
                lblname.Text = Application.Current.Properties["StudentName"].ToString();
                lblemail.Text = Application.Current.Properties["StudentEmail"].ToString();
            } catch (Exception) {
            }
            Detail = nav;
            IsPresented = false;
        }
        
        /// <summary>
        /// Each handler builds a new NavigationPage instead of pushing onto the current one, so the
        /// previous detail's back stack is dropped. Setting IsPresented to false hides the menu
        /// once an item is chosen.
        /// </summary>
        private void ShowALL(object sender, EventArgs args) {
            NavigationPage nav = new NavigationPage(new CourseCataloge());
            nav.BarBackgroundColor = Color.White;
            nav.BarTextColor = Color.Black;
            Detail = nav;
            IsPresented = false;
        }
        
        /// <summary>
        /// Opens the About page, not a favourites view.
        /// </summary>
        private void Showfav(object sender, EventArgs args) {
            NavigationPage nav = new NavigationPage(new About());
            nav.BarBackgroundColor = Color.White;
            nav.BarTextColor = Color.Black;
            Detail = nav;
            IsPresented = false;
        }
        
        /// <summary>
        /// Opens PrivacyPage in the detail area.
        /// </summary>
        private void Settings(object sender, EventArgs args) {
            NavigationPage nav = new NavigationPage(new PrivacyPage());
            nav.BarBackgroundColor = Color.White;
            nav.BarTextColor = Color.Black;
            Detail = nav;
            IsPresented = false;
        }
        
        private void Fadl(object sender, EventArgs args) {
        }
        
        private void adab(object sender, EventArgs args) {
        }
        
        /// <summary>
        /// Shows NotifyPage; nothing is shared from here.
        /// </summary>
        private void ShareApp(object sender, EventArgs args) {
            NavigationPage nav = new NavigationPage(new NotifyPage());
            nav.BarBackgroundColor = Color.White;
            nav.BarTextColor = Color.Black;
            Detail = nav;
            IsPresented = false;
        }
        
        private void MyCourses(object sender, EventArgs args) {
            NavigationPage nav = new NavigationPage(new MyCourseList());
            nav.BarBackgroundColor = Color.White;
            nav.BarTextColor = Color.Black;
            Detail = nav;
            IsPresented = false;
        }
        
        private Task Share(object sender, EventArgs args) {
            return Task.CompletedTask;
        }
        
        private void change(object sender, EventArgs args) {
            NavigationPage nav = new NavigationPage(new ChangePasswordPage());
            nav.BarBackgroundColor = Color.White;
            nav.BarTextColor = Color.Black;
            Detail = nav;
            IsPresented = false;
        }
        
        /// <summary>
        /// ExitConfirmation is async void and is not awaited, so this handler returns before the
        /// dialog is answered.
        /// </summary>
        private void close(object sender, EventArgs args) {
            ExitConfirmation();
        }
        
        /// <summary>
        /// Nothing happens unless the user picks the accept button, which makes DisplayAlert return
        /// true.
        /// </summary>
        private async void ExitConfirmation() {
            if (await DisplayAlert("منصة التعلم", "هل تود الخروج من التطبيق؟", "نعم", "لا")) {
                try {
                    // Clears all five stored student values before closing. They are cleared in
                    // order, so if one setter throws, the ones after it keep their old values.
                    Quanelio.Utility.Settings.LastUsedStudentID = null;
                    Quanelio.Utility.Settings.LastUsedStudentEmail = null;
                    Quanelio.Utility.Settings.LastUsedStudentName = null;
                    Quanelio.Utility.Settings.LastUsedStudentMask = null;
                    Quanelio.Utility.Settings.LastUsedIsVisitor = null;
                    DependencyService.Get<ICloseApp>().CloseApp();
                } catch (Exception c) {
                    DependencyService.Get<IMessage>().LongTime(c.Message);
                    DependencyService.Get<ICloseApp>().CloseApp();
                }
            }
        }
        
        private void Notification_Tapped(object sender, EventArgs e) {
            NavigationPage nav = new NavigationPage(new NotificationPage());
            nav.BarBackgroundColor = Color.White;
            nav.BarTextColor = Color.Black;
            Detail = nav;
            IsPresented = false;
        }
        
        private void About_Tapped(object sender, EventArgs e) {
            NavigationPage nav = new NavigationPage(new AboutAppPage());
            nav.BarBackgroundColor = Color.White;
            nav.BarTextColor = Color.Black;
            Detail = nav;
            IsPresented = false;
        }
        
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e) {
            NavigationPage nav = new NavigationPage(new OnlineLectPage());
            nav.BarBackgroundColor = Color.White;
            nav.BarTextColor = Color.Black;
            Detail = nav;
            IsPresented = false;
        }
        
        private void Practice_Tapped(object sender, EventArgs e) {
            // PracticePage is constructed with a null argument here.
            NavigationPage nav = new NavigationPage(new PracticePage(null));
            nav.BarBackgroundColor = Color.White;
            nav.BarTextColor = Color.Black;
            Detail = nav;
            IsPresented = false;
        }
        
        /// <summary>
        /// Opens ServicesPage in the detail area.
        /// </summary>
        private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e) {
            NavigationPage nav = new NavigationPage(new ServicesPage());
            nav.BarBackgroundColor = Color.White;
            nav.BarTextColor = Color.Black;
            Detail = nav;
            IsPresented = false;
        }
    }
}
