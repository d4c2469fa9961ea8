/*
 * Contract for finding a user by name and password, and for saving a user.
 */
using System;
using System.Web;

namespace MvcApplication3.Models
{
    public interface IHomeRepositry
    {
        User findUser(String name, String password);
        void saveUser(User u);
    }
}
