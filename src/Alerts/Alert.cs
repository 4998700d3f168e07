/*
 * Holds the app's user-facing message text as string constants. The texts are a mix of Arabic and
 * English and are grouped under comment headings by the screen or feature whose failure or empty
 * state they report. Nothing here formats or chooses a message. Callers read the constants by type
 * name and show them, for example as the body of an error box whose title is ErrorBoxTitle.
 */
namespace Quanelio.Alerts
{
  /// <summary>
  /// Every member is const, so each value is copied into every calling assembly at compile time.
  /// Changing a text means rebuilding every project that uses it, not just this one. The class
  /// holds no instance state and never needs to be instantiated.
  /// </summary>
  public class Alert
    {
        public const string ErrorBoxTitle = "Error";
        /// <summary>
        /// Arabic and English texts sit side by side in this class with no lookup by culture, so
        /// any language change has to be made constant by constant.
        /// </summary>
        public const string NoInternet = "برجاء الاتصال بالانترنت ..";
        public const string NotActiveUserError ="الحساب غير مفعل .";
        public const string NoCoursesAvailaible = "لا توجد مواد مخصصة لك";
        public const string CourseContentNotAllowed = "انت غير مشترك فى هذه المادة";
        public const string NotAllowedDevice = "تم تفعيل حسابك على جهاز اخر ";
        public const string NoVedios = "لا يوجد محاضرات متاحة لهذه المادة ";
        public const string EmulatorNotAllowed = "Not Valid on Emulator";

        //News
        public const string NewsPageError = "غير قادر على استرجاع البيانات ..برجاء المحاولة لاحقاً";


        //Events
        public const string EventsPageError = "Cannot retrieve events at this time , please try again later..";


        //Notifications
        public const string NotificationsPageError = "Cannot retrieve notifications at this time , please try again later..";
       
        /// <summary>
        /// This sits under the notifications heading but reports a services failure. The headings
        /// are plain comments and have no effect on how a constant is reached.
        /// </summary>
        public const string ServicesPageError = "Cannot retrieve services at this time , please try again later..";

        //Documents
        public const string DocumentsPageError = "Cannot retrieve documents at this time , please try again later..";

        //Online Sessions
        public const string onlineLectPageError = "Cannot retrieve online lecture data at this time , please try again later..";

        //Contact
        public const string ContactsPageError = "Cannot retrieve contacts at this time , please try again later..";
        /// <summary>
        /// These three texts describe a device that lacks a phone, SMS or email capability, not a
        /// server or network failure.
        /// </summary>
        public const string PhoneCallNotSupportedError = "Your device cannot call number..";
        public const string SendSMSNotSupportedErorr = "Your device cannot send sms..";
        public const string SendEmailNotSupportedErorr = "Please configure your email..";

        //StudentProfile
        public const string StudentProfileError = "App Cannot retrieve student profile, please try again later..";


        //StudentBus
        public const string StudentBusDataError = "App Cannot retrieve bus data , please try again later..";

        //StudentSchedule
        public const string StudentScheduleError = "App Cannot retrieve schedule data , please try again later..";

        //StudentMarks
        public const string StudentMarksError = "App Cannot retrieve student marks, please try again later..";



        //StudentAbsence
        public const string StudentAbsError = "App Cannot retrieve  absence , please try again later..";
       


        //StudentDocuments
        public const string StudentDocsError = "App Cannot retrieve documents list  , please try again later..";
        


        //Error
        public const string ChkUserPassError = "برجاء ادخال اسم المستخدم وكلمة المرور";
        public const string UserPassNotValidError = "اسم المستخدم/ كلمة المرور غير صحيحة";
        public const string LoginPageError = "حدث خطأ ..يرجي المحاولة لاحقاً";
        public const string PracticePageError = "غير قادر على عرض التدريبات ..برجاء المحاولة لاحقاً";


        //Password
        public const string ChkEmailError = "Please enter your registered email ..";
        public const string EmailNotValidError = "Email not valid!..";
        public const string EmailPageError = "Cannot send request , please try again later..";
        public const string CurrentPassNotValidError = "Please enter your current password correctly.";
        public const string NewPassNotValidError = "أدخل كلمة المرور";
        public const string NewPassConfirmation = "أدخل تأكيد كلمة المرور";
        public const string NewPassNotMatched = "كلمات المرور غير متطابقة";
        public const string SamePassword = "The new and old password should not be the same..";
        /// <summary>
        /// The six-character minimum exists here only as wording. Nothing in this class checks a
        /// length, so the text has to be kept in step with whatever rule is applied to the new
        /// password.
        /// </summary>
        public const string NewPassSmall = "Password should not be leass than 6 charachters..";
        public const string ChangePassSuccess = "تم تغيير كلمة المرور بنجاح";
        public const string ChangePassError = "لم يتم تغيير كلمة المرور ..برجاءالمحاولة لاحقاً";

        //No Data Messages
        public const string NoDataLectures = "لا توجد محاضرات في الوقت الحالي";
        public const string NoDataNotification = "لا توجد لديك اشعارات";
        public const string NoService = "لا يوجد خدمات في الوقت الحالي";
        public const string NoDataDocuments = "لا توجد ملفات للمادة";
        public const string NoDataPractice = "لا توجد تدريبات في الوقت الحالي";

        /// <summary>
        /// From here down the constants have no group heading, and AppName holds the app's name
        /// rather than a message.
        /// </summary>
        public const string QuestionFinished = "انتهت الاسئلة";
        public const string Blacklismessage = "هذا الاصدار يحتوي علي بعض المميزات التي لا تتوافق مع جهازك .. فضلا تواصل مع الدعم الفني";
        public const string ScreenSmart = "غير مسموح بتشغيل التطبيق علي اكثر من شاشه عرض";
        public const string AppName = "Expert Academy";

    }
}
