/*
 * Keeps two kinds of local state in an on-device SQLite file: one generated device identifier, and
 * a saved playback position for each video. Every method opens its own connection through
 * getSQLConnection and disposes it at once, so no connection is held between calls. Reads swallow
 * all exceptions and fall back to a sentinel, null for the device ID and "0" for a position. The
 * existence checks rely on those sentinels, which is how a missing or empty table is treated as
 * "no data".
 */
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
            string sqliteFilename = "dev.db3";
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            var path = Path.Combine(folder, sqliteFilename);


            return new SQLiteConnection(path);

        }
        /// <summary>
        /// The first call creates the table and stores a new GUID. Later calls read that GUID back,
        /// so the identifier stays the same until the database file is removed.
        /// </summary>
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
                db.Insert(new DeviceDB { DeviceGUID = deviceid });

            }
            return deviceid;

        }
        public string GetData()
        {
            List<DeviceDB> dv = new List<DeviceDB>();
            string _deviceID = null;
            try
            {
                using (var db1 = getSQLConnection())
                {
                    dv = db1.Table<DeviceDB>().ToList();

                }
                // Indexing the first row throws on an empty table, and querying a table that was
                // never created throws as well. Both cases land in the catch and yield null.
                _deviceID = dv[0].DeviceGUID;
            }
            catch (Exception)
            {
                _deviceID = null;

            }


            return _deviceID;
        }
        public string GetVideoPosition(int videoid)
        {
            // Positions are stored as TimeSpan.ToString() text, so 90 seconds is saved as
            // "00:01:30". "0" is returned when nothing is saved.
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
            string _pos = "0";
            try
            {
                using (var db1 = getSQLConnection())
                {
                    _pos = db1.Table<VideoPositionDB>().Where(position => position.VideoID == videoid).ToList()[0].Position;

                }

            }
            catch (Exception)
            {
                _pos = "0";
            }


            return _pos;
        }
        public async Task<TimeSpan> InsertVideoData(int videoid, TimeSpan t)
        {
            using (var db = getSQLConnection())
            {
                // Creating the table first means the existence check below finds a table to query.
                // CreateTable leaves an existing table and its rows in place.
                db.CreateTable<VideoPositionDB>();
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
            // A saved position can never be the text "0", because even a zero TimeSpan is written
            // as "00:00:00". That is why "0" can stand for "no row".
            if (GetVideoPositionData(videoid) == "0")
            {
                return false;
            }

            return true;
        }




    }


}
