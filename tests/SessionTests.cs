/*
 * Tests login, visitor entry, exit and the sign-outs forced by device and screen checks. Tests
 * either log in through the Session helpers or seed Settings with Saved to resume a stored
 * session. They then check which page is MainPage, the saved Settings,
 * Application.Current.Properties and the API host's /state. Each sign-out is shown the same way:
 * after the alert is answered the phone is closed and LastUsedStudentID is empty.
 */
using Quanelio.Alerts;
using Quanelio.Utility;
using Quanelio.Views;
using Xamarin.Forms;
using Xunit;

namespace Quanelio.Tests
{
    public class SessionTests : Session
    {
        [Fact]
        public void LogInAsStudentSavesTheSessionAndOpensTheMemberMenu()
        {
            var phone = Ahmed();

            var menu = Assert.IsType<MasterDetPage>(phone.App.MainPage);
            Assert.Equal("أحمد علي", menu.FindByName<Label>("lblname").Text);
            Assert.Equal("1", Settings.LastUsedStudentID);
            Assert.Equal("False", Settings.LastUsedIsVisitor);
            // The mask pairs the student's name with the login token, separated by a semicolon.
            Assert.Equal("أحمد علي;tok-ahmed-1", Application.Current.Properties["StudentMask"]);
            Assert.Equal("False", Application.Current.Properties["IsVisitor"]);
            // The API host's /state must record a login action.
            Assert.Contains("\"action\":\"login\"", ApiState());
            Assert.Contains("الإدارة الصحية", phone.Screen());
        }

        /// <summary>
        /// The four rows cover an empty password, a wrong password, an inactive account and a
        /// device that isn't allowed.
        /// </summary>
        [Theory]
        [InlineData("ahmed", "", Alert.ChkUserPassError)]
        [InlineData("ahmed", "wrong", Alert.UserPassNotValidError)]
        [InlineData("sara", "pass456", Alert.NotActiveUserError)]
        [InlineData("mona", "pass789", Alert.NotAllowedDevice)]
        public void EachLoginMistakeShowsItsAlertAndStays(string user, string password, string alert)
        {
            var phone = LogIn(user, password);

            Assert.Equal(alert, phone.Alert.Message);
            Assert.IsType<LoginPage>(phone.App.MainPage);
            // LogIn set the id to null, yet after a refused login the saved id reads as an empty
            // string.
            Assert.Equal("", Settings.LastUsedStudentID);
        }

        [Fact]
        public void EnterAsVisitor()
        {
            var phone = Visitor();

            Assert.IsType<MasterDetVisitorPage>(phone.App.MainPage);
            Assert.Equal("True", Application.Current.Properties["IsVisitor"]);
            // A visitor is stored under id "0", both in the app properties and in Settings.
            Assert.Equal("0", Application.Current.Properties["StudentID"]);
            Assert.Equal("0", Settings.LastUsedStudentID);
        }

        [Fact]
        public void ExitFromTheMenuAsksAndConfirmingClearsTheSessionAndCloses()
        {
            var phone = Ahmed();
            Menu(phone, "خروج");
            // Declining the question leaves the app open and the session saved; only confirming
            // closes it and clears the session.
            phone.Answer(false);
            Assert.False(phone.Closed);
            Assert.Equal("1", Settings.LastUsedStudentID);

            Menu(phone, "خروج");
            phone.Answer(true);
            Assert.True(phone.Closed);
            // A new start showing LoginPage proves the saved session was cleared.
            Assert.IsType<LoginPage>(Start().App.MainPage);
        }

        [Fact]
        public void BackOnAMainPageAsksTheSameQuestion()
        {
            var phone = Ahmed();
            phone.Back();
            Assert.Equal("هل تود الخروج من التطبيق؟", phone.Alert.Message);
            phone.Answer(true);
            Assert.True(phone.Closed);
            Assert.Equal("", Settings.LastUsedStudentID);
        }

        [Fact]
        public void TheBlacklistedDeviceIsSignedOutWhenTheMemberMenuOpens()
        {
            // The first Start creates the local database, so DeviceDB exists before its device
            // GUID is overwritten with the blacklisted value.
            Start();
            using (var db = new Quanelio.Base.DbBll().getSQLConnection())
                db.Execute("update DeviceDB set DeviceGUID = ?", "blacklisted-device-0001");
            Saved("1", "أحمد علي", "أحمد علي;tok-ahmed-1", "False");

            var phone = Start();
            Assert.Equal(Alert.Blacklismessage, phone.Alert.Message);
            // Even a negative answer ends with the app closed and the session cleared.
            phone.Answer(false);
            Assert.True(phone.Closed);
            Assert.Equal("", Settings.LastUsedStudentID);
        }

        [Theory]
        [InlineData("(فيديوهات المادة)")]
        [InlineData("(ملفات المادة)")]
        [InlineData("(تدريبات المادة)")]
        public void AStudentBoundToAnotherDeviceIsRefusedCourseContent(string button)
        {
            // Logging in as mona is refused, so this saved session is the way to reach her course
            // pages. Each content button must toast the device refusal and stay on CourseDetails.
            Saved("3", "منى حسن", "منى حسن;tok-mona-3", "False");
            var phone = Start();
            OpenCourseButton(phone, button);

            Assert.Contains("toast: " + Alert.NotAllowedDevice, phone.Events);
            Assert.IsType<CourseDetails>(Shown(phone));
        }

        [Fact]
        public void MoreThanOneDisplayScreenSignsOut()
        {
            var phone = Ahmed();
            // Session sets one display screen. Raising the count after login makes opening the
            // next menu entry raise the screen alert and sign out.
            Constants.NoofDisplayScreens = 2;
            Menu(phone, "موادي");

            Assert.Equal(Alert.ScreenSmart, phone.Alert.Message);
            phone.Answer(false);
            Assert.True(phone.Closed);
            Assert.Equal("", Settings.LastUsedStudentID);
        }
    }
}
