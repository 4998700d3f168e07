using System;
using Quanelio.Alerts;
using Quanelio.Base;
using Quanelio.Contracts.Services.General;
using Quanelio.Model;
using Quanelio.Utility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : BasePage
    {
        public LoginPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks the account, the device and the emulator in turn; the first that fails shows its
        /// message and the page stays. A student who passes them all is logged and kept signed in.
        /// </summary>
        private async void Btnlogin_Clicked(object sender, EventArgs e)
        {
            // Blank fields are refused before the connection check or any request.
            if (string.IsNullOrEmpty(txtusername.Text) || string.IsNullOrEmpty(txtpassword.Text))
            {
                await DisplayAlert(Alert.ErrorBoxTitle, Alert.ChkUserPassError, "موافق");
                return;
            }
            if (!IsConnected())
            {
                DependencyService.Get<IMessage>().ShortTime(Alert.NoInternet);
                return;
            }
            IsBusy = true;
            try
            {
                var studentBll = new StudentBll();
                // Only the username is trimmed; the password is sent exactly as typed.
                Student student = await studentBll.GetStudentData(txtusername.Text.Trim(), txtpassword.Text);
                if (student == null)
                {
                    await DisplayAlert(Alert.ErrorBoxTitle, Alert.UserPassNotValidError, "موافق");
                }
                else if (!student.Active)
                {
                    await DisplayAlert(Alert.ErrorBoxTitle, Alert.NotActiveUserError, "موافق");
                }
                else
                {
                    // ValidateDevice and ValidateEmulator report through Application properties
                    // that are read right after each call. A missing key throws and ends in the
                    // catch below.
                    await studentBll.ValidateDevice(student.ID);
                    if (!(bool)Application.Current.Properties["IsDeviceValid"])
                    {
                        await DisplayAlert(Alert.ErrorBoxTitle, Alert.NotAllowedDevice, "موافق");
                        return;
                    }
                    await studentBll.ValidateEmulator(student.ID);
                    if (!(bool)Application.Current.Properties["IsPhysicalDevice"])
                    {
                        await DisplayAlert(Alert.ErrorBoxTitle, Alert.EmulatorNotAllowed, "موافق");
                        return;
                    }
                    // The login is logged only after both device checks pass, and before the
                    // session is saved.
                    await studentBll.InsertLogData(student.ID, DependencyService.Get<IDeviceData>().GetDeviceData(), "login");
                    // IsVisitor is stored as the string "False", not as a bool.
                    SaveSession(student, "False");
                    // Replacing MainPage leaves the login page; the finally block still clears
                    // IsBusy.
                    Application.Current.MainPage = new MasterDetPage();
                }
            }
            catch (Exception)
            {
                await DisplayAlert(Alert.ErrorBoxTitle, Alert.LoginPageError, "موافق");
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void Btnvisitor_Clicked(object sender, EventArgs e)
        {
            // Visitors skip the field, connection, account and device checks, and no login is
            // logged for them.
            SaveSession(new StudentBll().GetStudentVisitorData(), "True");
            Application.Current.MainPage = new MasterDetVisitorPage();
        }

        /// <summary>
        /// Keeps the student for the next start (Settings) and for the pages of this run
        /// (Application properties).
        /// </summary>
        private void SaveSession(Student student, string isVisitor)
        {
            Settings.LastUsedStudentID = student.ID.ToString();
            Settings.LastUsedStudentName = student.Name;
            Settings.LastUsedStudentEmail = student.Email;
            Settings.LastUsedStudentMask = student.Mask;
            Settings.LastUsedIsVisitor = isVisitor;
            var properties = Application.Current.Properties;
            properties["StudentID"] = student.ID.ToString();
            properties["StudentName"] = student.Name;
            // A null email becomes empty only in the properties; Settings receives it as it is.
            properties["StudentEmail"] = student.Email ?? string.Empty;
            properties["StudentMask"] = student.Mask;
            properties["IsVisitor"] = isVisitor;
            // IsSwear is taken from Settings, not from the student.
            properties["IsSwear"] = Settings.LastUsedSwear;
        }
    }
}
