using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Quanelio.Extensions;
using Quanelio.Model;
using Quanelio.Repository;

namespace Quanelio.Base
{
    public class CategoryBll : BaseBll
    {
        GenericRepository _genericRepository = new GenericRepository();
        ObservableCollection<CourseCategory> _categories;
        public ObservableCollection<CourseCategory> Categorylstt
        {
            get { return _categories; }
            set
            {
                _categories = value;
                OnPropertyChanged("Categorylstt");
            }
        }
        /// <summary>
        /// Also stores the result in Categorylstt, which raises its change notice, and returns that
        /// same collection. The empty token means no Authorization header is sent.
        /// </summary>
        public async Task<IEnumerable<CourseCategory>> GetCategoriesAsync()
        {
            var url = "http://acadapi.example/api/Category/GetCategories";
            Categorylstt = (await _genericRepository.GetAsync<List<CourseCategory>>(url, "")).ToObservableCollection();
            return Categorylstt;
        }
    }
}
