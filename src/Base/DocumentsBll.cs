/*
 * Fetches a course's documents from the web API through GenericRepository and keeps the latest
 * list in the bindable Docslstt property. Each loader replaces that list rather than appending to
 * it. The two network loaders differ only in how the free flag is written into the query string
 * and in how they handle a null result. A third method fills Docslstt with four fixed sample
 * entries without making any request.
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
    public class DocumentsBll : BaseBll
    {
        GenericRepository _genericRepository = new GenericRepository();
        ObservableCollection<Document> _docs;
        public ObservableCollection<Document> Docslstt
        {
            get { return _docs; }
            // The name passed to OnPropertyChanged is a plain string, so it has to be updated if
            // the property is renamed.
            set
            {
                _docs = value;
                OnPropertyChanged("Docslstt");
            }
        }
        public async Task<IEnumerable<Document>> GetAllDocsAsync(int courseid, bool isfree)
        {
            // bool.ToString() writes the flag as "True" or "False", unlike the 1 or 0 sent by
            // GetAllDocumentsAsync.
            string url = "http://api.example/api/Documents/get?courseid=" + courseid.ToString() + "&isfree=" + isfree.ToString() + "";
            var res = await _genericRepository.GetAsync<List<Document>>(url);
            Docslstt = res.ToObservableCollection();
            return Docslstt;
        }
        public IEnumerable<Document> GetAllStaticDocuments()
        {
            // Assigning the empty collection first means the later Add calls raise
            // collection-change events on the instance already handed to the property setter.
            Docslstt = new ObservableCollection<Document>();
            var doc = new Document();

            doc.Title = "memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111";
            doc.UploadDateStr = "01-02-2018 08:45";
            doc.LinkURL = "https://drive.google.com/file/d/18YUvS8af2YJ3DvlLoQLWLHrW9Cp4qvXu/view?usp=drivesdk";
            Docslstt.Add(doc);
            doc = new Document();
            doc.Title = "memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111";
            doc.UploadDateStr = "01-02-2018 08:45";
            doc.LinkURL = "https://drive.google.com/file/d/18YUvS8af2YJ3DvlLoQLWLHrW9Cp4qvXu/view?usp=drivesdk";
            Docslstt.Add(doc);
            doc = new Document();
            doc.Title = "memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111";
            doc.UploadDateStr = "01-02-2018 08:45";
            doc.LinkURL = "https://www.school.example/Weekly2018-2019/Grade%201%20Week%207.pdf";
            Docslstt.Add(doc);
            doc = new Document();
            doc.Title = "memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111memo11111111";
            doc.UploadDateStr = "01-02-2018 08:45";
            doc.LinkURL = "https://www.school.example/Weekly2018-2019/Grade%201%20Week%207.pdf";
            Docslstt.Add(doc);

            return Docslstt;
        }

        public async Task<IEnumerable<Document>> GetAllDocumentsAsync(int courseid, bool isfree)
        {
            var isfr = 0;
            // The flag becomes 1 for free content and 0 otherwise. For example, courseid 7 with
            // isfree true gives courseid=7&isfree=1.
            if (isfree) { isfr = 1; };
           
            string url = "http://api.example/api/Documents/get?courseid=" + courseid.ToString() + "&isfree=" + isfr.ToString() + "";
            var res = await _genericRepository.GetAsync<List<Document>>(url);
            if (res != null)
            {
                Docslstt = res.ToObservableCollection();
                return Docslstt;
            }
            else
            {
                // A null result returns null and leaves Docslstt holding the previous list.
                return null;
            }
        }
    }
}
