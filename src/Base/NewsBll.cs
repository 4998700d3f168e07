/*
 * Supplies news items either from a fixed in-memory list or from the web API, and stores the API
 * result in the bindable Newslstt property. The class has no access modifier, so it is internal to
 * its assembly. GetNews and GetAllNewsAsync are independent, and only the network path updates
 * Newslstt.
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
    class NewsBll : BaseBll
    {
        GenericRepository _genericRepository = new GenericRepository();
        ObservableCollection<News> _news;
        public ObservableCollection<News> Newslstt
        {
            get { return _news; }
            set
            {
                _news = value;
                // The literal name must stay equal to the property name for any binding keyed on
                // it.
                OnPropertyChanged("Newslstt");
            }
        }
        /// <summary>
        /// Builds a new list of five entries on each call, identical apart from Id 1 to 5, and does
        /// not touch Newslstt.
        /// </summary>
        public List<News> GetNews()
        {
            var news = new List<News>();
            // Code is filled with date-shaped text in these entries.
            news.Add(new News
            {
                Id = 1,
                TitleAr = "اعلان هام",
                Description = "سنقوم بعمل دورات مخفضة باسعار رمزية ",
                Code = "01-07-2020",
                ImageURL = "https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"
            });
            news.Add(new News
            {
                Id = 2,
                TitleAr = "اعلان هام",
                Description = "سنقوم بعمل دورات مخفضة باسعار رمزية ",
                Code = "01-07-2020",
                ImageURL = "https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"
            });
            news.Add(new News
            {
                Id = 3,
                TitleAr = "اعلان هام",
                Description = "سنقوم بعمل دورات مخفضة باسعار رمزية ",
                Code = "01-07-2020",
                ImageURL = "https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"
            });
            news.Add(new News
            {
                Id = 4,
                TitleAr = "اعلان هام",
                Description = "سنقوم بعمل دورات مخفضة باسعار رمزية ",
                Code = "01-07-2020",
                ImageURL = "https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"
            });
            news.Add(new News
            {
                Id = 5,
                TitleAr = "اعلان هام",
                Description = "سنقوم بعمل دورات مخفضة باسعار رمزية ",
                Code = "01-07-2020",
                ImageURL = "https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"
            });
            return news;
        }
        public async Task<IEnumerable<News>> GetAllNewsAsync()
        {
            // The request takes no parameters, so every caller gets the same set.
            string url = "http://api.example/api/GetLatestNewsJson";
            var res = await _genericRepository.GetAsync<List<News>>(url);
            // There is no null check before converting, unlike the other loaders. A null response
            // goes straight into ToObservableCollection, and the outcome depends on that
            // extension.
            Newslstt = res.ToObservableCollection();
            return Newslstt;
        }
    }
}
