/*
 * Shows the documents of one course in a list, loads them from the constructor, and reloads them
 * on pull-to-refresh, offline or not. LoadData picks the member or guest loader from the
 * "IsVisitor" app property. Both loaders fill NewsList or show the no-files frame, and they report
 * failures through a short message instead of throwing. Tapping a document opens its link outside
 * the app and then logs the link. The busy flag is set and cleared across these methods, so each
 * path has to clear it itself.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Quanelio.Base;
using Quanelio.Model;

using Quanelio.Helpers;
using Plugin.Connectivity;
namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentsPage : BasePage
    {
        /// <summary>
        /// Set to the number of documents on each non-empty load, and left as it was when a load
        /// finds none or fails.
        /// </summary>
        int lstcount;
        /// <summary>
        /// Kept so that a refresh reloads the course the page was opened with.
        /// </summary>
        Course course;
        public DocumentsPage(Course c)
        {
            InitializeComponent();
            this.BindingContext = this;
            course = c;
            // Not awaited, so the page is built before the documents arrive; the loaders catch
            // their own exceptions.
            LoadData(c);

        }

        /// <summary>
        /// Returns the loader's task so a refresh can await it; when offline it returns an already
        /// finished task after the message.
        /// </summary>
        Task LoadData(Course c)
        {
            if (IsConnected())
            {
                this.BindingContext = this;
                // The "IsVisitor" key must exist, or the indexer throws here. Only the exact text
                // "False" takes the member path; any other value takes the guest path.
                if (Application.Current.Properties["IsVisitor"].ToString() == "False")
                    return LoadDatafromDB(c, true);
                else
                    return LoadDataVisitorfromDB(c, true);


            }
            else
            {

                DependencyService.Get<Quanelio.Contracts.Services.General.IMessage>().ShortTime("برجاء الاتصال بالانترنت ..");
                IsBusy = false;
                return Task.CompletedTask;
            }
        }



        /// <summary>
        /// Exceptions are caught inside this method, so the task it returns never fails.
        /// </summary>
        private async Task LoadDataVisitorfromDB(Course c, bool ShowLoading)
        {
            // Every call shown passes true. With false the flag is neither raised nor cleared on
            // success, but the empty and failure branches still clear it.
            if (ShowLoading)
            {
                IsBusy = true;
            }

            var documentsBll = new DocumentsBll();
            try
            {

                // Guests always pass true, which is the same argument an unenrolled student gets
                // on the member path.
                var docs = await documentsBll.GetAllDocumentsAsync(c.ID, true);

                // A null or empty result shows the no-files notice.
                if (docs != null && docs.Any())
                {
                    lstcount = docs.Count();

                    NewsList.ItemsSource = docs;
                    if (ShowLoading)
                    {

                        IsBusy = false;
                    }
                }

                else
                {
                    Framenodata.IsVisible = true;
                    lblnodata.Text = "لا توجد ملفات للمادة";
                    NewsList.IsVisible = false;
                    IsBusy = false;
                }

            }
            catch (Exception)
            {
                DependencyService.Get<Quanelio.Contracts.Services.General.IMessage>().ShortTime("Cannot retrieve documents at this time , please try again later..");
                IsBusy = false;
            }

        }
        private async Task LoadDatafromDB(Course c, bool ShowLoading)
        {
            if (ShowLoading)
            {
                IsBusy = true;
            }

            var documentsBll = new DocumentsBll();
            try
            {
                var courseBll = new CourseBll();
                // Throws, and lands in the catch below, if "StudentID" is missing or not an
                // integer; a student not enrolled in the course gets its free files only.
                var assigned = await courseBll.ChkIsCoursesAssignedToStudent(int.Parse(Application.Current.Properties["StudentID"].ToString()), c.ID);
                // Enrolled gives false, not enrolled gives true.
                var docs = await documentsBll.GetAllDocumentsAsync(c.ID, !assigned);

                if (docs != null && docs.Any())
                {
                    lstcount = docs.Count();
                    NewsList.ItemsSource = docs;
                    if (ShowLoading)
                    {

                        IsBusy = false;
                    }
                }

                else
                {
                    Framenodata.IsVisible = true;
                    lblnodata.Text = "لا توجد ملفات للمادة";
                    NewsList.IsVisible = false;
                    IsBusy = false;
                }

            }
            catch (Exception)
            {
                DependencyService.Get<Quanelio.Contracts.Services.General.IMessage>().ShortTime("Cannot retrieve documents at this time , please try again later..");
                IsBusy = false;
            }

        }
        private void NewsList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {



            // The cast yields null when the selection is cleared, including the clearing below, so
            // the guard skips that event.
            var item = e.SelectedItem as Document;

            if (item != null)
            {



                // A null, empty or relative link cannot be opened: the error notice is shown.
                try
                {
                    Device.OpenUri(new Uri(item.LinkURL.Trim()));
                    // Logging runs only after the link opened without throwing.
                    LogData(item.LinkURL.Trim());
                }
                catch (Exception)
                {
                    DependencyService.Get<Quanelio.Contracts.Services.General.IMessage>().ShortTime("حدث خطأ ..يرجي المحاولة لاحقاً");
                }
                // Clearing the selection lets the same row be tapped again.
                NewsList.SelectedItem = null;
            }
        }


        /// <summary>
        /// Fire-and-forget: the caller does not wait, and every exception is swallowed.
        /// </summary>
        async void LogData(string filename)
        {
            try
            {

                // Takes the text from the last slash on, so ".../files/a.pdf" becomes "/a.pdf",
                // then "/a_pdf", then "a_pdf". A link with no slash makes LastIndexOf return -1,
                // so Substring throws into the catch and nothing is logged.
                string docname = filename.Substring(filename.LastIndexOf("/"), filename.Length - filename.LastIndexOf("/"));
                string docname1 = docname.Replace(".", "_");
                string docname2 = docname1.Replace("/", "");
                // The event text holds the full, trimmed link.
                await LogToFireBase("show doc " + filename, "docs", "Action", 0, 0, 0);


            }
            catch (Exception)
            {
            }
        }




        async void NewsList_Refresh(object sender, EventArgs e)
        {
            if (IsConnected())
            {
                // Refresh takes the same member or guest load as opening the page, and awaits it,
                // so the refresh spinner and busy overlay stop when the data has arrived.
                await LoadData(course);
                NewsList.EndRefresh();
                // Cleared after the await, because a loader that skips the busy reset would leave
                // the overlay up.
                IsBusy = false;
            }
            else
            {
                DependencyService.Get<Quanelio.Contracts.Services.General.IMessage>().ShortTime("برجاء الاتصال بالانترنت ..");

                IsBusy = false;
                // The refresh spinner still has to be stopped when offline, or it keeps spinning.
                NewsList.EndRefresh();
            }
        }

    }

}
