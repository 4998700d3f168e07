/*
 * Lets a student set a new password. The button handler checks connectivity, then ValidateFields
 * checks the two entries, and only then does ChangePass call StudentBll.ChangePassword with the ID
 * stored under "StudentID" in Application.Current.Properties. While the call runs, ChangePass
 * hides the form (stkmain) behind a busy grid and restores it on success or on any exception.
 * Every outcome is reported as a short message through the IMessage dependency service.
 */
using System;
using Quanelio.Base;
using Quanelio.Contracts.Services.General;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePasswordPage : BasePage
    {
        public ChangePasswordPage()
        {
            InitializeComponent();
        }

        private void Btnlogin_Clicked(object sender, EventArgs e)
        {
            if (IsConnected())
            {
                // Makes the page its own binding source, so XAML bindings resolve against its
                // properties.
                BindingContext = this;
                if (ValidateFields())
                {
                    ChangePass(true);
                }
            }
            else
            {
                DependencyService.Get<IMessage>().ShortTime("برجاء الاتصال بالانترنت ..");
                IsBusy = false;
            }
        }

        private bool ValidateFields()
        {
            bool valid = true;
            // Checks stop at the first failure, so only one message shows per click.
            if (string.IsNullOrEmpty(txtpass.Text))
            {
                valid = false;
                DependencyService.Get<IMessage>().ShortTime("أدخل كلمة المرور");
            }
            else if (string.IsNullOrEmpty(txtpassconf.Text))
            {
                valid = false;
                DependencyService.Get<IMessage>().ShortTime("أدخل تأكيد كلمة المرور");
            }
            else if (txtpass.Text.Trim() != txtpassconf.Text.Trim())
            {
                valid = false;
                DependencyService.Get<IMessage>().ShortTime("كلمات المرور غير متطابقة");
            }
            return valid;
        }

        /// <summary>
        /// With ShowLoading false, the busy UI is neither shown nor hidden on success, but the
        /// catch block always restores the form.
        /// </summary>
        private async void ChangePass(bool ShowLoading)
        {
            if (ShowLoading)
            {
                IsBusy = true;
                stkmain.IsVisible = false;
                gridbusy.IsVisible = true;
                busyindicator.IsBusy = true;
                busyindicator.IsVisible = true;
            }

            StudentBll studentBll = new StudentBll();
            try
            {
                // A missing or non-numeric StudentID throws here and lands in the catch, showing
                // the failure message.
                int studentId = int.Parse(Application.Current.Properties["StudentID"].ToString());
                await studentBll.ChangePassword(studentId, txtpass.Text);
                if (ShowLoading)
                {
                    IsBusy = false;
                    busyindicator.IsBusy = false;
                    busyindicator.IsVisible = false;
                    stkmain.IsVisible = true;
                    gridbusy.IsVisible = false;
                    DependencyService.Get<IMessage>().ShortTime("تم تغيير كلمة المرور بنجاح");
                }
            }
            catch (Exception)
            {
                DependencyService.Get<IMessage>().ShortTime("لم يتم تغيير كلمة المرور ..برجاءالمحاولة لاحقاً");
                IsBusy = false;
                busyindicator.IsBusy = false;
                busyindicator.IsVisible = false;
                stkmain.IsVisible = true;
                gridbusy.IsVisible = false;
            }
        }
    }
}
