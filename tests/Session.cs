using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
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
        readonly string dataFolder = Path.Combine(Path.GetTempPath(), "quanelio-tests", Guid.NewGuid().ToString("N"));

        protected Session()
        {
            Directory.CreateDirectory(dataFolder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dataFolder);
            Api = ApiServer.Create(new[] { "--urls", "http://127.0.0.1:0" });
            Api.StartAsync().GetAwaiter().GetResult();
            HttpClient.DefaultProxy = new WebProxy(Api.Urls.First());
            Quanelio.Utility.Constants.NoofDisplayScreens = 1;
        }

        protected static Phone Start() => Phone.Start(() => new App());

        /// <summary>Starts on the login page and logs in; the screen then shows what followed.</summary>
        protected static Phone LogIn(string user, string password)
        {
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
            Api.StopAsync().GetAwaiter().GetResult();
            Directory.Delete(dataFolder, true);
        }
    }
}
