/*
 * Looks up and stores users through one ElearningDataBaseEntities4 context, created with the
 * repository and kept for its lifetime.
 */
using System;
using System.Linq;
using System.Web;

namespace MvcApplication3.Models
{
    public class HomeRepositry : IHomeRepositry
    {
        ElearningDataBaseEntities4 pr = new ElearningDataBaseEntities4();

        public User findUser(String name, String password)
        {
            // First throws InvalidOperationException when no user has both this name and this
            // password, so a failed match surfaces as an exception, not null.
            return pr.Users.First(x => x.Name.Equals(name) && x.Password.Equals(password));
        }
        public void saveUser(User u)
        {
            // SaveChanges follows Add at once, so the user is written before the method returns.
            pr.Users.Add(u);
            pr.SaveChanges();
        }
    }
}
