/*
 * Checks which menu App opens on start from the session saved in Settings, how App(filePath)
 * behaves, and that the generated device id stays the same across starts.
 */
using Quanelio.Base;
using Quanelio.Host;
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

            Saved("1", "أحمد علي", "أحمد علي;tok-ahmed-1", "False");
            var menu = Assert.IsType<MasterDetPage>(Start().App.MainPage);
            Assert.Equal("أحمد علي", menu.FindByName<Label>("lblname").Text);
        }

        [Fact]
        public void SavedVisitorOpensVisitorMenuAndTheIdDecidesWithAFilePath()
        {
            // A visitor saved with id "0" and the visitor flag set opens the visitor menu.
            Saved("0", "زائر", "visitor;VISITOR_MASK_PLACEHOLDER", "True");
            var phone = Start();
            Assert.IsType<MasterDetVisitorPage>(phone.App.MainPage);
            Assert.Equal("True", Application.Current.Properties["IsVisitor"]);

            // App(filePath) and OnStart follow the id, not the saved flag.
            Saved("1", "أحمد علي", "أحمد علي;tok-ahmed-1", "True");
            // The path given to the constructor is kept in App.FilePath.
            phone = Phone.Start(() => new App("/data/app"));
            Assert.IsType<MasterDetPage>(phone.App.MainPage);
            Assert.Equal("False", Application.Current.Properties["IsVisitor"]);
            Assert.Equal("/data/app", App.FilePath);
        }

        [Fact]
        public void TheDeviceIdIsMadeOnceAndComesBackOnTheNextStart()
        {
            // The first start generates a non-empty DeviceID. The second start must reuse it, and
            // it must match the value stored in the local database.
            Start();
            var first = Application.Current.Properties["DeviceID"];
            Assert.False(string.IsNullOrEmpty(first as string));
            Start();
            Assert.Equal(first, Application.Current.Properties["DeviceID"]);
            Assert.Equal(first, new DbBll().GetDeviceID());
        }
    }
}
