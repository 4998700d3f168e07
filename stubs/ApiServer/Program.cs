// Stand-in for the academy's web API (api.example and acadapi.example cannot be reached here): every
// route that the app's Bll files call, answered from data.json with the API's rules. State changes
// (device bindings, passwords, logs, deleted answers) live in memory for the run. The app reaches it
// through the proxy setting: requests come in proxy form (GET http://api.example/api/... HTTP/1.1),
// and HTTPS ones through a tunnel (Tls.cs), so one server answers both hosts. Credentials and practice
// answers are taken over HTTPS only, as the API does.
using System.Text.Json;

ApiServer.Create(args).Run();

public static class ApiServer
{
    static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web);

    /// <summary>The server over the data file given (data.json beside it by default).</summary>
    public static WebApplication Create(string[] args, string dataFile = null)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.WebHost.ConfigureKestrel(kestrel => kestrel.ConfigureEndpointDefaults(listen => listen.Use(Tls.Tunnel)));
        var app = builder.Build();
        var data = JsonSerializer.Deserialize<AcademyData>(
            File.ReadAllText(dataFile ?? Path.Combine(AppContext.BaseDirectory, "data.json")), JsonOptions);
        var gate = new object();

        // A list with nothing in it is answered as null, as the app's no-data checks expect.
        IResult List<T>(IEnumerable<T> items)
        {
            var list = items.ToList();
            return Results.Json(list.Count == 0 ? null : list);
        }
        bool Flag(string value) => value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        StudentRecord Student(int id) => data.Students.FirstOrDefault(s => s.Id == id);
        StudentData Public(StudentRecord s) => new StudentData(s.Id, s.Name, s.Email, s.UserName, s.Name + ";" + s.Token, s.Active);
        ValueTask<object> HttpsOnly(EndpointFilterInvocationContext context, EndpointFilterDelegate next) =>
            context.HttpContext.Request.IsHttps ? next(context) : ValueTask.FromResult<object>(Results.StatusCode(StatusCodes.Status403Forbidden));

        // ---- Login and devices ----
        app.MapPost("/api/Login/ChkAccount", (StudentData login) =>
        {
            lock (gate)
            {
                var s = data.Students.FirstOrDefault(x => x.UserName == login.UserName && x.Password == login.Password);
                return Results.Json(s == null ? null : Public(s));
            }
        }).AddEndpointFilter(HttpsOnly);
        app.MapPost("/api/Login/ValidateDevice2", (int id, DeviceData device) =>
        {
            lock (gate)
            {
                var s = Student(id);
                if (s == null)
                    return Results.Json(device with { Valid = false, ValidationError = "unknown student" });
                s.Device ??= device.DeviceMEMI;
                return s.Device == device.DeviceMEMI
                    ? Results.Json(device with { Valid = true, ValidationError = null })
                    : Results.Json(device with { Valid = false, ValidationError = "the account is bound to another device" });
            }
        });
        app.MapPost("/api/Login/CheckEmulator", (int id, DeviceData device) =>
            Results.Json(device.Typ == "Physical"
                ? device with { Valid = true, ValidationError = null }
                : device with { Valid = false, ValidationError = "emulator" }));
        app.MapPost("/api/Login/IsBlackListDevice", (string id, DeviceData device) =>
            Results.Json(device with { IsBlackList = data.Blacklist.Contains(device.DeviceMEMI) }));
        app.MapPost("/api/Login/AddLog", (int id, string tmp, DeviceData device) =>
        {
            lock (gate)
                data.Logs.Add(new LogEntry(id, tmp, device.DeviceMEMI, DateTime.UtcNow));
            return Results.Json(device);
        });
        app.MapPut("/api/Login/Put", async (int id, HttpRequest request) =>
        {
            var password = await JsonSerializer.DeserializeAsync<string>(request.Body);
            lock (gate)
            {
                var s = Student(id);
                if (s == null || string.IsNullOrEmpty(password))
                    return Results.BadRequest();
                s.Password = password;
                return Results.Json("changed");
            }
        }).AddEndpointFilter(HttpsOnly);

        // ---- Courses and videos ----
        app.MapGet("/api/Category/GetCategories", () => List(data.Categories.Select(c =>
            c with { Noofcourses = data.Courses.Count(x => x.CategoryID == c.Id) + " مواد" })));
        app.MapGet("/api/Course/GetCourse", (int catid) => List(data.Courses.Where(c => c.CategoryID == catid)));
        app.MapGet("/api/Course/GetStudentCourses", (int studentid) =>
            List(data.Courses.Where(c => Student(studentid)?.Courses.Contains(c.Id) == true)));
        app.MapGet("/api/Course/ChkIsStudentHasCourse", (int studentid, int courseid) =>
            Results.Json(Student(studentid)?.Courses.Contains(courseid) == true));
        app.MapGet("/api/Course/GetCourseVideos", (int courseid, string desc, HttpRequest request) =>
        {
            var token = request.Headers.Authorization.ToString();
            if (token != data.VisitorToken && !data.Students.Any(s => s.Active && s.Token == token))
                return Results.Unauthorized();
            return List(data.Videos.Where(v => v.CourseID == courseid && (string.IsNullOrEmpty(desc) || v.Description == desc)));
        });
        app.MapGet("/api/Constants/get", (string cid) =>
            data.Constants.TryGetValue(cid, out var value) ? Results.Json(value) : Results.NotFound());

        // ---- Files, lectures, practices ----
        app.MapGet("/api/Documents/get", (int courseid, string isfree) =>
            List(data.Documents.Where(d => d.CourseID == courseid && (!Flag(isfree) || d.IsFree))));
        app.MapGet("/api/Lectures/Get", (string isfree) => List(data.Lectures.Where(l => !Flag(isfree) || l.IsFree)));
        app.MapGet("/api/Practice/get", (int cid, string freeonly) =>
            List(data.Practices.Where(p => (cid == 0 || p.CourseID == cid) && (!Flag(freeonly) || p.IsFree))));
        app.MapGet("/api/Practice/DeleteStudentAnswer", (int pid, int studentid) =>
        {
            lock (gate)
                data.DeletedAnswers.Add(new DeletedAnswer(pid, studentid, DateTime.UtcNow));
            return Results.Json("deleted");
        }).AddEndpointFilter(HttpsOnly);

        // ---- Information ----
        app.MapGet("/api/Notifications/Get", () => List(data.Notifications));
        app.MapGet("/api/Notifications/GetServices", () => List(data.Services));
        app.MapGet("/api/GetLatestNewsJson", () => List(data.News));
        app.MapGet("/api/GetShareMessage", () => Results.Json(data.ShareMessage));
        app.MapGet("/api/Academy/GetAbout", () => Results.Json(data.About));
        app.MapGet("/api/Academy/GetAboutApp", () => Results.Json(data.AboutApp));

        // What the run has kept, for a look from outside.
        app.MapGet("/state", () => Results.Json(new { data.Logs, data.DeletedAnswers, Devices = data.Students.Select(s => new { s.UserName, s.Device }) }));
        return app;
    }
}

public class AcademyData
{
    public List<StudentRecord> Students { get; set; } = new();
    public string VisitorToken { get; set; }
    public List<string> Blacklist { get; set; } = new();
    public List<Category> Categories { get; set; } = new();
    public List<Course> Courses { get; set; } = new();
    public List<Video> Videos { get; set; } = new();
    public List<Document> Documents { get; set; } = new();
    public List<Lecture> Lectures { get; set; } = new();
    public List<Practice> Practices { get; set; } = new();
    public List<Notice> Notifications { get; set; } = new();
    public List<Notice> Services { get; set; } = new();
    public List<NewsItem> News { get; set; } = new();
    public NewsItem About { get; set; }
    public NewsItem AboutApp { get; set; }
    public Dictionary<string, string> Constants { get; set; } = new();
    public ShareMessage ShareMessage { get; set; }
    public List<LogEntry> Logs { get; } = new();
    public List<DeletedAnswer> DeletedAnswers { get; } = new();
}

public class StudentRecord
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Email { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
    public bool Active { get; set; }
    public string Token { get; set; }
    public string Device { get; set; }
    public List<int> Courses { get; set; } = new();
}

public record StudentData(int Id, string Name, string Email, string UserName, string Mask, bool Active, string Password = null);
public record DeviceData(string DeviceMEMI, string Model, string Brand, string Os, string Typ, string RuntimePlatform,
    string Hardware, string NetworkOperator, string NetworkOperatorName, bool Valid, string ValidationError, bool IsBlackList);
public record Category(int Id, string TitleAr, string ImageURL, string Noofcourses);
public record Course(int Id, int CategoryID, string Code, string TitleAr, string TitleEn, string Description, string ImageURL,
    string InstructorName, string InstructorMobile, string InstructorEmail, int NoofVedios, string Level,
    bool ShowWhatsapp, string WhatsappAddress);
public record Video(int Id, int No, int CourseID, string TitleAr, string URL, string Type, string Description, bool IsFree, bool IsYoutube);
public record Document(int CourseID, string Title, string UploadDateStr, string LinkURL, bool IsFree);
public record Lecture(string Title, string Details, string Datestring, string LDatestring, string LTimestring, string URL, bool IsFree);
public record Practice(int Id, int CourseID, string Title, string Subject, string ShortDescription, int NoofQuestions, bool IsFree);
public record Notice(string Title, string Details, string Datestring, string URL);
public record NewsItem(int Id, string TitleAr, string Code, string Description, string ImageURL);
public record ShareMessage(string Text);
public record LogEntry(int StudentId, string Action, string Device, DateTime At);
public record DeletedAnswer(int PracticeId, int StudentId, DateTime At);
