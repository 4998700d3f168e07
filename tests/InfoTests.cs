/*
 * Tests the information screens reached from the side menu: online lectures, notifications,
 * services, news, the about pages and the change-password form. Each test drives the app through
 * the Session helpers and Phone taps and typing. It then checks the rendered text from
 * phone.Screen() and the "link:" and "toast:" entries recorded in phone.Events. Every test class
 * gets a fresh data folder and API host from Session, so logins and password changes never carry
 * over between tests.
 */
using System.IO;
using System.Text.Json.Nodes;
using Quanelio.Alerts;
using Quanelio.Views;
using Xamarin.Forms;
using Xunit;

namespace Quanelio.Tests
{
    public class InfoTests : Session
    {
        [Fact]
        public void OnlineLecturesAreAllForMembersFreeForVisitorsAndOpenTheirLink()
        {
            // A member sees the member-only review lecture as well as the free one, and tapping a
            // lecture records its meeting link as an event.
            var phone = Ahmed();
            Menu(phone, "محاضرات اونلاين");
            Assert.Contains("مراجعة ليلة الاختبار", phone.Screen());
            phone.Tap("محاضرة مجانية");
            Assert.Contains("link: https://meet.example/free-1", phone.Events);

            // Visitor clears the saved student id and starts a new app, so this second phone sees
            // only the free lecture.
            phone = Visitor();
            Menu(phone, "محاضرات اونلاين");
            Assert.Contains("محاضرة مجانية", phone.Screen());
            Assert.DoesNotContain("مراجعة ليلة الاختبار", phone.Screen());
        }

        [Fact]
        public void NotificationsAreListedAndOpenTheirLinkAndAnOpenedPushShowsThem()
        {
            var phone = Ahmed();
            Menu(phone, "الاشعارات");
            phone.Tap("موعد اختبار منتصف الفصل");
            Assert.Contains("link: https://academy.example/notices/midterm", phone.Events);

            // Leaving the notification page first means the NotificationPage checked below can
            // only have come from opening the push.
            Menu(phone, "الدورات التدريبية");
            phone.DeliverPush("تذكير");
            // An opened push replaces MainPage with a NavigationPage whose current page is the
            // notification list.
            var root = Assert.IsType<NavigationPage>(phone.App.MainPage);
            Assert.IsType<NotificationPage>(root.CurrentPage);
            Assert.Contains("تم رفع ملخص الفصل الأول", phone.Screen());
        }

        [Fact]
        public void ServicesAreListedAndOpenTheirLink()
        {
            var phone = Visitor();
            Menu(phone, "خدمات");
            phone.Tap("الدعم الفني");
            Assert.Contains("link: https://academy.example/services/support", phone.Events);
        }

        [Fact]
        public void NewsOpenTheirDetails()
        {
            var phone = Ahmed();
            Menu(phone, "الأخبار");
            Assert.Contains("افتتاح فرع جديد", phone.Screen());
            phone.Tap("دورات مخفضة");
            Assert.IsType<NotifyDetailsPage>(Shown(phone));
            var screen = phone.Screen();
            // The title and date are rendered on two lines, with the date indented by two spaces.
            Assert.Contains("دورات مخفضة\n  01-12-2026", screen);
            Assert.Contains("image: https://images.example/news-1.jpg", screen);
            // The body is compared with its doubled spaces, so any change in how the HTML body is
            // flattened to text breaks this check.
            Assert.Contains("web: سنقوم بعمل  دورات مخفضة  بأسعار رمزية.", screen);
        }

        [Theory]
        [InlineData("عن الاكاديمية", "أكاديمية لتعليم العلوم الصحية", "https://images.example/academy.jpg")]
        [InlineData("عن التطبيق", "web: التطبيق  شاهد محاضرات موادك", "https://images.example/app.jpg")]
        [InlineData("سياسة الخصوصية", "web: سياسة الخصوصية  لا نشارك بياناتك", null)]
        public void AboutPagesShowTheirTextAndOfflineTheNotice(string entry, string text, string image)
        {
            var phone = Visitor();
            Menu(phone, entry);
            Assert.Contains(text, phone.Screen());
            // The privacy policy row passes a null image, so only the text is checked for it.
            if (image != null)
                Assert.Contains("image: " + image, phone.Screen());

            // Offline reports IsConnected false, and Session.Dispose puts the real connectivity
            // back. Reopening the same entry must then give the no-internet toast and not load the
            // text.
            GoOffline();
            Menu(phone, entry);
            Assert.Contains("toast: " + Alert.NoInternet, phone.Events);
            Assert.DoesNotContain(text, phone.Screen());
        }

        [Fact]
        public void ChangePasswordChecksItsFieldsAndChangesThePassword()
        {
            var phone = Ahmed();
            Menu(phone, "تغيير كلمة المرور");
            // Events[^1] reads only the newest event, because earlier toasts stay in the list. The
            // order shows the checks: missing new password, then missing confirmation in field 2,
            // then a mismatch, then success.
            phone.Tap("(حـفـظ)");
            Assert.Equal("toast: " + Alert.NewPassNotValidError, phone.Events[^1]);
            phone.Type("1", "newpass1");
            phone.Tap("(حـفـظ)");
            Assert.Equal("toast: " + Alert.NewPassConfirmation, phone.Events[^1]);
            phone.Type("2", "newpass2");
            phone.Tap("(حـفـظ)");
            Assert.Equal("toast: " + Alert.NewPassNotMatched, phone.Events[^1]);
            phone.Type("2", "newpass1");
            phone.Tap("(حـفـظ)");
            Assert.Equal("toast: " + Alert.ChangePassSuccess, phone.Events[^1]);

            // Both logins run against the same API host, so the old password is now rejected and
            // the new one reaches the member menu.
            Assert.Equal(Alert.UserPassNotValidError, LogIn("ahmed", "pass123").Alert.Message);
            Assert.IsType<MasterDetPage>(LogIn("ahmed", "newpass1").App.MainPage);
        }
    }

    public class NoNotificationsTests : Session
    {
        /// <summary>
        /// Called from the Session constructor before the API host starts. dataFolder already
        /// exists at that point, so the copied data.json with an empty notifications array can be
        /// written there.
        /// </summary>
        protected override string DataFile()
        {
            var data = JsonNode.Parse(File.ReadAllText("data.json"));
            data["notifications"] = new JsonArray();
            var file = Path.Combine(dataFolder, "data.json");
            File.WriteAllText(file, data.ToJsonString());
            return file;
        }

        [Fact]
        public void NoNotificationsShowTheNotice()
        {
            var phone = Ahmed();
            Menu(phone, "الاشعارات");
            // With no notifications, the list page shows the empty-data notice instead.
            Assert.Contains(Alert.NoDataNotification, phone.Screen());
        }
    }
}
