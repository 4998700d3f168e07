using Quanelio.Utility;
using Quanelio.Views;
using Xamarin.Forms;
using Xunit;

namespace Quanelio.Tests
{
    public class StartTests : Session
    {
        [Fact]
        public void NoSavedSessionShowsLoginAndSavedMemberShowsMenuWithName()
        {
            Assert.IsType<LoginPage>(Start().App.MainPage);

            Settings.LastUsedStudentID = "1";
            Settings.LastUsedStudentName = "أحمد علي";
            Settings.LastUsedStudentEmail = "ahmed@students.example";
            Settings.LastUsedStudentMask = "أحمد علي;tok-ahmed-1";
            Settings.LastUsedIsVisitor = "False";
            var menu = Assert.IsType<MasterDetPage>(Start().App.MainPage);
            Assert.Equal("أحمد علي", menu.FindByName<Label>("lblname").Text);
        }
    }
}
