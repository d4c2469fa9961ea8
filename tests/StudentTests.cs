/*
 * Exercises each student action against the database. The test seeds users, classes and
 * announcements with Site helpers, requests the student page or posts the form, then queries
 * tables for the effect. Student ids go in the path's {id} segment, and other values travel as
 * query or form fields.
 */
using Xunit;
using static Site;

public class StudentTests
{
    [Fact]
    public async Task HomeShowsTheirClassesAndAssignments()
    {
        var (t, s, c, a) = Assignment();
        string page = await Get("/Student/Main/" + s);
        // The class name and topic are read back from the database, so the check does not depend
        // on how the seed helper names them.
        Assert.Contains((string)Sql("SELECT ClassName FROM Classes WHERE Id = @p0", c), page);
        Assert.Contains((string)Sql("SELECT Topic FROM Announcements WHERE Id = @p0", a), page);
    }

    [Fact]
    public async Task JoiningAndLeavingChangeTheirClasses()
    {
        int t = User("Teacher"), s = User("Student");
        string name = Name();
        int c = Class(t, name);
        Assert.Equal("/Student/Main/" + s, await Post("/Student/Join/" + s, "ClassName", name));
        Assert.Equal(1, Count("StudentClasses WHERE SId = @p0 AND CId = @p1", s, c));
        // Leaving by name must remove every StudentClasses row for the student, since this count
        // ignores the class.
        Assert.Equal("/Student/Main/" + s, await Post("/Student/Leave/" + s, "ClassName", name));
        Assert.Equal(0, Count("StudentClasses WHERE SId = @p0", s));
    }

    [Fact]
    public async Task AClassShowsItsQuizzesOnly()
    {
        var (t, s, c, a) = Assignment();
        string name = (string)Sql("SELECT ClassName FROM Classes WHERE Id = @p0", c), quiz = Name();
        Announce(c, t, "Quiz", quiz);
        string page = await Get("/Student/Class/" + s + "?name=" + name);
        // The quiz link is HTML-encoded in the page, hence &amp; between name and cid. The
        // assignment's topic must not appear on the class page.
        Assert.Contains("/Student/Quiz/" + s + "?name=" + quiz + "&amp;cid=" + c, page);
        Assert.DoesNotContain((string)Sql("SELECT Topic FROM Announcements WHERE Id = @p0", a), page);
    }

    [Fact]
    public async Task AnsweringAQuizShowsAndStoresTheMark()
    {
        int t = User("Teacher"), s = User("Student"), c = Class(t, Name());
        string quiz = Name();
        // Three questions all have the correct answer b. Posting b, a and b below must show 2 of 3
        // and store one Marks row with marks 2.
        for (int i = 1; i <= 3; i++)
            Insert("INSERT INTO Quizs (Tid, QuizName, Question, QNo, Option1, Option2, Option3, Option4, CorrectAnswer) VALUES (@p0, @p1, 'Which?', @p2, 'a', 'b', 'c', 'd', 'b')", t, quiz, i);
        // The quiz page must offer d as a choice for question 3 under field name q3, the name
        // Answer reads.
        Assert.Contains("name=\"q3\" value=\"d\"", await Get("/Student/Quiz/" + s + "?name=" + quiz + "&cid=" + c));
        Assert.Contains("2 of 3", await Post("/Student/Answer/" + s, "name", quiz, "cid", c.ToString(), "q1", "b", "q2", "a", "q3", "b"));
        Assert.Equal(1, Count("Marks WHERE SId = @p0 AND CId = @p1 AND QName = @p2 AND marks = 2", s, c, quiz));
    }

    [Fact]
    public async Task SubmittingAnAssignmentStoresSubmit()
    {
        var (t, s, c, a) = Assignment();
        Assert.Equal("/Student/Main/" + s, await Post("/Student/Submit/" + s, "aid", a.ToString()));
        Assert.Equal("Submit", Sql("SELECT StatusOfAssignment FROM StudentAnnouncements WHERE SId = @p0 AND AId = @p1", s, a));
    }

    [Fact]
    public async Task AddingAndDeletingAComment()
    {
        var (t, s, c, a) = Assignment();
        string text = Name();
        await Post("/Student/Comment/" + s, "Coment", text, "AId", a.ToString(), "CId", c.ToString());
        Assert.Contains(text, await Get("/Student/Main/" + s));
        // The comment's id is read from the table by text, assignment and class, because the post
        // redirects instead of returning it.
        int id = Convert.ToInt32(Sql("SELECT Id FROM Comments WHERE Coment = @p0 AND AId = @p1 AND CId = @p2", text, a, c));
        await Post("/Student/DeleteComment/" + s, "comment", id.ToString());
        Assert.Equal(0, Count("Comments WHERE Id = @p0", id));
    }

    [Fact]
    public async Task ChangingTheProfileChangesTheUserForStudentsAndTeachers()
    {
        foreach (string status in new[] { "Student", "Teacher" })
        {
            int id = User(status);
            string name = Name();
            // Profile works the same for both roles: it redirects to the role's own Main and
            // leaves Status unchanged.
            Assert.Equal("/" + status + "/Main/" + id, await Post("/" + status + "/Profile/" + id, "Name", name, "Email", "p@x", "Password", "pw9"));
            Assert.Equal(1, Count("Users WHERE Id = @p0 AND Name = @p1 AND Email = 'p@x' AND Password = 'pw9' AND Status = @p2", id, name, status));
        }
    }
}
