using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Quanelio.Model;
using Quanelio.Base;
using Quanelio.Contracts.Services.General;
using Plugin.Share.Abstractions;
using Xamarin.Essentials;

namespace Quanelio.Views
{
    /// <summary>
    /// course Details page
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CourseDetails : BasePage
    {
        Course course = new Course();
        /// <summary>
        /// course Details page constructor
        /// </summary>
        /// <param name="c">course</param>
        public CourseDetails(Course c)
        {
            InitializeComponent();
            course = c;


            UpdateSourceAsync(c);




        }

        /// <summary>
        /// share app url
        /// </summary>
        void Btnshare_Clicked(object sender, EventArgs e)
        {
            Share();

        }
        /// <summary>
        /// share app url
        /// </summary>
        async void Share()
        {
            

            ShareAppBll shareAppBll = new ShareAppBll();
            try
            {
                //generate text with course details
                ShareMessage message = new ShareMessage();
                message.Text = course.TitleAr + " (" + course.Code + ") \n" + course.Description + "\nللإشتراك فى المادة يمكنك التواصل مع " + course.InstructorName + " " + course.InstructorMobile;
                //get share address
                string shareaddress="";
                try
                {
                shareaddress = await shareAppBll.GetConstants(1);
                }catch (Exception)
                { }
                message.Text = message.Text + shareaddress;
                var title = "Share";
                await Xamarin.Essentials.Share.RequestAsync(new ShareTextRequest
                {
                    Text = message.Text,
                    Title = title
                });
            }


            catch (Exception ex)
            {
                DependencyService.Get<IMessage>().ShortTime(ex.Message);
                IsBusy = false;



            }
        }

    }
}
