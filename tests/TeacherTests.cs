/*
 * Covers the teacher actions end to end: viewing and editing classes, posting assignments,
 * deleting comments and posts, and managing students. Each test creates its own teacher and data,
 * drives the controller over HTTP, then counts rows. Several counts are often summed so one assert
 * proves a whole set of rows is gone.
 */
using Xunit;
using static Site;

public class TeacherTests
{
    [Fact]
    public async Task HomeListsTheirOwnClasses()
    {
        int t = User("Teacher");
        string mine = Name(), other = Name();
        Class(t, mine);
        // The second class belongs to another teacher, so its name must stay off this teacher's
        // page.
        Class(User("Teacher"), other);
        string page = await Get("/Teacher/Main/" + t);
        Assert.Contains(mine, page);
        Assert.DoesNotContain(other, page);
    }

    [Fact]
    public async Task CreatingAClassStoresItWithTheTeacher()
    {
        int t = User("Teacher");
        string name = Name();
        // The class must be stored under the teacher from the path, with every posted field kept.
        Assert.Equal("/Teacher/Main/" + t, await Post("/Teacher/AddClass/" + t, "UniveristyName", "Uni", "ClassName", name, "ClassNumber", "7", "EstClassEnrolment", "20"));
        Assert.Equal(1, Count("Classes WHERE Tid = @p0 AND ClassName = @p1 AND ClassNumber = '7' AND EstClassEnrolment = 20", t, name));
    }

    [Fact]
    public async Task EditingAClassChangesIt()
    {
        int t = User("Teacher"), c = Class(t, Name());
        // EditClass reads only cid. The edit page must carry the class's Tid, because SaveClass
        // takes the teacher from that field.
        Assert.Contains("name=\"Tid\" value=\"" + t + "\"", await Get("/Teacher/EditClass/" + t + "?cid=" + c));
        string name = Name();
        // SaveClass renders the Main list rather than redirecting, so the new name appears in the
        // response itself.
        Assert.Contains(name, await Post("/Teacher/SaveClass", "Id", c.ToString(), "Tid", t.ToString(), "UniveristyName", "U2", "ClassName", name, "ClassNumber", "8", "EstClassEnrolment", "30"));
        Assert.Equal(1, Count("Classes WHERE Id = @p0 AND Tid = @p1 AND ClassName = @p2 AND UniveristyName = 'U2' AND EstClassEnrolment = 30", c, t, name));
    }

    [Fact]
    public async Task DeletingAClassRemovesAllInIt()
    {
        var (t, s, c, a) = FilledClass();
        await Post("/Teacher/DeleteClass/" + t, "cid", c.ToString());
        Assert.Equal(0, Count("Classes WHERE Id = @p0", c) + InClass(c, a));
        // Deleting a class removes its contents but keeps both the teacher and the student.
        Assert.Equal(2, Count("Users WHERE Id IN (@p0, @p1)", t, s));
    }

    [Fact]
    public async Task PostingAnAssignmentGivesItToEachStudentOfTheClassEvenWhenAnotherClassHasTheSame()
    {
        string cls = Name(), other = Name(), topic = Name();
        int t = User("Teacher"), s1 = User("Student"), s2 = User("Student"), c = Class(t, cls);
        Class(t, other);
        Join(s1, c);
        Join(s2, c);
        // The same topic is posted to the other class first. The count, filtered to class c, must
        // still find exactly one link for each of the two joined students.
        foreach (string name in new[] { other, cls })
            await Post("/Teacher/Post/" + t, "ClassName", name, "Topic", topic, "Announce", "Read it");
        Assert.Equal(2, Count("StudentAnnouncements sa JOIN Announcements a ON a.Id = sa.AId WHERE a.Topic = @p0 AND a.CId = @p1 AND a.TId = @p2 AND a.Type = 'Assignment' AND sa.SId IN (@p3, @p4)", topic, c, t, s1, s2));
        Assert.Contains(topic, await Get("/Student/Main/" + s2));
    }

    [Fact]
    public async Task DeletingACommentAndAnAnnouncement()
    {
        var (t, s, c, a) = Assignment();
        string text = Name();
        // The comment is inserted directly so only the teacher's delete is under test, and it must
        // show on the class page first.
        int comment = Insert("INSERT INTO Comments (Coment, AId, CId) VALUES (@p0, @p1, @p2)", text, a, c);
        Assert.Contains(text, await Get("/Teacher/Class/" + t + "?cid=" + c));
        await Post("/Teacher/DeleteComment/" + t, "comment", comment.ToString(), "cid", c.ToString());
        Assert.Equal(0, Count("Comments WHERE Id = @p0", comment));
        await Post("/Teacher/DeletePost/" + t, "aid", a.ToString(), "cid", c.ToString());
        // Deleting the post must also remove its StudentAnnouncements links.
        Assert.Equal(0, Count("Announcements WHERE Id = @p0", a) + Count("StudentAnnouncements WHERE AId = @p0", a));
    }

    [Fact]
    public async Task AddingAStudentIntoAClassStoresTheNewStudentAndTheLinkBesideOneOfTheSameName()
    {
        int t = User("Teacher");
        string cls = Name(), name = Name();
        int c = Class(t, cls);
        // A student with the same name already exists. The new one is told apart by email s@x, and
        // exactly that user must be linked to the class.
        User("Student", name);
        await Post("/Teacher/AddStudent/" + t, "Name", name, "Email", "s@x", "Password", "pw", "ClassName", cls);
        Assert.Equal(1, Count("Users u JOIN StudentClasses sc ON sc.SId = u.Id WHERE u.Name = @p0 AND u.Email = 's@x' AND u.Status = 'Student' AND sc.CId = @p1", name, c));
    }

    [Fact]
    public async Task EditingAndDeletingAStudent()
    {
        var (t, s, c, a) = Assignment();
        Assert.Contains("name=\"Id\" value=\"" + s + "\"", await Get("/Teacher/EditStudent/" + t + "?sid=" + s));
        string name = Name();
        // SaveStudent takes the teacher as field t, with Id naming the student, and the saved user
        // must stay a Student.
        Assert.Contains(name, await Post("/Teacher/SaveStudent", "Id", s.ToString(), "t", t.ToString(), "Name", name, "Email", "n@x", "Password", "pw3"));
        Assert.Equal(1, Count("Users WHERE Id = @p0 AND Name = @p1 AND Password = 'pw3' AND Status = 'Student'", s, name));
        await Post("/Teacher/DeleteStudent/" + t, "sid", s.ToString());
        // Deleting the student must also remove their class and assignment links.
        Assert.Equal(0, Count("Users WHERE Id = @p0", s) + Count("StudentClasses WHERE SId = @p0", s) + Count("StudentAnnouncements WHERE SId = @p0", s));
    }
}
