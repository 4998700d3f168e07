/*
 * Loads course and video data for the app and keeps the latest results in two bindable
 * collections. Each remote method builds a query URL on the course API, awaits the shared
 * GenericRepository's GetAsync, converts the returned List with the ToObservableCollection
 * extension, and assigns it through a property setter that calls the inherited OnPropertyChanged.
 * It then returns that same stored collection. GetAllCourses and GetCoursesByStudent both write
 * Courseslstt, so whichever call finishes last decides what a bound view shows.
 * GetAllCoursesStatic and GetAllVedios are synchronous: they build fixed in-memory lists and
 * filter them without touching either property.
 */
using Quanelio.Extensions;
using Quanelio.Model;
using Quanelio.Repository;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Quanelio.Base
{
    /// <summary>
    /// Derives from BaseBll, which supplies OnPropertyChanged; the two list properties below depend
    /// on that base call to announce their changes.
    /// </summary>
    public class CourseBll : BaseBll
    {
        /// <summary>
        /// Created once per CourseBll and reused by every remote method, so all requests from one
        /// instance go through the same repository object.
        /// </summary>
        GenericRepository _genericRepository = new GenericRepository();

        /// <summary>
        /// Backing field for Courseslstt; it stays null until GetAllCourses, GetCoursesByStudent or
        /// a caller assigns the property.
        /// </summary>
        ObservableCollection<Course> _courses;
        /// <summary>
        /// Backing field for Vediolstt; it is null until GetVedios completes or a caller sets the
        /// property.
        /// </summary>
        ObservableCollection<Video> _vedios;

        /// <summary>
        /// Holds the most recent course result, from either the category query or the student
        /// query. Both methods assign it, so a view bound here reflects the last one to complete.
        /// </summary>
        public ObservableCollection<Course> Courseslstt
        {
            get { return _courses; }
            // The setter always stores the new reference and notifies, with no equality check.
            // Assigning the same collection again still raises the notification.
            set
            {
                _courses = value;
                // The string passed here must match the property name exactly, or listeners keyed
                // on "Courseslstt" will not hear the change.
                OnPropertyChanged("Courseslstt");
            }
        }

        /// <summary>
        /// Only GetVedios assigns this in the shown code. Each call replaces the whole collection,
        /// so a view bound to it receives a new collection rather than added items.
        /// </summary>
        public ObservableCollection<Video> Vediolstt
        {
            get { return _vedios; }
            set
            {
                _vedios = value;
                // As with Courseslstt, the literal name must stay in step with the property name
                // for the notification to reach its listeners.
                OnPropertyChanged("Vediolstt");
            }
        }

        /// <summary>
        /// Returns sample courses for one category, without any network call. A fresh list is built
        /// on each call and filtered by CategoryID. The literal holds the same six courses four
        /// times over, so catid 1 yields 8 entries (IDs 1 and 2, four of each), catid 2 yields 12,
        /// catid 3 yields 4, and any other value yields an empty list rather than null.
        /// </summary>
        public List<Course> GetAllCoursesStatic(int catid)
        {
            // Only the ID 1 entries set ShowWhatsapp and WhatsappAddress. The ID 5 and 6 entries
            // leave the instructor fields unset, so those keep whatever defaults Course gives
            // them.
            var lst = new List<Course>()
            {
                new Course{ID=1,TitleAr="health care Managment",CategoryID=1,InstructorName="omar",InstructorMobile="0500000000",InstructorEmail="instructor@mail.example",Code="HCM101",Level="Level 6",ShowWhatsapp=true,WhatsappAddress="https://chat.whatsapp.com/INVITE_CODE",Description="الاداره الصحيه هو علم يشمل دور المدير والقائد والفرق بينهما، كيفية تحفيز الموظفين، السلوك التنظيمي، التخطيط الإستراتيجي، العمل الجماعي، والقانون والإحتيال.",ImageURL="https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"},
                new Course{ID=2,TitleAr="Material and child health",CategoryID=1,InstructorName="omarfffff",InstructorMobile="0500000000",InstructorEmail="instructor2@mail.example",Code="PHC131",Level="Level 6",Description="علم الأوبئة  هو دراسة توزيع ومحددات الأمراض ، والظروف الصحية ، أو الأحداث بين السكان. ",ImageURL="https://images.unsplash.com/photo-1485470733090-0aae1788d5af?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=791&q=80"},
                new Course{ID=3,TitleAr="Pathophysiology of Disease",CategoryID=2,Code="PHC 373",Level="Level 5",InstructorName="omarfffff",InstructorMobile="0500000000",InstructorEmail="instructor2@mail.example",Description="علم الأمراض هو علم يدرس المرض بجميع نواحيه من حيث أسباب المرض ، أعراضه، العوامل المساعدة علي حدوثه، كيفية حدوثه… دراستنا ستعتمد علي معرفة التركيب التشريحي و التركيب الوظيفي لأجزاء الانسان و من ثم دراسة الأمراض الخاصة بكل جزء أو منطقة علم الأمراض هو علم يدرس المرض بجميع نواحيه من حيث أسباب المرض ، أعراضه، العوامل المساعدة علي حدوثه، كيفية حدوثه… دراستنا ستعتمد علي معرفة التركيب التشريحي و التركيب الوظيفي لأجزاء الانسان و من ثم دراسة الأمراض الخاصة بكل جزء أو منطقة  ",ImageURL="https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"      },
                new Course{ID=4,TitleAr="Hospital Epidemiology and Infection Control",CategoryID=2,Code="PHC 231",InstructorName="omarfffff",InstructorMobile="0500000000",InstructorEmail="instructor2@mail.example",Level="Level 5",Description="هو امتداد لعلم الأوبئة، يختص بدراسة جميع نواحي علم الأوبئة و لكن علي مستوي المستشفيات و المؤسسات الصحية Hospital epidemiology",ImageURL="https://images.unsplash.com/photo-1485470733090-0aae1788d5af?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=791&q=80"},
                new Course{ID=5,TitleAr="Maternal and Child Health",CategoryID=2,Code="PHC 373",Level="Level 7",Description="هذه المادة تتحدث عن صحة الأم والطفل وتشمل العبء العالمي للأمراض بين الأمهات والأطفال ودور البيئة وتشمل أيضا السياسات والبرامج الصحية التي يجب اتباعها وتطبيقها لصحة الأم والطفل.",ImageURL="https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"      },
                new Course{ID=6,TitleAr="Advanced Epidemiology",CategoryID=3,Code="PHC 332",Level="Level 8",Description="تتحدث هذه المادة عن مجموعة واسعة من المفاهيم والأساليب بما في ذلك المقاييس الوبائية للحوادث والأثر وتحليل البيانات وتغطي فصول الموضوعات الخاصة مراقبة الأمراض وعلم الأوبئة المعدية وعلم الأوبئة الاجتماعي. ",ImageURL="https://images.unsplash.com/photo-1485470733090-0aae1788d5af?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=791&q=80"},
                new Course{ID=1,TitleAr="health care Managment",CategoryID=1,InstructorName="omar",InstructorMobile="0500000000",InstructorEmail="instructor@mail.example",Code="HCM101",Level="Level 6",ShowWhatsapp=true,WhatsappAddress="https://chat.whatsapp.com/INVITE_CODE",Description="الاداره الصحيه هو علم يشمل دور المدير والقائد والفرق بينهما، كيفية تحفيز الموظفين، السلوك التنظيمي، التخطيط الإستراتيجي، العمل الجماعي، والقانون والإحتيال.",ImageURL="https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"},
                new Course{ID=2,TitleAr="Material and child health",CategoryID=1,InstructorName="omarfffff",InstructorMobile="0500000000",InstructorEmail="instructor2@mail.example",Code="PHC131",Level="Level 6",Description="علم الأوبئة  هو دراسة توزيع ومحددات الأمراض ، والظروف الصحية ، أو الأحداث بين السكان. ",ImageURL="https://images.unsplash.com/photo-1485470733090-0aae1788d5af?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=791&q=80"},
                new Course{ID=3,TitleAr="Pathophysiology of Disease",CategoryID=2,Code="PHC 373",Level="Level 5",InstructorName="omarfffff",InstructorMobile="0500000000",InstructorEmail="instructor2@mail.example",Description="علم الأمراض هو علم يدرس المرض بجميع نواحيه من حيث أسباب المرض ، أعراضه، العوامل المساعدة علي حدوثه، كيفية حدوثه… دراستنا ستعتمد علي معرفة التركيب التشريحي و التركيب الوظيفي لأجزاء الانسان و من ثم دراسة الأمراض الخاصة بكل جزء أو منطقة علم الأمراض هو علم يدرس المرض بجميع نواحيه من حيث أسباب المرض ، أعراضه، العوامل المساعدة علي حدوثه، كيفية حدوثه… دراستنا ستعتمد علي معرفة التركيب التشريحي و التركيب الوظيفي لأجزاء الانسان و من ثم دراسة الأمراض الخاصة بكل جزء أو منطقة  ",ImageURL="https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"      },
                new Course{ID=4,TitleAr="Hospital Epidemiology and Infection Control",CategoryID=2,Code="PHC 231",InstructorName="omarfffff",InstructorMobile="0500000000",InstructorEmail="instructor2@mail.example",Level="Level 5",Description="هو امتداد لعلم الأوبئة، يختص بدراسة جميع نواحي علم الأوبئة و لكن علي مستوي المستشفيات و المؤسسات الصحية Hospital epidemiology",ImageURL="https://images.unsplash.com/photo-1485470733090-0aae1788d5af?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=791&q=80"},
                new Course{ID=5,TitleAr="Maternal and Child Health",CategoryID=2,Code="PHC 373",Level="Level 7",Description="هذه المادة تتحدث عن صحة الأم والطفل وتشمل العبء العالمي للأمراض بين الأمهات والأطفال ودور البيئة وتشمل أيضا السياسات والبرامج الصحية التي يجب اتباعها وتطبيقها لصحة الأم والطفل.",ImageURL="https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"      },
                new Course{ID=6,TitleAr="Advanced Epidemiology",CategoryID=3,Code="PHC 332",Level="Level 8",Description="تتحدث هذه المادة عن مجموعة واسعة من المفاهيم والأساليب بما في ذلك المقاييس الوبائية للحوادث والأثر وتحليل البيانات وتغطي فصول الموضوعات الخاصة مراقبة الأمراض وعلم الأوبئة المعدية وعلم الأوبئة الاجتماعي. ",ImageURL="https://images.unsplash.com/photo-1485470733090-0aae1788d5af?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=791&q=80"},
                new Course{ID=1,TitleAr="health care Managment",CategoryID=1,InstructorName="omar",InstructorMobile="0500000000",InstructorEmail="instructor@mail.example",Code="HCM101",Level="Level 6",ShowWhatsapp=true,WhatsappAddress="https://chat.whatsapp.com/INVITE_CODE",Description="الاداره الصحيه هو علم يشمل دور المدير والقائد والفرق بينهما، كيفية تحفيز الموظفين، السلوك التنظيمي، التخطيط الإستراتيجي، العمل الجماعي، والقانون والإحتيال.",ImageURL="https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"},
                new Course{ID=2,TitleAr="Material and child health",CategoryID=1,InstructorName="omarfffff",InstructorMobile="0500000000",InstructorEmail="instructor2@mail.example",Code="PHC131",Level="Level 6",Description="علم الأوبئة  هو دراسة توزيع ومحددات الأمراض ، والظروف الصحية ، أو الأحداث بين السكان. ",ImageURL="https://images.unsplash.com/photo-1485470733090-0aae1788d5af?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=791&q=80"},
                new Course{ID=3,TitleAr="Pathophysiology of Disease",CategoryID=2,Code="PHC 373",Level="Level 5",InstructorName="omarfffff",InstructorMobile="0500000000",InstructorEmail="instructor2@mail.example",Description="علم الأمراض هو علم يدرس المرض بجميع نواحيه من حيث أسباب المرض ، أعراضه، العوامل المساعدة علي حدوثه، كيفية حدوثه… دراستنا ستعتمد علي معرفة التركيب التشريحي و التركيب الوظيفي لأجزاء الانسان و من ثم دراسة الأمراض الخاصة بكل جزء أو منطقة علم الأمراض هو علم يدرس المرض بجميع نواحيه من حيث أسباب المرض ، أعراضه، العوامل المساعدة علي حدوثه، كيفية حدوثه… دراستنا ستعتمد علي معرفة التركيب التشريحي و التركيب الوظيفي لأجزاء الانسان و من ثم دراسة الأمراض الخاصة بكل جزء أو منطقة  ",ImageURL="https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"      },
                new Course{ID=4,TitleAr="Hospital Epidemiology and Infection Control",CategoryID=2,Code="PHC 231",InstructorName="omarfffff",InstructorMobile="0500000000",InstructorEmail="instructor2@mail.example",Level="Level 5",Description="هو امتداد لعلم الأوبئة، يختص بدراسة جميع نواحي علم الأوبئة و لكن علي مستوي المستشفيات و المؤسسات الصحية Hospital epidemiology",ImageURL="https://images.unsplash.com/photo-1485470733090-0aae1788d5af?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=791&q=80"},
                new Course{ID=5,TitleAr="Maternal and Child Health",CategoryID=2,Code="PHC 373",Level="Level 7",Description="هذه المادة تتحدث عن صحة الأم والطفل وتشمل العبء العالمي للأمراض بين الأمهات والأطفال ودور البيئة وتشمل أيضا السياسات والبرامج الصحية التي يجب اتباعها وتطبيقها لصحة الأم والطفل.",ImageURL="https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"      },
                new Course{ID=6,TitleAr="Advanced Epidemiology",CategoryID=3,Code="PHC 332",Level="Level 8",Description="تتحدث هذه المادة عن مجموعة واسعة من المفاهيم والأساليب بما في ذلك المقاييس الوبائية للحوادث والأثر وتحليل البيانات وتغطي فصول الموضوعات الخاصة مراقبة الأمراض وعلم الأوبئة المعدية وعلم الأوبئة الاجتماعي. ",ImageURL="https://images.unsplash.com/photo-1485470733090-0aae1788d5af?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=791&q=80"},
                new Course{ID=1,TitleAr="health care Managment",CategoryID=1,InstructorName="omar",InstructorMobile="0500000000",InstructorEmail="instructor@mail.example",Code="HCM101",Level="Level 6",ShowWhatsapp=true,WhatsappAddress="https://chat.whatsapp.com/INVITE_CODE",Description="الاداره الصحيه هو علم يشمل دور المدير والقائد والفرق بينهما، كيفية تحفيز الموظفين، السلوك التنظيمي، التخطيط الإستراتيجي، العمل الجماعي، والقانون والإحتيال.",ImageURL="https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"},
                new Course{ID=2,TitleAr="Material and child health",CategoryID=1,InstructorName="omarfffff",InstructorMobile="0500000000",InstructorEmail="instructor2@mail.example",Code="PHC131",Level="Level 6",Description="علم الأوبئة  هو دراسة توزيع ومحددات الأمراض ، والظروف الصحية ، أو الأحداث بين السكان. ",ImageURL="https://images.unsplash.com/photo-1485470733090-0aae1788d5af?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=791&q=80"},
                new Course{ID=3,TitleAr="Pathophysiology of Disease",CategoryID=2,Code="PHC 373",Level="Level 5",InstructorName="omarfffff",InstructorMobile="0500000000",InstructorEmail="instructor2@mail.example",Description="علم الأمراض هو علم يدرس المرض بجميع نواحيه من حيث أسباب المرض ، أعراضه، العوامل المساعدة علي حدوثه، كيفية حدوثه… دراستنا ستعتمد علي معرفة التركيب التشريحي و التركيب الوظيفي لأجزاء الانسان و من ثم دراسة الأمراض الخاصة بكل جزء أو منطقة علم الأمراض هو علم يدرس المرض بجميع نواحيه من حيث أسباب المرض ، أعراضه، العوامل المساعدة علي حدوثه، كيفية حدوثه… دراستنا ستعتمد علي معرفة التركيب التشريحي و التركيب الوظيفي لأجزاء الانسان و من ثم دراسة الأمراض الخاصة بكل جزء أو منطقة  ",ImageURL="https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"      },
                new Course{ID=4,TitleAr="Hospital Epidemiology and Infection Control",CategoryID=2,Code="PHC 231",InstructorName="omarfffff",InstructorMobile="0500000000",InstructorEmail="instructor2@mail.example",Level="Level 5",Description="هو امتداد لعلم الأوبئة، يختص بدراسة جميع نواحي علم الأوبئة و لكن علي مستوي المستشفيات و المؤسسات الصحية Hospital epidemiology",ImageURL="https://images.unsplash.com/photo-1485470733090-0aae1788d5af?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=791&q=80"},
                new Course{ID=5,TitleAr="Maternal and Child Health",CategoryID=2,Code="PHC 373",Level="Level 7",Description="هذه المادة تتحدث عن صحة الأم والطفل وتشمل العبء العالمي للأمراض بين الأمهات والأطفال ودور البيئة وتشمل أيضا السياسات والبرامج الصحية التي يجب اتباعها وتطبيقها لصحة الأم والطفل.",ImageURL="https://images.unsplash.com/photo-1530453029958-05ad3266af54?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=737&q=80"      },
                new Course{ID=6,TitleAr="Advanced Epidemiology",CategoryID=3,Code="PHC 332",Level="Level 8",Description="تتحدث هذه المادة عن مجموعة واسعة من المفاهيم والأساليب بما في ذلك المقاييس الوبائية للحوادث والأثر وتحليل البيانات وتغطي فصول الموضوعات الخاصة مراقبة الأمراض وعلم الأوبئة المعدية وعلم الأوبئة الاجتماعي. ",ImageURL="https://images.unsplash.com/photo-1485470733090-0aae1788d5af?ixlib=rb-1.2.1&ixid=eyJhcHBfaWQiOjEyMDd9&auto=format&fit=crop&w=791&q=80"},


            };

            // FindAll returns a new List, so callers may change the result without affecting later
            // calls. Equals on the int CategoryID compares values, just as == would.
            return lst.FindAll(course => course.CategoryID.Equals(catid));

        }

        /// <summary>
        /// Fetches the courses for a category from the API and publishes them through Courseslstt.
        /// An empty string is passed as the repository's second argument, in contrast to GetVedios,
        /// which passes the caller's auth value.
        /// </summary>
        public async Task<IEnumerable<Course>> GetAllCourses(int catid)
        {
            // catid is an int, so it needs no escaping before it is placed in the query string.
            var url = $"http://acadapi.example/api/Course/GetCourse?catid={catid}";
            // The await finishes before the setter runs. If GetAsync throws, the exception reaches
            // the caller and Courseslstt keeps its previous value.
            Courseslstt = (await _genericRepository.GetAsync<List<Course>>(url, "")).ToObservableCollection();

            // Returns the stored property rather than a separate copy, so the caller and any bound
            // view share one collection instance.
            return Courseslstt;

        }

        /// <summary>
        /// Fetches the videos of one course and publishes them through Vediolstt. auth is forwarded
        /// unchanged to the repository. desc is optional and, when given, is added as an extra
        /// filter parameter on the request.
        /// </summary>
        public async Task<IEnumerable<Video>> GetVedios(int courseid, string auth , string desc=null)
        {
            string url;
            // IsNullOrEmpty treats null and "" alike, so both produce the URL without the desc
            // parameter.
            if(String.IsNullOrEmpty(desc))
                url = $"http://acadapi.example/api/Course/GetCourseVideos?courseid={courseid}";
            else
                url = $"http://acadapi.example/api/Course/GetCourseVideos?courseid={courseid}&desc={Uri.EscapeDataString(desc)}";
            // As in GetAllCourses, the property is replaced only after the awaited request
            // succeeds. A failure propagates and leaves the previous video list in place.
            Vediolstt = (await _genericRepository.GetAsync<List<Video>>(url, auth)).ToObservableCollection();

            return Vediolstt;

        }

       

        /// <summary>
        /// Fetches the courses linked to a student. It writes the same Courseslstt that
        /// GetAllCourses uses, so calling both replaces one result with the other.
        /// </summary>
        public async Task<IEnumerable<Course>> GetCoursesByStudent(int studentid)
        {
            var url = $"http://acadapi.example/api/Course/GetStudentCourses?studentid={studentid}";
            // An empty string is passed as the repository's second argument, as in the category
            // query.
            Courseslstt = (await _genericRepository.GetAsync<List<Course>>(url, "")).ToObservableCollection();

            return Courseslstt;

        }
        /// <summary>
        /// Asks the API whether the student has the course and returns the repository's bool result
        /// directly. Nothing is stored in either property, so each call makes a new request.
        /// </summary>
        public async Task<bool> ChkIsCoursesAssignedToStudent(int studentid, int courseid)
        {
            var url = $"http://acadapi.example/api/Course/ChkIsStudentHasCourse?studentid={studentid}&courseid={courseid}";

            return await _genericRepository.GetAsync<bool>(url, "");

        }

        /// <summary>
        /// Requests a constants entry by a fixed cid and returns the string that the repository
        /// produces from the response. There is no parameter, so every call queries the same entry.
        /// </summary>
        public async Task<string> GetIntroVideo()
        {
            var url = "http://acadapi.example/api/Constants/get?cid=6";
            return await _genericRepository.GetAsync<string>(url, "");
        }

        /// <summary>
        /// Returns sample videos whose Description equals typ, built fresh on each call without a
        /// network request. The match is ordinal and case-sensitive: "Midterm" gives the four
        /// entries with IDs 1–4, "Final" gives IDs 5–7, "Wagib" gives the three exam-solution
        /// entries, and "midterm" gives an empty list.
        /// </summary>
        public List<Video> GetAllVedios(int courseID, int studentid, string typ)
        {

            //Examples
            var lst = new List<Video>()
            {
               new Video   { ID = 1,TitleAr="ا,لمحاضرة الأولى",URL="https://archive.org/download/BigBuckBunny_328/BigBuckBunny_512kb.mp4",Type="محاضرات",Description="Midterm",CourseID=1,IsFree=true    },
               new Video   { ID = 2, TitleAr="المحاضرة الثانية",Type="Midterm",Description="Midterm",CourseID=1 ,IsFree=true   },
                new Video   { ID = 3, TitleAr="المحاضرة الثالثة",URL="https://archive.org/download/BigBuckBunny_328/BigBuckBunny_512kb.mp4",Type="محاضرات",Description="Midterm",CourseID=1 ,IsFree=true  },
                new Video   { ID = 4, TitleAr="المحاضرة الرابعة",URL="https://www.youtube.com/watch?v=xlVhw3mrhf4",IsYoutube=true,Type="محاضرات",Description="Midterm",CourseID=1 ,IsFree=true   },
                new Video   { ID = 5, TitleAr="المحاضرة الخامسة",Type="محاضرات",Description="Final",CourseID=1 ,IsFree=true   },
                new Video  { ID = 6, TitleAr="المحاضرة السادسة",Type="محاضرات",Description="Final",CourseID=1 ,IsFree=true   },
                new Video   { ID = 7, TitleAr="المحاضرة السابعة",Type="محاضرات",Description="Final",CourseID=1 ,IsFree=true   },
                new Video   { ID = 1, TitleAr="حل الاختبار الأولى",Type="اختبارات",Description="Wagib",CourseID=1 ,IsFree=true   },
               new Video   { ID = 2, TitleAr="حل الاختبار الثانية",Type="اختبارات",Description="Wagib",CourseID=1 ,IsFree=true   },
               new Video   { ID = 3, TitleAr="حل الاختبار الثالثة",Type="اختبارات",Description="Wagib",CourseID=1 ,IsFree=true   },



            };



            // Equals is called on each Description, which every entry sets, so a null typ makes
            // each comparison false and the method returns an empty list instead of throwing.
            return lst.FindAll(video => video.Description.Equals(typ));
        }

    }
}
