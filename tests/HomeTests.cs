/*
 * Checks sign-up, the user-name check and login through the Home controller, reading back the
 * Users table to see what was stored.
 */
using Xunit;
using static Site;

public class HomeTests
{
    [Fact]
    public async Task SigningUpStoresStudentsAndTeachers()
    {
        foreach (string member in new[] { "Student", "Teacher" })
        {
            string name = Name();
            // The member field becomes the stored Status, and sign-up ends on Login.
            Assert.Equal("/Home/Login", await Post("/Home/DSignUP", "Name", name, "Email", "a@b", "Password", "pw", "member", member));
            Assert.Equal(1, Count("Users WHERE Name = @p0 AND Password = 'pw' AND Status = @p1", name, member));
        }
    }

    [Fact]
    public async Task AnUnknownMemberTypeLandsOnRegister()
    {
        string name = Name();
        // An unknown member such as Guest stores nothing and returns to Register, whose form posts
        // back to DSignUP.
        Assert.Equal("/Home/Register", await Post("/Home/DSignUP", "Name", name, "Password", "pw", "member", "Guest"));
        Assert.Equal(0, Count("Users WHERE Name = @p0", name));
        Assert.Contains("action=\"/Home/DSignUP\"", await Get("/Home/Register"));
    }

    [Fact]
    public async Task CheckUserNameTellsTakenFromFree()
    {
        string name = Name();
        User("Student", name);
        // The check answers false when the name is taken and true when it is free.
        Assert.Equal("false", await Get("/Home/CheckUserName?UserName=" + name));
        Assert.Equal("true", await Get("/Home/CheckUserName?UserName=" + Name()));
    }

    [Fact]
    public async Task LoggingInSendsEachUserToTheirOwnPageThatOpensOnlyAfterIt()
    {
        foreach (var (status, page) in new[] { ("Student", "/Student/Main/"), ("Teacher", "/Teacher/Main/"), ("Admin", "/Admin/AdminMain") })
        {
            string name = Name();
            int id = User(status, name);
            string to = status == "Admin" ? page : page + id;
            // A new client per status keeps one user's login from opening the next user's page.
            // The page must redirect to Login before login and after a wrong password.
            var c = Client();
            Assert.Equal("/Home/Login", await Get(c, to));
            Assert.Equal("/Home/Login", await Post(c, "/Home/Intermidiate", "Name", name, "Password", "wrong"));
            Assert.Equal(to, await Post(c, "/Home/Intermidiate", "Name", name, "Password", "pw"));
            Assert.NotEqual("/Home/Login", await Get(c, to));
        }
    }
}
