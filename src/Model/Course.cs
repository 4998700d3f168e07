/*
 * Holds one course as exchanged in JSON, with Newtonsoft mapping most properties to camelCase
 * keys. The instructor contact fields and NoofVedios have no attribute, so they use their C# names
 * as keys. The course details page reads this object to fill its labels, load ImageURL, decide the
 * WhatsApp group button from ShowWhatsapp and open WhatsappAddress.
 */
using Quanelio.GraphQLModels;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Quanelio.Model
{
    public class Course
    {
        [JsonProperty("id")]
        public int ID { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("titleAr")]
        public string TitleAr { get; set; }

        [JsonProperty("titleEn")]
        public string TitleEn { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("imageURL")]
        public string ImageURL { get; set; }

        [JsonProperty("courseSourceURL")]
        public string CourseSourceURL { get; set; }

        [JsonProperty("whatsappAddress")]
        public string WhatsappAddress { get; set; }

        [JsonProperty("showNumberOfStudentsRegisteredToCourse")]
        public string ShowNumberOfStudentsRegisteredToCourse { get; set; }

        /// <summary>
        /// Stays false when the JSON lacks this key, which keeps the WhatsApp group button hidden.
        /// </summary>
        [JsonProperty("showWhatsapp")]
        public bool ShowWhatsapp { get; set; } = false;

        public string InstructorName { get; set; }

        public string InstructorMobile { get; set; }

        public string InstructorEmail { get; set; }

        public int NoofVedios { get; set; }

        [JsonProperty("categoryID")]
        public int CategoryID { get; set; }

        [JsonProperty("level")]
        public string Level { get; set; }

        [JsonProperty("instructor")]
        public Instructor Instructor { get; set; }

        /// <summary>
        /// The three lists start empty, so a course whose JSON omits them can still be iterated.
        /// </summary>
        [JsonProperty("courseDocs")]
        public List<Document> CourseDocs { get; set; } = new List<Document>();

        [JsonProperty("courseVedioTitles")]
        public List<CourseVedioTitle> CourseVedioTitles { get; set; } = new List<CourseVedioTitle>();

        [JsonProperty("courseQuestions")]
        public List<CourseQuestion> CourseQuestions { get; set; } = new List<CourseQuestion>();
    }
}
