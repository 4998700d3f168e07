/*
 * Loads the practice assignments for a course into a list and opens the chosen one on a new page.
 * The constructor and pull-to-refresh both check connectivity and then call LoadDatafromDB, which
 * fetches the list through PracticeBll and toggles IsBusy. When offline, a short message is shown
 * instead of loading.
 */
using System;
using Quanelio.Base;
using Quanelio.Contracts.Services;
using Quanelio.Contracts.Services.General;
using Quanelio.Model;
using Xamarin.Forms;

namespace Quanelio.Views
{
	public partial class PracticePage : BasePage
	{
		Course course;
		public PracticePage(Course c)
		{
			InitializeComponent();
			course = c;
			LoadData(c);
		}

		private void LoadData(Course c)
		{
            // When offline, nothing is fetched and IsBusy is cleared, so the list keeps whatever
            // it showed before.
            if (IsConnected())
			{
				BindingContext = this;
				LoadDatafromDB(c, true);
            }
            else
            {
                DependencyService.Get<IMessage>().ShortTime("برجاء الاتصال بالانترنت ..");
                this.IsBusy = false;
                return;
            }

		}

		private async void LoadDatafromDB(Course c , bool ShowLoading)
		{

			if (ShowLoading)
			{
				IsBusy = true;
			}
			var practiceBll = new PracticeBll();
			try
			{
                var isVisitor = true;
                // The user counts as a visitor unless the stored flag reads exactly "False". A
                // missing key throws, which the catch below turns into the error message.
                if (Application.Current.Properties["IsVisitor"].ToString() == "False")
                {
                    isVisitor = false;
                }
				System.Collections.Generic.IEnumerable<Assignment> list;
				// A null course is sent as ID 0.
				if (c == null)
					list = await practiceBll.GetAllPractices(0 , isVisitor);
				else
                    list = await practiceBll.GetAllPractices(c.ID , isVisitor);

                // Only a null result shows the no-data frame. An empty, non-null list is bound as
                // is and leaves the list visible but blank.
                if (list != null)
				{
					NewsList.ItemsSource = list;
					if (ShowLoading)
					{
						IsBusy = false;
					}
				}
				else
				{                   
					Framenodata.IsVisible = true;
					lblnodata.Text = "لا توجد تدريبات في الوقت الحالي";
					NewsList.IsVisible = false;
					this.IsBusy = false;
		
				}

			}
			catch (Exception)
			{
				DependencyService.Get<IMessage>().ShortTime("غير قادر على عرض التدريبات ..برجاء المحاولة لاحقاً");
				this.IsBusy = false;
			}

		}

		async void NewsList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			var practice = e.SelectedItem as Assignment;
			if (practice != null)
			{
                try
                {
                    // Logging failures are ignored so that navigation still happens.
                    await LogToFireBase("Practice " + practice.Title, "practice", "action", 0, practice.ID, 0);
                }catch(Exception)
                {

                }

				await Navigation.PushAsync(new ShowPractice(practice));
				// Clearing the selection lets the same item be tapped again. The resulting null
				// selection is skipped by the check above.
				NewsList.SelectedItem = null;
			}
		}
        async void LogData(String filename)
        {
            try
            {
                BaseBll b = new BaseBll();
                String s = filename.Substring(filename.LastIndexOf("/"), filename.Length - filename.LastIndexOf("/"));
                s = s.Replace(".", "_");
                s = s.Replace("/", "");
            }
            catch (Exception)
            {

            }
        }

        void NewsList_Refresh(object sender, EventArgs e)
        {
            if (IsConnected())
            {
                // LoadDatafromDB is async void and not awaited, so EndRefresh and IsBusy = false
                // run as soon as it reaches its first await.
                LoadDatafromDB(course, true);
                NewsList.EndRefresh();
                this.IsBusy = false;
            }
            else
            {
                DependencyService.Get<IMessage>().ShortTime("برجاء الاتصال بالانترنت ..");
                this.IsBusy = false;
                NewsList.EndRefresh();
                return;
            }
        }
	}
}
