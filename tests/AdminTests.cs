/*
 * Drives the admin pages over HTTP and then checks the database: logging in and out, adding,
 * editing, deleting and searching users. Each test filters its counts by the names and ids it has
 * just created.
 */
using Xunit;
using static Site;

public class AdminTests
{
    [Fact]
    public async Task TheMenuOpensAfterLoginAndNothingAfterLogout()
    {
        string name = Name();
        User("Admin", name);
        var c = Client();
        // Posting the name and pw to Intermidiate on client c must redirect to AdminMain, after
        // which the same client can open the menu.
        Assert.Equal("/Admin/AdminMain", await Post(c, "/Home/Intermidiate", "Name", name, "Password", "pw"));
        string menu = await Get(c, "/Admin/AdminMain");
        foreach (string link in new[] { "AddStudent", "AddTeacher", "ViewAllStudents", "ViewAllTeachers", "SearchUser", "Logout" })
            Assert.Contains("/Admin/" + link, menu);
        // After logout the same client is sent to /Home/Login. The row count then proves the
        // delete attempt on the student changed nothing.
        Assert.Equal("/Home", await Get(c, "/Admin/Logout"));
        int s = User("Student");
        Assert.Equal("/Home/Login", await Get(c, "/Admin/DeleteFromTeachers/" + s));
        Assert.Equal(1, Count("Users WHERE Id = @p0", s));
    }

    [Fact]
    public async Task AddingStoresStudentsAndTeachers()
    {
        // The action names differ from the statuses: AddStdnt stores a Student and teacher stores
        // a Teacher.
        foreach (var (action, status) in new[] { ("AddStdnt", "Student"), ("teacher", "Teacher") })
        {
            string name = Name();
            Assert.Equal("/Admin/AdminMain", await Post("/Admin/" + action, "Name", name, "Email", "a@b", "Password", "pw"));
            Assert.Equal(1, Count("Users WHERE Name = @p0 AND Status = @p1", name, status));
        }
    }

    [Fact]
    public async Task EditingChangesTheUserAndKeepsTheirStatus()
    {
        foreach (var (action, status) in new[] { ("Edit", "Student"), ("Editt", "Teacher") })
        {
            int id = User(status);
            // Edit handles students and Editt handles teachers. Each edit page's form must post to
            // its own action, and the saved row keeps its original Status.
            Assert.Contains("action=\"/Admin/" + action + "\"", await Get("/Admin/Edit" + status + "/" + id));
            string name = Name();
            Assert.Contains(name, await Post("/Admin/" + action, "Id", id.ToString(), "Name", name, "Email", "new@x", "Password", "pw2"));
            Assert.Equal(1, Count("Users WHERE Id = @p0 AND Name = @p1 AND Email = 'new@x' AND Password = 'pw2' AND Status = @p2", id, name, status));
        }
    }

    [Fact]
    public async Task DeletingATeacherRemovesTheirClassesWithAllInThemAndTheirQuizzes()
    {
        var (t, s, c, a) = FilledClass();
        Insert("INSERT INTO Quizs (Tid, QuizName, QNo) VALUES (@p0, 'q', 1)", t);
        Assert.Equal("/Admin/ViewAllTeachers", await Get("/Admin/DeleteFromTeachers/" + t));
        Assert.Equal(0, Count("Users WHERE Id = @p0", t));
        // The three counts are summed so one assert fails if quizzes, classes or anything inside
        // the class remain; the class's student must survive.
        Assert.Equal(0, Count("Quizs WHERE Tid = @p0", t) + Count("Classes WHERE Tid = @p0", t) + InClass(c, a));
        Assert.Equal(1, Count("Users WHERE Id = @p0", s));
    }

    [Fact]
    public async Task DeletingAStudentInAClassRemovesThem()
    {
        var (t, s, c, a) = Assignment();
        // DeleteFromTeachers given a student's id hands off to DeletefromStudents. That action
        // removes the user and their class and assignment links but leaves the class.
        Assert.Equal("/Admin/DeletefromStudents/" + s, await Get("/Admin/DeleteFromTeachers/" + s));
        Assert.Equal("/Admin/ViewAllStudents", await Get("/Admin/DeletefromStudents/" + s));
        Assert.Equal(0, Count("Users WHERE Id = @p0", s) + Count("StudentClasses WHERE SId = @p0", s) + Count("StudentAnnouncements WHERE SId = @p0", s));
        Assert.Equal(1, Count("Classes WHERE Id = @p0", c));
    }

    [Fact]
    public async Task SearchFindsPartOfANameInAnyCaseAndAnEmptySearchListsEveryone()
    {
        string name = Name(), other = Name();
        User("Student", name);
        User("Teacher", other);
        // Substring(2, 6) needs a name of at least eight characters. The upper-cased piece must
        // still find the student and not the teacher.
        string found = await Get("/Admin/SearchUser?Name=" + name.Substring(2, 6).ToUpper());
        Assert.Contains(name, found);
        Assert.DoesNotContain(other, found);
        string all = await Get("/Admin/SearchUser?Name=");
        Assert.Contains(name, all);
        Assert.Contains(other, all);
    }
}
