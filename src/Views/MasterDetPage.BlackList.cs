/*
 * Checks whether the current student's device is blacklisted once there is a connection. If it is,
 * it shows an alert, clears the saved student settings and closes the app. While offline, it keeps
 * asking the user to retry until they connect or cancel.
 */
using System;
using Quanelio.Base;
using Quanelio.Contracts.Services.General;
using Quanelio.Utility;
using Quanelio.Views;
using Xamarin.Forms;
using Quanelio.Model;

namespace Quanelio.Views
{
    public partial class MasterDetPage : MasterDetailPage
    {
       async void checkIfStudentIsBlackList()
        {
            // The loop only repeats the offline prompt.
            while (true)
            {
                if (IsConnected())
                {
                    StudentBll s = new StudentBll();

                    DeviceData d = Xamarin.Forms.DependencyService.Get<IDeviceData>().GetDeviceData();

                    // Requires a StudentID entry in the application properties, because the
                    // indexer throws if it is missing.
                    var result = await s.CheckIsBlackListDevice(Application.Current.Properties["StudentID"].ToString(), d);

                    if (result.IsBlackList)
                    {
                        await DisplayAlert("Expert Academy", "هذا الاصدار يحتوي علي بعض المميزات التي لا تتوافق مع جهازك .. فضلا تواصل مع الدعم الفني", "موافق");

                        Quanelio.Utility.Settings.LastUsedStudentID = null;
                        Quanelio.Utility.Settings.LastUsedStudentEmail = null;
                        Quanelio.Utility.Settings.LastUsedStudentName = null;
                        Quanelio.Utility.Settings.LastUsedStudentMask = null;
                        Quanelio.Utility.Settings.LastUsedIsVisitor = null;

                        Xamarin.Forms.DependencyService.Get<ICloseApp>().CloseApp();
                    }

                    // Ends after one completed check, whatever the result.
                    return;
                }
                else
                {
                    // DisplayAlert returns true for the first button, so only Cancel stops the
                    // retries.
                    if (!await DisplayAlert("Expert Academy", "برجاء الاتصال بالانترنت ..", "Try again", "Cancel"))
                    {
                        return;
                    }
                }
            }
        }
    }
}
