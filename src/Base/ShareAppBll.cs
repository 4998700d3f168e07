/*
 * Reads the share message and a per-course constant text from the web API. Only the share message
 * is kept, in the bindable SH property.
 */
using System;
using System.Threading.Tasks;
using Quanelio.Base;
using Quanelio.Model;
using Quanelio.Repository;
using Quanelio.Extensions;


namespace Quanelio.Base
{
    class ShareAppBll : BaseBll
    {
        GenericRepository _genericRepository = new GenericRepository();
        ShareApp _sh;
        public ShareApp SH
        {
            get { return _sh; }
            set
            {
                _sh = value;
                OnPropertyChanged("SH");
            }
        }
        public async Task<ShareApp> GetAllShareAsync()
        {
            string url = "http://api.example/api/GetShareMessage/";
            var res = await _genericRepository.GetAsync<ShareApp>(url);
            SH = res;
            return res;
        }
        public async Task<string> GetConstants(int cid)
        {
            string url = "http://api.example/api/Constants/get?cid=" + cid.ToString() ;
            var res = await _genericRepository.GetAsync<string>(url);
            // ToString on a string returns it unchanged, and throws if the repository returned
            // null.
            return res.ToString();
        }
    }
}
