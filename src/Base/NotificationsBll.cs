/*
 * Loads notifications and services from two web API endpoints, or a fixed set of four sample
 * notifications, into a single bindable Notificationlstt property. All three paths write to the
 * same property, so whichever finishes last decides what it holds. Loading services therefore
 * replaces any notifications, and the reverse. A null repository result returns null and leaves
 * the property unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Quanelio.Base;
using Quanelio.Model;
using Quanelio.Repository;
using Quanelio.Extensions;

namespace Quanelio.Base
{
    public class NotificationsBll : BaseBll
    {
        GenericRepository _genericRepository = new GenericRepository();
        ObservableCollection<Notification> _nots;
        public ObservableCollection<Notification> Notificationlstt
        {
            get { return _nots; }
            set
            {
                _nots = value;
                // The string must match the property name, since it is passed as plain text.
                OnPropertyChanged("Notificationlstt");
            }
        }
        public async Task<IEnumerable<Notification>> GetAllNotificationsAsync()
        {
            // No query parameters are sent, so the list is not filtered by student or course here.
            string url = "http://api.example/api/Notifications/Get";
            var res = await _genericRepository.GetAsync<List<Notification>>(url);
            if (res != null)
            {
                Notificationlstt = res.ToObservableCollection();
                return Notificationlstt;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Services are read into the same Notification type and the same property. After this
        /// call, anything bound to Notificationlstt shows services in place of notifications.
        /// </summary>
        public async Task<IEnumerable<Notification>> GetAllServicesAsync()
        {
            string url = "http://api.example/api/Notifications/GetServices";
            var res = await _genericRepository.GetAsync<List<Notification>>(url);
            if (res != null)
            {
                Notificationlstt = res.ToObservableCollection();
                return Notificationlstt;
            }
            else
            {
                // Null is returned for the caller to test. The previous list, possibly
                // notifications, stays in Notificationlstt.
                return null;
            }
        }
        public IEnumerable<Notification> GetAllStaticNotifications()
        {
            // The empty collection is published before items are added, so each of the four Add
            // calls raises a collection-change event on the bound instance.
            Notificationlstt = new ObservableCollection<Notification>();
            var not = new Notification();
            not.Details = "memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111";
            not.Datestring = "01-02-2018 08:45";
            not.URL = "https://drive.google.com/file/d/18YUvS8af2YJ3DvlLoQLWLHrW9Cp4qvXu/view?usp=drivesdk";
            Notificationlstt.Add(not);
            not = new Notification();
            not.Details = "memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111";
            not.Datestring = "01-02-2018 08:45";
            not.URL = "https://drive.google.com/file/d/18YUvS8af2YJ3DvlLoQLWLHrW9Cp4qvXu/view?usp=drivesdk";
            Notificationlstt.Add(not);
            not = new Notification();
            not.Details = "memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111";
            not.Datestring = "01-02-2018 08:45";
            not.URL = "https://drive.google.com/file/d/18YUvS8af2YJ3DvlLoQLWLHrW9Cp4qvXu/view?usp=drivesdk";
            Notificationlstt.Add(not);
            not = new Notification();
            not.Details = "memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111";
            not.Datestring = "01-02-2018 08:45";
            not.URL = "https://drive.google.com/file/d/18YUvS8af2YJ3DvlLoQLWLHrW9Cp4qvXu/view?usp=drivesdk";
            Notificationlstt.Add(not);



            return Notificationlstt;
        }
    }
}
