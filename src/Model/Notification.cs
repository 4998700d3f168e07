namespace Quanelio.Model
{
    public class Notification
    {
        public string Title { get; set; }
        public string Details { get; set; }
        /// <summary>
        /// The date is held as text, so it cannot be sorted or compared by value.
        /// </summary>
        public string Datestring { get; set; }
        public string URL { get; set; }
    }
}
