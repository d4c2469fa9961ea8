using System.Collections.Concurrent;
using MySqlConnector;
using Xunit;

// Drives the site that site.sh serves, and seeds or reads its database where no page shows the result
static class Site
{
    public static HttpClient Client() => new(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri("http://127.0.0.1:8080") };

    static readonly HttpClient http = Client();
    static readonly ConcurrentDictionary<string, Task<HttpClient>> sessions = new();

    public static string Name() => "u" + Guid.NewGuid().ToString("N")[..12];

    // Pages under /Admin, /Teacher and /Student go through a session logged in as a new user of that kind; the rest through none
    static Task<HttpClient> For(string url)
    {
        string kind = url.Split('/')[1];
        return kind is "Admin" or "Teacher" or "Student" ? sessions.GetOrAdd(kind, LogIn) : Task.FromResult(http);
    }

    static async Task<HttpClient> LogIn(string kind)
    {
        var c = Client();
        string name = Name();
        User(kind, name);
        await Post(c, "/Home/Intermidiate", "Name", name, "Password", "pw");
        return c;
    }

    public static async Task<string> Post(string url, params string[] form) => await Post(await For(url), url, form);

    public static async Task<string> Get(string url) => await Get(await For(url), url);

    // Posts a form and answers where the site redirects to, or the page it shows
    public static async Task<string> Post(HttpClient c, string url, params string[] form)
    {
        var fields = new List<KeyValuePair<string, string>>();
        for (int i = 0; i < form.Length; i += 2) fields.Add(new(form[i], form[i + 1]));
        return await Answer(url, await c.PostAsync(url, new FormUrlEncodedContent(fields)));
    }

    public static async Task<string> Get(HttpClient c, string url) => await Answer(url, await c.GetAsync(url));

    static async Task<string> Answer(string url, HttpResponseMessage r)
    {
        Assert.True((int)r.StatusCode < 400, url + ": " + r.StatusCode);
        return r.Headers.Location?.OriginalString ?? await r.Content.ReadAsStringAsync();
    }

    public static object Sql(string sql, params object[] args)
    {
        using var c = new MySqlConnection("Server=127.0.0.1;Port=3307;Database=elearning;Uid=elearning;Pwd=elearning");
        c.Open();
        using var cmd = new MySqlCommand(sql, c);
        for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
        return cmd.ExecuteScalar();
    }

    public static int Count(string sql, params object[] args) => Convert.ToInt32(Sql("SELECT COUNT(*) FROM " + sql, args));

    public static int Insert(string sql, params object[] args) => Convert.ToInt32(Sql(sql + "; SELECT LAST_INSERT_ID()", args));

    public static int User(string status, string name = null) =>
        Insert("INSERT INTO Users (Name, Email, Password, Status) VALUES (@p0, 'e@x', 'pw', @p1)", name ?? Name(), status);

    public static int Class(int teacher, string name) =>
        Insert("INSERT INTO Classes (Tid, UniveristyName, ClassName, ClassNumber, EstClassEnrolment) VALUES (@p0, 'Uni', @p1, '1', 9)", teacher, name);

    public static int Join(int student, int cls) => Insert("INSERT INTO StudentClasses (SId, CId) VALUES (@p0, @p1)", student, cls);

    public static int Announce(int cls, int teacher, string type, string topic) =>
        Insert("INSERT INTO Announcements (CId, TId, Type, Topic, QuizName, Announce, Name) VALUES (@p0, @p1, @p2, @p3, @p3, 'text', 'teacher')", cls, teacher, type, topic);

    // A teacher's class with a student in it, and an assignment given to that student
    public static (int t, int s, int c, int a) Assignment()
    {
        int t = User("Teacher"), s = User("Student"), c = Class(t, Name());
        Join(s, c);
        int a = Announce(c, t, "Assignment", Name());
        Insert("INSERT INTO StudentAnnouncements (SId, AId) VALUES (@p0, @p1)", s, a);
        return (t, s, c, a);
    }

    // An assignment as above, with a comment on it and a mark in its class
    public static (int t, int s, int c, int a) FilledClass()
    {
        var x = Assignment();
        Insert("INSERT INTO Comments (Coment, AId, CId) VALUES ('hi', @p0, @p1)", x.a, x.c);
        Insert("INSERT INTO Marks (SId, CId, marks) VALUES (@p0, @p1, 1)", x.s, x.c);
        return x;
    }

    // The rows that stand in class c and its announcement a: announcements, comments, student links and marks
    public static int InClass(int c, int a) => Count("Announcements WHERE CId = @p0", c) + Count("Comments WHERE AId = @p0", a)
        + Count("StudentAnnouncements WHERE AId = @p0", a) + Count("StudentClasses WHERE CId = @p0", c) + Count("Marks WHERE CId = @p0", c);
}
