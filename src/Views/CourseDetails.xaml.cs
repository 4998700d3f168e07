using Quanelio.Contracts.Services.Data;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Quanelio.Model;
using Quanelio.Base;
using Quanelio.Contracts.Services.General;
using Quanelio.Data.Repository;
using Quanelio.Contract.Services.General;
using Plugin.Share.Abstractions;
using Plugin.Share;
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


            LoadData(c);




        }
        /// <summary>
        /// load course data
        /// </summary>
        /// <param name="c">course</param>
        async void LoadData(Course c)
        {
            lbltitle.Text = c.TitleAr;
            lblcode.Text = "الرمز:" + c.Code;
            lblcode.FontSize = 16;
            imgcourse.Source = c.Image;
            lbldescription.Text = c.Description;
            lblnoofvedios.Text = c.UploadsNo + " فيديو أصلى ";
            lblinstructor.Text = c.InstructorName;
            lblinstructormob.Text = c.InstructorMobile;
            lblinstructoremail.Text = c.InstructorEmail;
            App App = (App)Xamarin.Forms.Application.Current;

            if (c.Fees > 0)
            {
                imgfees.IsVisible = false;
                ImgIntrestionNo.IsVisible = false;
                if (c.RemainPeriod>0)
                {
                    if (App.StudentData.AccountType == 2)
                    {
                        lblfees.Text = "مجانى";
                    }
                    else
                    {
                        lblfees.Text = c.FeesShow;
                        if (Convert.ToDouble(c.FeesShow) < Convert.ToDouble(c.Fees))
                        {
                            imgfees.IsVisible = true;
                            ImgIntrestionNo.IsVisible = true;
                            lblfees.Text = c.FeesShow + " Be" +" " + c.Fees;

                            lblfees.TextColor = Color.FromHex("#f44336");
                            int n = Convert.ToInt32(Convert.ToDouble(c.FeesShow) * 100 / Convert.ToDouble(c.Fees));
                            ImgIntrestionNo.Text = n + "%";
                        }
                    }
                }
                else
                {
                    lblfees.Text = c.Fees + " BE";
                    imgfees.IsVisible = true;
                    ImgIntrestionNo.IsVisible = true;
                    ImgIntrestionNo.Text = "100% ";
                    lblfees.TextColor = Color.FromHex("#f44336");
                }
            }
            else lblfees.Text = "مجانى";


            ChkFavoriteBll fbll = new ChkFavoriteBll();
            ChkFavorite f = await fbll.ChkCourse(App.StudentData.Id, c.Id);
            if (f != null)
            {
                ToolbarItems.Add(new ToolbarItem {Icon = "fill_star.png"});
            }            


            chkWhatsapp(App.StudentData.Id);
            BusyIndicator.IsRunning = false;
        }
        /// <summary>
        /// check if there is pending do admission
        /// </summary>
        async void chkWhatsapp(int studentid)
        {

            NotificationUrlsBll UrlsBll = new NotificationUrlsBll();
            NotificationUrls firstUrls = new NotificationUrls();
            try
            {
                firstUrls = await UrlsBll.GetData(1);
            }
            catch (Exception)
            {
            }

            ClientStudentAdmissionBll cbll = new ClientStudentAdmissionBll();
            ClientStudentAdmission cs = new ClientStudentAdmission();
            try
            {
                cs = await cbll.ChkIfAdmissionToday(studentid);
            }
            catch (Exception)
            {
            }
            if (cs != null)
            {
                if (string.IsNullOrEmpty(cs.SubscriptionNo))
                {
                    lblsubnote.Text = "يوجد طلب انضمام لمادة مماثله فى النظام , برجاج الدخول من خلال (طلبات الدخول لمادة)";
                    lblsubnote.Margin = new Thickness(10, 10, 10, 0);
                }
                else lblsubnote.Text = "يوجد طلب انضمام لمادة مماثله مدفوعة من قبل فى النظام , برجاج الدخول من خلال (طلبات الدخول لمادة)";
                lblsubnote.IsVisible = true;
            }

        }

        /// <summary>
        /// go to course content page
        /// </summary>
        async void Btncontent_Clicked(object sender, EventArgs e)
        {
#if RELEASE
            try
            {
                AnalyticsBll b = new AnalyticsBll();
                Analytics a = new Analytics();
                a.PageId = 4;
                a.CourseId = course.Id;
                App App = (App)Xamarin.Forms.Application.Current;
                a.StudentId = App.StudentData.Id;
                App.CourseAnalyticsId = await b.PostData(a);
            }
            catch (Exception)
            {
            }
#endif
            await Navigation.PushAsync(new CheckAdmissionInCourse(course.Id));

        }
        /// <summary>
        /// go to course group page
        /// </summary>
        async void Btngroup_Clicked(object sender, EventArgs e)
        {
#if RELEASE
            try
            {
                AnalyticsBll b = new AnalyticsBll();
                Analytics a = new Analytics();
                a.PageId = 4;
                a.CourseId = course.Id;
                App App = (App)Xamarin.Forms.Application.Current;
                a.StudentId = App.StudentData.Id;
                App.CourseAnalyticsId = await b.PostData(a);
            }
            catch (Exception)
            {
            }
#endif
            await Navigation.PushAsync(new CourseGroup(course.Id));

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
            

            ShareAppBll b = new ShareAppBll();
            try
            {
                //generate text with course details
                ShareMessage mess = new ShareMessage();
                ShareApp a = new ShareApp();
                mess.Text = course.TitleAr + " (" + course.Code + ") \n" + course.Description + "\nللإشتراك فى المادة يمكنك التواصل مع " + course.InstructorName + " " + course.InstructorMobile;
                //get share address
                string shareaddress="";
                try
                {
                shareaddress = await b.GetConstants(1);
                }catch (Exception)
                { }
                mess.Text = mess.Text + shareaddress;
                var title = "Share";
                await Xamarin.Essentials.Share.RequestAsync(new ShareTextRequest
                {
                    Text = mess.Text,
                    Title = title
                });
            }


            catch (Exception ex)
            {
                DependencyService.Get<IMessage>().ShortTime(ex.Message);
                IsBusy = false;



            }
        }
        /// <summary>
        /// go to course document page
        /// </summary>
        async void btndocs_Clicked(object sender, EventArgs e)
        {
#if RELEASE
            try
            {
                AnalyticsBll b = new AnalyticsBll();
                Analytics a = new Analytics();
                a.PageId = 4;
                a.CourseId = course.Id;
                App App = (App)Xamarin.Forms.Application.Current;
                a.StudentId = App.StudentData.Id;
                App.CourseAnalyticsId = await b.PostData(a);
            }
            catch (Exception)
            {
            }
#endif 
            await Navigation.PushAsync(new CheckAdmissionInPractice(course.Id, 2));
        }
        /// <summary>
        /// go to course practice
        /// </summary>
        async void btnpractice_Clicked(object sender, EventArgs e)
        {
#if RELEASE
            try
            {
                AnalyticsBll b = new AnalyticsBll();
                Analytics a = new Analytics();
                a.PageId = 4;
                a.CourseId = course.Id;
                App App = (App)Xamarin.Forms.Application.Current;
                a.StudentId = App.StudentData.Id;
                App.CourseAnalyticsId = await b.PostData(a);
            }
            catch (Exception)
            {
            }
#endif
            await Navigation.PushAsync(new CheckAdmissionInPractice(course.Id, 4));
        }
    }
}
