/*
 * Handles account login, device and emulator checks, logging and password change against the web
 * API, plus an offline visitor account. The two checks that take only a student ID read device
 * details from the platform's IDeviceData service and post them. They record the verdict only in
 * Application.Current.Properties and return nothing.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Quanelio.Base;
using Quanelio.Model;
using Quanelio.Repository;
using Quanelio.Extensions;
using Quanelio.Contracts.Services.General;
namespace Quanelio.Base
{
    class StudentBll : BaseBll
    {  
        GenericRepository _genericRepository = new GenericRepository();
        Student std;
        ObservableCollection<Student> _students;
        public ObservableCollection<Student> Studentlstt
        {
            get { return _students; }
            set
            {
                _students = value;
                OnPropertyChanged("Studentlstt");
            }
        }
        public async Task<Student> GetStudentData(string user, string pass)
        {
            string url = "https://api.example/api/Login/ChkAccount";
            // Only the user name and password carry data, and the other fields are sent empty. The
            // posted reply, kept in std, supplies the account details.
            Student student = new Student { Active = false, Email = null, ID = 0, Mask = null, Name = null, UserName = user, Password = pass };

            std =await _genericRepository.PostAsync<Student>(url,student);
            return std;
        }
        public async Task InsertLogData(int studentid ,DeviceData d , string action)
        {
            string url = "http://api.example/api/Login/AddLog?id=" + studentid +"&tmp="+action;
           await _genericRepository.PostAsync<DeviceData>(url, d);
           
        }
        public async Task ValidateEmulator(int sid)
        {
            DeviceData d = DependencyService.Get<IDeviceData>().GetDeviceData();
            DeviceData dd = await CheckIsEmulatorDevice(sid, d);
            if (!dd.Valid)
            {
                Application.Current.Properties["IsPhysicalDevice"] = false;
                // Both checks write to the same DeviceValidError key, and a valid result does not
                // clear it. The key therefore keeps the text of the most recent failure from
                // either check.
                Application.Current.Properties["DeviceValidError"] = dd.ValidationError;
            }
            else
            {
                Application.Current.Properties["IsPhysicalDevice"] = true;
            }

        }

        public async Task<DeviceData> CheckIsEmulatorDevice(int userid, DeviceData d)
        {
            string url = "http://api.example/api/Login/CheckEmulator?id=" + userid ;
            var res = await _genericRepository.PostAsync<DeviceData>(url, d);
           
            return res;
        }
        public async Task<DeviceData> ValidateDevice(int userid, DeviceData d)
        {
            string url = "http://api.example/api/Login/ValidateDevice2?id=" + userid;
            var res = await _genericRepository.PostAsync<DeviceData>(url, d);

            return res;
        }
        public async Task ValidateDevice(int sid)
        {
            DeviceData d = DependencyService.Get<IDeviceData>().GetDeviceData();
            // Calls the two-argument overload with the same ID, which posts to the
            // device-validation endpoint.
            DeviceData dd = await ValidateDevice(sid, d);
            if (!dd.Valid)
            {
                Application.Current.Properties["IsDeviceValid"] = false;
                Application.Current.Properties["DeviceValidError"] = dd.ValidationError;
            }
            else
            {
                Application.Current.Properties["IsDeviceValid"] = true;
            }

        }



        public async Task ChangePassword(int userid, string pass)
        {
            string url = "https://api.example/api/Login/Put?id=" + userid;
            // The new password is sent as the PUT body, and the response is not examined.
            await _genericRepository.PutAsync<string>(url, pass);
            
        }
        public Student GetStudentVisitorData()
        {
            // Built locally with no request, with ID 0, Active true and an empty password.
            return new Student { Active = true, Email = null, ID = 0, Mask = "visitor;VISITOR_MASK_PLACEHOLDER", Name = "زائر", UserName = "visitor", Password = "" };
            
        }
        public async Task<DeviceData> CheckIsBlackListDevice(string id,DeviceData d)
        {
            // This check takes the ID as a string, while the others take an int.
            string url = "http://api.example/api/Login/IsBlackListDevice?id=" + id;
            var res = await _genericRepository.PostAsync<DeviceData>(url, d);

            return res;
        }
    }
}
