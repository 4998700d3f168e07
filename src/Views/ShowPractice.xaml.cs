/*
 * Shows a practice assignment one question at a time in a web view, after clearing the student's
 * earlier answers. The question number is the shared state. The constructor sets it to 1, and the
 * buttons step it between 1 and the assignment's question count. Each change reloads the page with
 * that number, the encrypted practice ID and the student ID. Navigation events dim the view behind
 * a busy panel until the load ends.
 */
using Quanelio.Base;
using Quanelio.Helpers;
using Quanelio.Model;
using Quanelio.Contracts.Services.General;
using System;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace Quanelio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShowPractice : BasePage
    {
        Assignment practice;
        /// <summary>
        /// The student ID is parsed once, when the page is created, from the stored app properties.
        /// </summary>
        int qno,studentId = int.Parse(App.Current.Properties["StudentID"].ToString());
        public ShowPractice(Assignment assignment)
        {
            InitializeComponent();
            if (assignment != null)
            {
                practice = assignment;
                // The deletion is not awaited, so loading the first question starts while it is
                // still running.
                DeleteAnswers();
                qno = 1; 
                ShowQuestions(qno);
            }

        }

        async void ShowQuestions(int qno)
        {
            web.Source = "https://learning.example/TakePractice/ShowQuestion?qno=" + qno + "&pid=" + Security.Encrypt(practice.ID.ToString()) + "&studentid=" + studentId;
        }

        async void DeleteAnswers()
        {
            PracticeBll practiceBll = new PracticeBll();
              await   practiceBll.DeleteStudentAnswer(practice.ID, studentId);
        }

        void btnprev_Clicked(object sender, System.EventArgs e)
        {
            if (qno > 1)
            {
                qno--;
                ShowQuestions(qno);
            }
        }

        void btnnext_Clicked(object sender, System.EventArgs e)
        {
            if (qno < practice.NoofQuestions)
            {
                qno++;
                ShowQuestions(qno);
            }
            else if (qno == practice.NoofQuestions)
            {
                DependencyService.Get<IMessage>().ShortTime("انتهت الاسئلة");
            }
        }

        void web_Navigating(object sender, WebNavigatingEventArgs e)
        {
            web.Opacity = 0.2;
            stkbusy.IsVisible = true;
        }

        async void web_Navigated(object sender, WebNavigatedEventArgs e)
        {
            if (e.Result == WebNavigationResult.Success)
            {
                stkbusy.IsVisible = false;
                stkbut.IsVisible = true;
                web.Opacity = 1;
            }
            else if (e.Result == WebNavigationResult.Timeout || e.Result == WebNavigationResult.Failure)
            {
                stkbusy.IsVisible = false;
                stkbut.IsVisible = false;
                DependencyService.Get<IMessage>().ShortTime("حدث خطأ ..يرجي المحاولة لاحقاً");
            }
            // This runs for every result, including a cancelled load, which neither branch
            // handles; in that case the view stays dimmed.
            stkbusy.IsVisible = false;
        }
    }
}
