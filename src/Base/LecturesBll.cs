/*
 * Loads online lectures from the web API into the bindable Lectlstt property, or fills it with
 * three fixed sample lectures without a request. The list is replaced on each successful load. A
 * null repository result returns null and keeps the previous list. Unlike the document loaders,
 * the request carries only the free flag and no course.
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
    public class LecturesBll : BaseBll
    {
        GenericRepository _genericRepository = new GenericRepository();
        ObservableCollection<OnlineLecture> _lecs;
        public ObservableCollection<OnlineLecture> Lectlstt
        {
            get { return _lecs; }
            set
            {
                _lecs = value;
                // The string passed to OnPropertyChanged must match the property name.
                OnPropertyChanged("Lectlstt");
            }
        }
        public async Task<IEnumerable<OnlineLecture>> GetAllLecturesAsync(bool isfree)
        {
            var isfr = 0;
            // isfree true sends isfree=1, and false sends isfree=0.
            if (isfree) { isfr = 1; };
            string url = "http://api.example/api/Lectures/Get?isfree=" + isfr.ToString() + "";
            var res = await _genericRepository.GetAsync<List<OnlineLecture>>(url);
            if (res != null)
            {
                Lectlstt = res.ToObservableCollection();
                return Lectlstt;
            }
            else
            {
                // Callers must handle null here, since Lectlstt is left unchanged and holds
                // whatever an earlier call loaded, possibly nothing.
                return null;
            }
        }
        public IEnumerable<OnlineLecture> GetAllStaticLecturesDocuments()
        {
            // Replacing the collection before adding means each Add raises a collection-change
            // event on the instance already published through Lectlstt.
            Lectlstt = new ObservableCollection<OnlineLecture>();
            var lec = new OnlineLecture();
            lec.Title = "محاضرة مجانية";
            // Dates and times are stored as ready-made display strings, not parsed values, so no
            // formatting happens in this class.
            lec.Datestring = "01-02-2018 08:45";
            lec.LTimestring = "09:30 pm";
            lec.LDatestring = "22 Feb";
            lec.Details = "اضغط هنا للدخول علي المحاضره المجانية";
            lec.URL = "https://drive.google.com/file/d/18YUvS8af2YJ3DvlLoQLWLHrW9Cp4qvXu/view?usp=drivesdk";
            Lectlstt.Add(lec);
            lec = new OnlineLecture();
            lec.Title = "memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111";
            lec.Datestring = "01-02-2018 08:45";
            lec.LTimestring = "10:30 pm";
            lec.LDatestring = "12 Feb";
            lec.Details = "detttttttttttttttttttttttttttttttttt";
            lec.URL = "https://drive.google.com/file/d/18YUvS8af2YJ3DvlLoQLWLHrW9Cp4qvXu/view?usp=drivesdk";
            Lectlstt.Add(lec);
            lec = new OnlineLecture();
            lec.Title = "memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111";
            lec.Datestring = "01-02-2018 08:45";
            lec.LTimestring = "09:30 pm";
            lec.LDatestring = "22 Feb";
            lec.Details = "detttttttttttttttttttttttttttttttttt";
            lec.URL = "https://drive.google.com/file/d/18YUvS8af2YJ3DvlLoQLWLHrW9Cp4qvXu/view?usp=drivesdk";
            Lectlstt.Add(lec);



            return Lectlstt;
        }
    }
}
