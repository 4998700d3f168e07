/*
 * Drives the actions of the course details page: filling its labels from a course, deciding
 * whether the WhatsApp group button shows, and opening the practice, content and documents pages.
 * Each handler first checks connectivity. When offline, it shows a retry alert and, on "Try
 * again", calls itself again with the same arguments, so retries repeat until the user cancels or
 * connects. The navigation handlers share the page's course field and read flags from
 * Application.Current.Properties. For non-visitors they validate the device before pushing a page.
 */
using Quanelio.Model;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    public partial class CourseDetails : BasePage
    {
        /// <summary>
        /// Async void, so callers cannot await it or see its failures; the labels are filled only
        /// on the connected path.
        /// </summary>
        public async void UpdateSourceAsync(Course c)
        {
            if (IsConnected())
            {
                // A bad image URI or a missing or non-numeric StudentID throws here. Each is
                // swallowed on its own, so a bad image still lets the group check run, and the
                // labels below are still filled.
                try
                {
                    imgcourse.Source = ImageSource.FromUri(new System.Uri(c.ImageURL));
                }
                catch (System.Exception) { }
                try
                {
                    // It checks the course field, not c, so both must refer to the same course.
                    chkWhatsapp(int.Parse(Application.Current.Properties["StudentID"].ToString()));
                }
                catch (System.Exception) { }

                lblcode.Text = c.Code;
                lbldescription.Text = c.Description;
                // The title label shows the Arabic title; TitleEn is not read here.
                lbltitle.Text = c.TitleAr;

                // Instructor details come from the flat string properties, not from the Instructor
                // object.
                lblinstructor.Text = c.InstructorName;
                lblinstructormob.Text = c.InstructorMobile;
                lblinstructoremail.Text = c.InstructorEmail;
                lblnoofvedios.Text = c.NoofVedios.ToString();
            }
            else
            {
                // Cancel leaves the page as it was; "Try again" re-enters this method, which
                // checks connectivity afresh.
                bool answer = await DisplayAlert("Bright Path Learning", "برجاء الاتصال بالانترنت ..", "Try again", "Cancel");
                if (answer) UpdateSourceAsync(c);

            }
        }

        /// <summary>
        /// The button shows only when the student is assigned to the course and ShowWhatsapp is
        /// true; every other answer hides it.
        /// </summary>
        public async void chkWhatsapp(int studentid)
        {
            if (IsConnected())
            {
                if (await new Base.CourseBll().ChkIsCoursesAssignedToStudent(studentid, course.ID))
                {
                    if (course.ShowWhatsapp)
                        btngroup.IsVisible = true;
                    else
                        btngroup.IsVisible = false;
                }
                else btngroup.IsVisible = false;
            }
            else
            {
                bool answer = await DisplayAlert("Bright Path Learning", "برجاء الاتصال بالانترنت ..", "Try again", "Cancel");
                if (answer) chkWhatsapp(studentid);
               
            }


        }

        private async void btnpractice_Clicked(object sender, System.EventArgs e)
        {
            if (IsConnected())
            {
                Base.StudentBll objBLL = new Base.StudentBll();
                // Only the exact string "False" marks a registered student; any other value skips
                // device validation and opens the page directly.
                if(Application.Current.Properties["IsVisitor"].ToString() == "False")
                {
                    // The result is read from IsDeviceValid after the await, so the check depends
                    // on ValidateDevice finishing first. The ID here is LastUsedStudentID from
                    // settings, not the StudentID property used by chkWhatsapp.
                    await objBLL.ValidateDevice(int.Parse(Utility.Settings.LastUsedStudentID));
                    if(Application.Current.Properties["IsDeviceValid"].ToString() == "True")
                    {
                        await Navigation.PushAsync(new PracticePage(course));
                    }
                    else
                    {
                        // A failed validation shows a message through the IMessage service and
                        // does not navigate.
                        DependencyService.Get<Contracts.Services.General.IMessage>().LongTime("تم تفعيل حسابك على جهاز اخر ");
                    }

                }
                else
                    await Navigation.PushAsync(new PracticePage(course));
            }
            else
            {
                bool answer = await DisplayAlert("Bright Path Learning", "برجاء الاتصال بالانترنت ..", "Try again", "Cancel");
                // The retry passes a null sender and null args, which the handler never reads.
                if (answer) btnpractice_Clicked(null,null);

            }
        }

        /// <summary>
        /// Same gate as btnpractice_Clicked, but it opens TabVedio for the course.
        /// </summary>
        private async void btncontent_Clicked(object sender, System.EventArgs e)
        {
            if (IsConnected())
            {
                Base.StudentBll objBLL = new Base.StudentBll();
                if(Application.Current.Properties["IsVisitor"].ToString() == "False")
                {
                    await objBLL.ValidateDevice(int.Parse(Utility.Settings.LastUsedStudentID));
                    if(Application.Current.Properties["IsDeviceValid"].ToString() == "True")
                    {
                        await Navigation.PushAsync(new TabVedio(course));
                    }
                    else
                    {
                        DependencyService.Get<Contracts.Services.General.IMessage>().LongTime("تم تفعيل حسابك على جهاز اخر ");
                    }
                }
                else
                    await Navigation.PushAsync(new TabVedio(course));
            }
            else
            {
                bool answer = await DisplayAlert("Bright Path Learning", "برجاء الاتصال بالانترنت ..", "Try again", "Cancel");
                if (answer) btncontent_Clicked(null,null);

            }
        }

        /// <summary>
        /// Same gate again, opening DocumentsPage.
        /// </summary>
        private async void btndocs_Clicked(object sender, System.EventArgs e)
        {
            if (IsConnected())
            {
                Base.StudentBll objBLL = new Base.StudentBll();
                if(Application.Current.Properties["IsVisitor"].ToString() == "False")
                {
                    await objBLL.ValidateDevice(int.Parse(Utility.Settings.LastUsedStudentID));
                    if(Application.Current.Properties["IsDeviceValid"].ToString() == "True")
                    {
                        await Navigation.PushAsync(new DocumentsPage(course));
                    }
                    else
                    {
                        DependencyService.Get<Contracts.Services.General.IMessage>().LongTime("تم تفعيل حسابك على جهاز اخر ");
                    }
                }
                else
                    await Navigation.PushAsync(new DocumentsPage(course));
            }
            else
            {
                bool answer = await DisplayAlert("Bright Path Learning", "برجاء الاتصال بالانترنت ..", "Try again", "Cancel");
                if (answer) btndocs_Clicked(null,null);

            }
        }


        private async void btngroup_Clicked(object sender, System.EventArgs e)
        {
            // Not awaited; WhatsappGroup contains no await, so it runs to completion before this
            // returns.
            WhatsappGroup();
        }

        private async void WhatsappGroup()
        {
            try
            {
                // A null or malformed address makes the Uri constructor throw, which is swallowed,
                // so the tap does nothing; no connectivity check is made first.
                Device.OpenUri(new System.Uri(course.WhatsappAddress));
            }
            catch (System.Exception)
            {
            }
        }
    }
}
