using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Quanelio.Host;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quanelio.Tests
{
    /// <summary>
    /// Each test: a fresh app data folder, the API stand-in on a loopback port with its data file,
    /// and the app's HTTP pointed at it through the proxy setting.
    /// </summary>
    public abstract class Session : IDisposable
    {
        protected readonly WebApplication Api;
        readonly IConnectivity machine = CrossConnectivity.Current;
        protected readonly string dataFolder = Path.Combine(Path.GetTempPath(), "quanelio-tests", Guid.NewGuid().ToString("N"));

        protected Session()
        {
            Directory.CreateDirectory(dataFolder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dataFolder);
            Api = ApiServer.Create(new[] { "--urls", "http://127.0.0.1:0" }, DataFile());
            Api.StartAsync().GetAwaiter().GetResult();
            HttpClient.DefaultProxy = new WebProxy(Api.Urls.First());
            Quanelio.Utility.Constants.NoofDisplayScreens = 1;
        }

        /// <summary>The API stand-in's data file; null for the one beside it.</summary>
        protected virtual string DataFile() => null;

        protected static Phone Start() => Phone.Start(() => new App());

        /// <summary>A session as the login page saves it, so the next start restores it.</summary>
        protected static void Saved(string id, string name, string mask, string isVisitor)
        {
            Quanelio.Utility.Settings.LastUsedStudentID = id;
            Quanelio.Utility.Settings.LastUsedStudentName = name;
            Quanelio.Utility.Settings.LastUsedStudentEmail = name + "@students.example";
            Quanelio.Utility.Settings.LastUsedStudentMask = mask;
            Quanelio.Utility.Settings.LastUsedIsVisitor = isVisitor;
        }

        protected static Phone Ahmed() => LogIn("ahmed", "pass123");

        protected static Phone Visitor()
        {
            Quanelio.Utility.Settings.LastUsedStudentID = null;
            var phone = Start();
            phone.Tap("(الدخول كزائر)");
            return phone;
        }

        protected static void Menu(Phone phone, string entry)
        {
            phone.OpenMenu();
            phone.Tap(entry);
        }

        /// <summary>The catalogue's first category, its first course (HCM101), then a button there.</summary>
        protected static void OpenCourseButton(Phone phone, string button)
        {
            phone.Tap("الإدارة الصحية");
            phone.Tap("HCM101");
            phone.Tap(button);
        }

        protected void GoOffline() => CrossConnectivity.Current = new Offline();

        protected string ApiState() => new HttpClient().GetStringAsync(Api.Urls.First() + "/state").GetAwaiter().GetResult();

        protected string AppLog()
        {
            var file = Path.Combine(dataFolder, "firebase", "courses-app.example", "AppLog.json");
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        class Offline : IConnectivity
        {
            public bool IsConnected => false;
            public event ConnectivityChangedEventHandler ConnectivityChanged { add { } remove { } }
        }

        /// <summary>Starts on the login page and logs in; the screen then shows what followed.</summary>
        protected static Phone LogIn(string user, string password)
        {
            Quanelio.Utility.Settings.LastUsedStudentID = null;
            var phone = Start();
            phone.Type("1", user);
            phone.Type("2", password);
            phone.Tap("(دخول)");
            return phone;
        }

        protected static Page Shown(Phone phone)
        {
            Page page = phone.App.MainPage;
            while (true)
            {
                switch (page)
                {
                    case MasterDetailPage menu: page = menu.Detail; break;
                    case NavigationPage navigation: page = navigation.CurrentPage; break;
                    default: return page;
                }
            }
        }

        public void Dispose()
        {
            CrossConnectivity.Current = machine;
            Api.StopAsync().GetAwaiter().GetResult();
            Directory.Delete(dataFolder, true);
        }
    }
}
