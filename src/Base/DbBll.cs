using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Quanelio.Model;
using SQLite;
using System.IO;
using Xamarin.Forms;

namespace Quanelio.Base
{
  public  class DbBll
    {
       
        public SQLiteConnection getSQLConnection()
        {
            try
            {

                string sqliteFilename = "dev.db3";
                string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                var path = Path.Combine(folder, sqliteFilename);


                SQLiteConnection sql = new SQLiteConnection(path);
                return sql;
            }
            catch (Exception e)
            {

                throw;

            }

        }
        public string GetDeviceID()
        {
            string deviceID = "";
            if (!ChkDataExist())
            {
                using (var db = getSQLConnection())
                {
                    db.CreateTable<DeviceDB>();
                    deviceID = InsertData();

                }
            }
            else
            {
                deviceID = GetData();

            }
            return deviceID;

        }
        public bool ChkDataExist()
        {
            List<DeviceDB> Devices = new List<DeviceDB>();
            if (string.IsNullOrEmpty(GetData()))
            {
                return false;
            }
            return true;
        }
        public string InsertData()
        {
            var deviceid = Guid.NewGuid().ToString();
            using (var db = getSQLConnection())
            {
                db.Insert(new DeviceDB { DeviceGUID = deviceid.ToString() });

            }
            return deviceid.ToString();

        }
        public string GetData()
        {
            List<DeviceDB> dv = new List<DeviceDB>();
            string _deviceID = null;
            try
            {
                using (var db1 = getSQLConnection())
                {
                    dv = db1.Table<DeviceDB>().Select(xx => xx).ToList();

                }
                _deviceID = dv[0].DeviceGUID.ToString();
            }
            catch (Exception c)
            {
                _deviceID = null;

            }


            return _deviceID;
        }
        public string GetVideoPosition(int videoid)
        {
            string pos = "0";
            if (!ChkVedioPositionDataExist(videoid))
            {

                pos = "0";
            }
            else
            {
                pos = GetVideoPositionData(videoid);

            }
            return pos;

        }
        private string GetVideoPositionData(int videoid)
        {
            List<VideoPositionDB> vd = new List<VideoPositionDB>();
            string _pos = "0";
            try
            {
                using (var db1 = getSQLConnection())
                {
                    _pos = db1.Table<VideoPositionDB>().Where(xx => xx.VideoID == videoid).ToList()[0].Position;

                }

            }
            catch (Exception c)
            {
                _pos = "0";
            }


            return _pos;
        }
        public async Task<TimeSpan> InsertVideoData(int videoid, TimeSpan t)
        {
            try
            {
                using (var db = getSQLConnection())
                {
                    db.CreateTable<VideoPositionDB>();
                }
            }
            catch (Exception c)
            {
                throw;
            }





            if (!ChkVedioPositionDataExist(videoid))
            {

                using (var db = getSQLConnection())
                {
                    db.Insert(new VideoPositionDB { VideoID = videoid, Position = t.ToString() });

                }



            }
            else
            {
                using (var db = getSQLConnection())
                {
                    db.Update(new VideoPositionDB { VideoID = videoid, Position = t.ToString() });

                }
            }




            return t;

        }

        static object collisionLock = new object();
        private bool ChkVedioPositionDataExist(int videoid)
        {
            List<VideoPositionDB> vd = new List<VideoPositionDB>();
            if (GetVideoPositionData(videoid) == "0")
            {
                return false;
            }

            return true;
        }




    }


}
