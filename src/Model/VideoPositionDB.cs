using SQLite;

namespace Quanelio.Model
{
    /// <summary>The last position played of each video, kept on the device.</summary>
    public class VideoPositionDB
    {
        [PrimaryKey]
        public int VideoID { get; set; }
        public string Position { get; set; }
    }
}
