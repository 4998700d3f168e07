namespace Quanelio.Model
{
    public class CourseCategory
    {
        public int ID { get; set; }
        public string TitleAr { get; set; }
        public string ImageURL { get; set; }
        /// <summary>
        /// Noofcourses is a string, not a number; parse it before any arithmetic.
        /// </summary>
        public string Noofcourses { get; set; }
    }
}
