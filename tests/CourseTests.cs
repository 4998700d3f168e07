/*
 * Drives the app through its course screens as two signed-in accounts and a visitor: the catalogue
 * and a category's courses, the grouped list of one's own courses, course details and sharing, the
 * video pledge and video tabs, playback position, course files with refresh, and practices with
 * question paging. Each test reads what a phone shows through Screen, the outward actions it
 * records in Events (links, toasts, shares, web pages), and in places the app log and the API
 * state. Settings.LastUsedSwear is shared state that decides whether the video pledge is asked, so
 * the pledge tests set or check it explicitly.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Quanelio.Alerts;
using Quanelio.Utility;
using Quanelio.Views;
using Xamarin.Forms;
using Xunit;

namespace Quanelio.Tests
{
    public class CourseTests : Session
    {
        [Fact]
        public void CatalogueCategoryCoursesThenDetails()
        {
            var phone = Ahmed();
            // The first screen lists each category with its course count, here two courses under
            // health administration.
            Assert.Contains("الإدارة الصحية | 2 مواد", phone.Screen());

            phone.Tap("علم الأوبئة");
            Assert.IsType<CoursesList>(Shown(phone));
            Assert.Contains("الأوبئة في المستشفيات | PHC231", phone.Screen());
            // Tapping the epidemiology category narrows the list to that category's courses, so
            // HCM101, which later tests reach through health administration, must not appear.
            Assert.DoesNotContain("HCM101", phone.Screen());

            phone.Tap("PHC231");
            Assert.IsType<CourseDetails>(Shown(phone));
        }

        [Fact]
        public void MyCoursesAreGroupedByLevelAndOpenDetails()
        {
            var phone = Ahmed();
            Menu(phone, "موادي");
            var screen = phone.Screen();
            // Because "." does not match a newline, each ".*" stays on one line, so HCM101 must
            // sit on the line right after the level 6 header and PHC231 right after the level 5
            // header, with level 6 listed first.
            Assert.Matches(new Regex("المستوى 6\\n.*HCM101\\n.*المستوى 5\\n.*PHC231"), screen);

            phone.Tap("PHC231");
            Assert.IsType<CourseDetails>(Shown(phone));

            // An account with no courses gets a toast instead of a list; the toast is checked in
            // phone.Events, not on the screen.
            phone = LogIn("khaled", "pass000");
            Menu(phone, "موادي");
            Assert.Contains("toast: " + Alert.NoCoursesAvailaible, phone.Events);
        }

        [Fact]
        public void CourseDetailsShowTheCourseAndShareIt()
        {
            var phone = Ahmed();
            OpenCourseButton(phone, "(جروب المادة)");
            var screen = phone.Screen();
            // The "\n  5\n" entry requires a 5 standing alone on its own indented line, not merely
            // inside another field.
            foreach (var field in new[] { "إدارة الرعاية الصحية", "HCM101", "الرعاية", "د. عمر سالم", "0500000001", "omar@academy.example", "\n  5\n" })
                Assert.Contains(field, screen);
            // Opening the group button hands its link outward, so it shows up as a link event
            // rather than on the screen.
            Assert.Contains("link: https://chat.whatsapp.com/HCM101GROUP", phone.Events);

            phone.Tap("(شارك)");
            var share = phone.Events.Last();
            // The shared text begins with the course name and code, carries the instructor's name
            // and phone together, and ends with the app link; it is taken from the last event
            // because the tap on share adds it last.
            Assert.StartsWith("share: إدارة الرعاية الصحية (HCM101)", share);
            Assert.Contains("د. عمر سالم 0500000001", share);
            Assert.EndsWith("https://academy.example/app", share);
        }

        [Theory]
        [InlineData("ahmed", "pass123", "HCM101", true)]
        [InlineData("ahmed", "pass123", "PHC131", false)]
        [InlineData("khaled", "pass000", "HCM101", false)]
        public void TheGroupButtonShowsOnlyForAnEnrolledStudentOfACourseWithAGroup(string user, string password, string course, bool shown)
        {
            // Traced through the three rows: the first account sees the group button on HCM101,
            // the same account does not on PHC131, and the account with no courses does not on
            // HCM101.
            var phone = LogIn(user, password);
            phone.Tap("الإدارة الصحية");
            phone.Tap(course);
            Assert.Equal(shown, phone.Screen().Contains("(جروب المادة)"));
        }

        [Fact]
        public void AMemberIsAskedThePledgeOnceAndRefusingClosesTheVideos()
        {
            var phone = Ahmed();
            OpenCourseButton(phone, "(فيديوهات المادة)");
            // The first opening of the videos asks the pledge; answering no leaves CourseDetails
            // on screen instead of the video tabs.
            Assert.Equal("أتعهد بعدم تسجيل أو نشر محتوى المواد.", phone.Alert.Message);
            phone.Answer(false);
            Assert.IsType<CourseDetails>(Shown(phone));

            phone.Tap("(فيديوهات المادة)");
            phone.Answer(true);
            Assert.IsType<TabVedio>(Shown(phone));
            // Accepting stores "True" in Settings.LastUsedSwear, which is why the third opening
            // below shows no alert and goes straight to the tabs.
            Assert.Equal("True", Settings.LastUsedSwear);

            phone.Back();
            phone.Tap("(فيديوهات المادة)");
            Assert.Null(phone.Alert);
            Assert.Contains("tab* ميد تيرم", phone.Screen());
        }

        [Fact]
        public void VideoTabsListAllForAnEnrolledStudentAndFreeOnesOtherwise()
        {
            // Set first so the videos open without the pledge alert, as after an accepted pledge.
            Settings.LastUsedSwear = "True";
            var phone = Ahmed();
            OpenCourseButton(phone, "(فيديوهات المادة)");
            var tabs = Assert.IsType<TabVedio>(Shown(phone));
            Assert.Equal(new[] { "ميد تيرم", "فاينال", "واجبات" }, tabs.Children.Select(c => c.Title));
            var midterm = phone.Screen();
            Assert.Contains("المحاضرة الثانية", midterm);
            // The first tab lists only midterm videos; the final review appears only after tapping
            // the final tab.
            Assert.DoesNotContain("مراجعة الفاينال", midterm);
            phone.Tap("tab فاينال");
            Assert.Contains("مراجعة الفاينال", phone.Screen());

            phone = Visitor();
            OpenCourseButton(phone, "(فيديوهات المادة)");
            var screen = phone.Screen();
            // A visitor sees the first lecture but not the second, so only the free videos are
            // listed.
            Assert.Contains("المحاضرة الأولى", screen);
            Assert.DoesNotContain("المحاضرة الثانية", screen);
        }

        [Fact]
        public void AVideoPlaysFromTheSavedPositionAndBackReturnsToTheVideos()
        {
            var phone = Visitor();
            OpenCourseButton(phone, "(فيديوهات المادة)");
            phone.Tap("المحاضرة الأولى");
            Assert.IsType<PlayWebVideoPage>(phone.App.MainPage);
            Assert.Contains("web: https://videos.example/hcm101/1.mp4#t=0", phone.Screen());
            // Waiting just over two seconds lets the played position reach at least 2, so after
            // Back the second opening must start at t=2 through t=9 instead of t=0.
            Thread.Sleep(2100);
            phone.Back();
            Assert.IsType<MasterDetVisitorPage>(phone.App.MainPage);
            Assert.IsType<TabVedio>(Shown(phone));

            phone.Tap("المحاضرة الأولى");
            Assert.Matches("web: https://videos.example/hcm101/1.mp4#t=[2-9]", phone.Screen());

            phone.Back();
            phone.Tap("يوتيوب");
            // A YouTube entry does not open the web player; its watch link goes outward as a link
            // event.
            Assert.Contains("link: https://www.youtube.com/watch?v=HCM101lec3", phone.Events);
        }

        [Fact]
        public void CourseFilesAreFreeOnlyUnlessEnrolledAndATapOpensAndLogsIt()
        {
            var phone = Ahmed();
            OpenCourseButton(phone, "(ملفات المادة)");
            Assert.Contains("بنك الأسئلة", phone.Screen());
            phone.Tap("ملخص الفصل الأول");
            Assert.Contains("link: https://files.example/hcm101/ch1.pdf", phone.Events);
            // Opening a file both hands its link outward and writes a "show doc" line to the app
            // log.
            Assert.Contains("show doc https://files.example/hcm101/ch1.pdf", AppLog());

            phone = LogIn("khaled", "pass000");
            OpenCourseButton(phone, "(ملفات المادة)");
            Assert.Contains("ملخص الفصل الأول", phone.Screen());
            // The account with no courses sees the free chapter summary but not the question bank.
            Assert.DoesNotContain("بنك الأسئلة", phone.Screen());
        }

        [Fact]
        public void RefreshingCourseFilesKeepsAVisitorsFreeFiles()
        {
            var phone = Visitor();
            OpenCourseButton(phone, "(ملفات المادة)");
            var page = (DocumentsPage)Shown(phone);
            var list = page.FindByName<ListView>("NewsList");
            var busyUntilLoaded = false;
            // The flags are read inside the same Do call right after BeginRefresh, so they catch
            // the page while loading; once Do returns, both must be cleared.
            phone.Do(() => { list.BeginRefresh(); busyUntilLoaded = list.IsRefreshing && page.IsBusy; });
            Assert.True(busyUntilLoaded);
            Assert.False(list.IsRefreshing || page.IsBusy);
            Assert.Contains("ملخص الفصل الأول", phone.Screen());
            // After the refresh the visitor still sees only free files: the question bank stays
            // hidden.
            Assert.DoesNotContain("بنك الأسئلة", phone.Screen());
        }

        [Fact]
        public void ACourseWithoutFilesShowsTheNotice()
        {
            var phone = Ahmed();
            phone.Tap("الإدارة الصحية");
            phone.Tap("PHC131");
            phone.Tap("(ملفات المادة)");
            // PHC131 has no files, so the files page shows the NoDataDocuments notice instead of a
            // list.
            Assert.Contains(Alert.NoDataDocuments, phone.Screen());
        }

        [Fact]
        public void PracticesOfACourseOrAllOpenShowPracticeWhichMovesAndEnds()
        {
            var phone = Visitor();
            OpenCourseButton(phone, "(تدريبات المادة)");
            Assert.Contains("تدريب الفصل الأول", phone.Screen());
            // From a course, a visitor sees only that course's practices; the trial test appears
            // only in the menu's list of all practices checked below.
            Assert.DoesNotContain("اختبار تجريبي", phone.Screen());

            phone = Ahmed();
            Menu(phone, "تدريبات");
            Assert.Contains("تدريب مكافحة العدوى", phone.Screen());
            phone.Tap("تدريب الفصل الأول");
            Assert.IsType<ShowPractice>(Shown(phone));
            Assert.Contains("Practice تدريب الفصل الأول", AppLog());
            // Opening a practice logs its title and records practiceId 11 with studentId 1 in the
            // API state, and the web page asks for question 1 of that practice.
            Assert.Contains("\"practiceId\":11,\"studentId\":1", ApiState());
            Assert.Matches("web: https://learning.example/TakePractice/ShowQuestion\\?qno=1&pid=[A-Za-z0-9_-]+&studentid=1\\n", phone.Screen());

            // Paging stays in the range 1 to 3: previous on question 1 stays at 1, and next past
            // question 3 stays at 3 and adds the QuestionFinished toast.
            phone.Tap("(السابق)");
            Assert.Contains("qno=1&", phone.Screen());
            phone.Tap("(التالي)");
            phone.Tap("(التالي)");
            Assert.Contains("qno=3&", phone.Screen());
            phone.Tap("(التالي)");
            Assert.Contains("qno=3&", phone.Screen());
            Assert.Contains("toast: " + Alert.QuestionFinished, phone.Events);
            phone.Tap("(السابق)");
            Assert.Contains("qno=2&", phone.Screen());
        }
    }
}
