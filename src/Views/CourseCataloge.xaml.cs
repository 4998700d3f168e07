/*
 * Loads course categories into a list and opens the course list for the category the user taps. On
 * construction the page checks connectivity: online, it binds to itself and fetches categories
 * asynchronously, showing the busy indicator during the load; offline, it shows a short message
 * and hides the indicator. Taps reach a command that pushes the courses page for the tapped item.
 */
using Quanelio.Base;
using Quanelio.Contracts.Services.General;
using Quanelio.Model;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CourseCataloge : BasePage
    {
        #region Constructor
        public CourseCataloge()
        {
            InitializeComponent();
            LoadData();
        }
        #endregion

        #region Methods

        private void LoadData()
        {
            if (IsConnected())
            {
                // Binding to the page itself lets the XAML resolve ImageTapCommand.
                BindingContext = this;
                LoadDatafromDB(true);
            }
            else
            {
                DependencyService.Get<IMessage>().ShortTime("برجاء الاتصال بالانترنت ..");
                IsBusy = false;
                busyindicator.IsBusy = false;

                busyindicator.IsVisible = false;

            }
        }
        /// <summary>
        /// As async void, the constructor returns before categories arrive, so failures must be
        /// caught here.
        /// </summary>
        private async void LoadDatafromDB(bool ShowLoading)
        {
            if (ShowLoading)
            {
                IsBusy = true;
                busyindicator.IsBusy = true;
                busyindicator.IsVisible = true;
            }
            CategoryBll categoryBll = new CategoryBll();
            try
            {
                var categories = await categoryBll.GetCategoriesAsync();
                CatList.ItemsSource = categories;
                

                // The indicator is hidden here only if this call showed it.
                if (ShowLoading)
                {
                    IsBusy = false;
                    busyindicator.IsBusy = false;

                    busyindicator.IsVisible = false;
                }
            }
            catch (Exception e)
            {
                // Any failure shows the exception text and clears the indicator whatever
                // ShowLoading was.
                DependencyService.Get<IMessage>().ShortTime(e.Message);
                IsBusy = false;
                busyindicator.IsBusy = false;

                busyindicator.IsVisible = false;
            }
        }
        #endregion
        #region Image tapped command
        Command imageTapCommand;

        public Command ImageTapCommand
        {
            // Created on first access, then reused.
            get { return imageTapCommand ?? (imageTapCommand = new Command(OnImageTapped)); }
        }

        void OnImageTapped(object obj)
        {
            // The command parameter must be the list's tap arguments carrying a CourseCategory.
            var item = (CourseCategory)((Syncfusion.ListView.XForms.ItemTappedEventArgs)obj).ItemData;

            Navigation.PushAsync(new CoursesList(item));
            CatList.SelectedItem = null;
        }
        #endregion
    }
}
