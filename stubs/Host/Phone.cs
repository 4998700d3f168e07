// Stand-in for the phone's screen (the Android host cannot run here): shows the app's current page
// as text and takes the user's commands. Run: Quanelio.Host [--screens N]; type "help".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Plugin.FirebasePushNotification;
using Quanelio.Contracts.Services.General;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Quanelio.Host
{
    public class Phone
    {
        public static Phone Current { get; private set; }

        public MainThread UiThread { get; } = new MainThread();
        public Application App { get; private set; }
        /// <summary>Toasts, links, shares and errors, in the order they came.</summary>
        public List<string> Events { get; } = new List<string>();
        public AlertArguments Alert { get; private set; }
        public bool Closed { get; private set; }
        public string Orientation { get; set; }

        readonly List<(string Text, Action Tap)> taps = new List<(string, Action)>();
        readonly List<Entry> entries = new List<Entry>();

        /// <summary>Sets up the platform for this phone, creates the app and starts it.</summary>
        public static Phone Start(Func<Application> createApp)
        {
            var phone = Current = new Phone();
            // The app's data folder, as a phone has it before the app starts.
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create);
            Device.PlatformServices = new HostPlatformServices(phone);
            Device.SetIdiom(TargetIdiom.Phone);
            Device.Info = new HostDeviceInfo();
            DependencyService.Register<ISystemResourcesProvider, HostSystemResources>();
            DependencyService.Register<IMessage, HostMessage>();
            DependencyService.Register<ICloseApp, HostCloseApp>();
            DependencyService.Register<IOrientationService, HostOrientation>();
            DependencyService.Register<IDeviceData, HostDeviceData>();
            MessagingCenter.Subscribe<Page, AlertArguments>(phone, "Xamarin.SendAlert", (page, alert) => phone.Alert = alert);
            Xamarin.Essentials.Share.Sheet = request => phone.Event("share: " + request.Text);
            phone.Do(() =>
            {
                phone.App = createApp();
                phone.App.SendStart();
            });
            return phone;
        }

        public void Event(string text) => Events.Add(text);

        public void Close()
        {
            Closed = true;
            Event("(the app closed)");
        }

        /// <summary>Runs the action on the main thread, then everything it started, until settled.</summary>
        public void Do(Action action)
        {
            UiThread.Post(_ => action(), null);
            UiThread.Pump(EnablePages, e => Event("error: " + e));
            Render();
        }

        /// <summary>Shown pages are live on the platform, so their alerts are delivered.</summary>
        void EnablePages()
        {
            foreach (var page in ShownPages(App?.MainPage))
                page.IsPlatformEnabled = true;
        }

        static IEnumerable<Page> ShownPages(Page page)
        {
            if (page == null)
                yield break;
            yield return page;
            var children = page switch
            {
                MasterDetailPage m => new[] { m.Master, m.Detail },
                NavigationPage n => n.Navigation.NavigationStack.ToArray(),
                TabbedPage t => t.Children.ToArray(),
                _ => new Page[0]
            };
            foreach (var child in children)
                foreach (var shown in ShownPages(child))
                    yield return shown;
        }

        // ---- Commands ----

        public void Tap(string target)
        {
            Render();
            var tap = int.TryParse(target, out var n) && n >= 1 && n <= taps.Count
                ? taps[n - 1]
                : taps.FirstOrDefault(t => t.Text.Contains(target, StringComparison.OrdinalIgnoreCase));
            if (tap.Tap == null)
                throw new ArgumentException("Nothing to tap is called " + target);
            Do(tap.Tap);
        }

        public void Type(string target, string text)
        {
            Render();
            var entry = int.TryParse(target, out var n) && n >= 1 && n <= entries.Count
                ? entries[n - 1]
                : entries.FirstOrDefault(e => (e.Placeholder ?? "").Contains(target, StringComparison.OrdinalIgnoreCase));
            if (entry == null)
                throw new ArgumentException("No entry is called " + target);
            Do(() => entry.Text = text);
        }

        public void Answer(bool yes)
        {
            var alert = Alert ?? throw new InvalidOperationException("No alert is shown.");
            Alert = null;
            Do(() => alert.SetResult(yes && alert.Accept != null));
        }

        public void Back() => Do(() =>
        {
            // On Android an unhandled back press leaves the app; here it is only logged and the
            // app stays open.
            if (!App.MainPage.SendBackButtonPressed())
                Event("(nothing to go back to)");
        });

        public void OpenMenu() => Do(() =>
        {
            if (App.MainPage is MasterDetailPage menu)
                menu.IsPresented = true;
        });

        public void DeliverPush(string text) => Do(() =>
            CrossFirebasePushNotification.Current.Open(new Dictionary<string, object> { ["body"] = text }));

        // ---- The screen ----

        /// <summary>The page shown, as text: tappable things numbered [n], entries numbered {n}.</summary>
        public string Screen() => Render();

        string Render()
        {
            taps.Clear();
            entries.Clear();
            var text = new StringBuilder();
            if (App?.MainPage != null)
                ShowPage(App.MainPage, text);
            if (Alert != null)
                text.AppendLine($"ALERT {Alert.Title}: {Alert.Message}  (yes: {Alert.Accept ?? "-"} / no: {Alert.Cancel})");
            return text.ToString();
        }

        void ShowPage(Page page, StringBuilder text)
        {
            switch (page)
            {
                case MasterDetailPage menu when menu.IsPresented:
                    text.AppendLine("== menu ==");
                    ShowPage(menu.Master, text);
                    break;
                case MasterDetailPage menu:
                    ShowPage(menu.Detail, text);
                    break;
                case NavigationPage navigation:
                    ShowPage(navigation.CurrentPage, text);
                    break;
                case TabbedPage tabs:
                    text.AppendLine($"== {tabs.Title} ==");
                    foreach (var child in tabs.Children)
                    {
                        var tab = child;
                        AddTap((tab == tabs.CurrentPage ? "tab* " : "tab ") + tab.Title, () => tabs.CurrentPage = tab, text);
                    }
                    if (tabs.CurrentPage != null)
                        ShowPage(tabs.CurrentPage, text);
                    break;
                case ContentPage content:
                    text.AppendLine($"== {content.Title} ==");
                    Show(content.Content, text, "  ");
                    break;
            }
        }

        void Show(Element element, StringBuilder text, string indent)
        {
            if (element == null || element is VisualElement visual && !visual.IsVisible)
                return;
            // Only the first tap recognizer is used, and its NumberOfTapsRequired is ignored, so a
            // double-tap target fires on one tap here.
            if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer gesture)
            {
                AddTap(string.Join(" | ", Texts(view)), () => gesture.SendTapped(view), text, indent);
                return;
            }
            switch (element)
            {
                case Label label:
                    if (Readable(label.Text) != "")
                        text.AppendLine(indent + Readable(label.Text));
                    return;
                case Button button:
                    AddTap("(" + button.Text + ")", () => ((IButtonController)button).SendClicked(), text, indent);
                    return;
                case Entry entry:
                    entries.Add(entry);
                    var shown = entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text;
                    text.AppendLine($"{indent}{{{entries.Count}}} {entry.Placeholder}: {shown}");
                    return;
                case WebView web:
                    if (web.Source is UrlWebViewSource url)
                        text.AppendLine(indent + "web: " + url.Url);
                    else if (web.Source is HtmlWebViewSource html)
                        text.AppendLine(indent + "web: " + Regex.Replace(html.Html ?? "", "<[^>]+>", " ").Trim());
                    return;
                case Image image:
                    if (image.Source is UriImageSource uri)
                        text.AppendLine(indent + "image: " + uri.Uri);
                    return;
                case ListView list:
                    foreach (var item in list.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
                    {
                        var content = list.ItemTemplate.CreateContent();
                        var row = content as View ?? ((ViewCell)content).View;
                        row.BindingContext = item;
                        var selected = item;
                        // Only SelectedItem is set, so ItemTapped, which a real row tap also
                        // raises, never fires here, and ItemSelected fires only when the row
                        // differs from the current selection.
                        AddTap(string.Join(" | ", Texts(row)), () => list.SelectedItem = selected, text, indent);
                    }
                    return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                Show(child, text, indent);
        }

        void AddTap(string label, Action tap, StringBuilder text, string indent = "")
        {
            taps.Add((label, tap));
            text.AppendLine($"{indent}[{taps.Count}] {label}");
        }

        static IEnumerable<string> Texts(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                yield break;
            if (element is Label label && Readable(label.Text) != "")
                yield return Readable(label.Text);
            foreach (var child in ((IElementController)element).LogicalChildren)
                foreach (var text in Texts(child))
                    yield return text;
        }

        /// <summary>Text without icon-font glyphs (the private use area), trimmed.</summary>
        static string Readable(string text) => Regex.Replace(text ?? "", "[\uE000-\uF8FF]", "").Trim();

        // ---- The loop ----

        const string Help = "commands: tap N|TEXT, type N TEXT, yes, no, back, menu, push TEXT, screen, quit";

        public static void Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            int screens = 1;
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--screens")
                    screens = int.Parse(args[i + 1]);
            Quanelio.Utility.Constants.NoofDisplayScreens = screens;
            var phone = Start(() => new App());
            Console.WriteLine("device id: " + phone.App.Properties["DeviceID"]);
            Console.WriteLine(Help);
            phone.Print();
            string line;
            while (!phone.Closed && (line = Console.ReadLine()) != null)
            {
                var words = line.Trim().Split(' ', 2);
                var rest = words.Length > 1 ? words[1].Trim() : "";
                try
                {
                    switch (words[0])
                    {
                        case "tap": phone.Tap(rest); break;
                        case "type": var parts = rest.Split(' ', 2); phone.Type(parts[0], parts.Length > 1 ? parts[1] : ""); break;
                        case "yes": phone.Answer(true); break;
                        case "no": phone.Answer(false); break;
                        case "back": phone.Back(); break;
                        case "menu": phone.OpenMenu(); break;
                        case "push": phone.DeliverPush(rest); break;
                        case "screen": phone.Do(() => { }); break;
                        case "quit": return;
                        case "": continue;
                        default:
                            if (int.TryParse(words[0], out _)) { phone.Tap(words[0]); break; }
                            Console.WriteLine(Help); continue;
                    }
                }
                catch (Exception e) when (e is ArgumentException || e is InvalidOperationException)
                {
                    Console.WriteLine(e.Message);
                    continue;
                }
                phone.Print();
            }
        }

        void Print()
        {
            foreach (var e in Events)
                Console.WriteLine("* " + e);
            Events.Clear();
            Console.WriteLine(Render());
        }
    }
}
