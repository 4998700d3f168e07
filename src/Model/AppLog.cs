namespace Quanelio.Model
{
    /// <summary>
    /// Carries the same device fields as DeviceData, plus who acted, what was done, and on which
    /// page, video, practice or course.
    /// </summary>
    public class AppLog
    {
        public int StudentID { get; set; }
        public string StudentName { get; set; }
        public string Action { get; set; }
        public string ActionType { get; set; }
        public string Page { get; set; }
        public System.DateTime Datt { get; set; }
        public int videoID { get; set; }
        public int PractID { get; set; }
        public int courseID { get; set; }
        public string DeviceMEMI { get; set; }
        public string Model { get; set; }
        public string Brand { get; set; }
        public string Os { get; set; }
        public string Typ { get; set; }
        public string RuntimePlatform { get; set; }
        public string Hardware { get; set; }
        public string NetworkOperator { get; set; }
        public string NetworkOperatorName { get; set; }
    }
}
