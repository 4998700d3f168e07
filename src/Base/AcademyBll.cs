using System.Threading.Tasks;
using Quanelio.Model;
using Quanelio.Repository;

namespace Quanelio.Base
{
    public class AcademyBll : BaseBll
    {
        GenericRepository _genericRepository = new GenericRepository();
        /// <summary>
        /// Neither call sends an Authorization header; a failed status throws, and a body of null
        /// gives null.
        /// </summary>
        public async Task<News> GetAbout()
        {
            string url = "http://api.example/api/Academy/GetAbout";
            return await _genericRepository.GetAsync<News>(url);
        }
        public async Task<News> GetAboutApp()
        {
            string url = "http://api.example/api/Academy/GetAboutApp";
            return await _genericRepository.GetAsync<News>(url);
        }
    }
}
