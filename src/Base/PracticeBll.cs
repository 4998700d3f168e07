/*
 * Fetches a course's practice assignments from the web API into the bindable Lectlstt property,
 * which here holds Assignment items. It can also ask the server to delete a student's answer to a
 * practice.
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
    public class PracticeBll : BaseBll
    {
        GenericRepository _genericRepository = new GenericRepository();
        ObservableCollection<Assignment> _lecs;
        public ObservableCollection<Assignment> Lectlstt
        {
            get { return _lecs; }
            set
            {
                _lecs = value;
                OnPropertyChanged("Lectlstt");
            }
        }
        public async Task<IEnumerable<Assignment>> GetAllPractices(int courseid, bool freeonly)
        {
            // freeonly true sends freeonly=1 and false sends 0. For example, course 4 with
            // freeonly false gives cid=4&freeonly=0.
            int fr = 1;
            if (!freeonly)
            { fr = 0; }
            string url = "http://api.example/api/Practice/get?cid=" + courseid + "&freeonly=" + fr.ToString();
            var res = await _genericRepository.GetAsync<List<Assignment>>(url);
            if (res != null)
            {
                Lectlstt = res.ToObservableCollection();
                return Lectlstt;
            }
            else
            {
                return null;
            }
        }

        public async Task DeleteStudentAnswer(int practiceid, int studentid)
        {
            string url = "https://api.example/api/Practice/DeleteStudentAnswer?pid=" + practiceid + "&studentid=" + studentid;
            // The delete is sent as a GET, and the returned string is discarded, so the method's
            // result says nothing about the outcome.
            await _genericRepository.GetAsync<string>(url);


        }
    }
}
