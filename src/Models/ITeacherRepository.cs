/*
 * Contract for the teacher side: managing classes, students, posts and comments, and posting
 * assignments. Several methods save and then return a fresh list, so the caller gets the updated
 * view in one call.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace MvcApplication3.Models
{
    public interface ITeacherRepository
    {
        User getTeacher(int id);
        Class getClass(int id);
        void deleteCommment(int id);
        void deletePost(int id);
        List<Class> getClassesAndSave(Class i, int t);
        List<User> getusersAndSave(User i, int t);
        List<Class> getClassesT(int id);
        List<Class> deleteClass(int id, int t);
        List<User> getStudents();
        void deleteStudent(int id);
        void addStudent(User u, String Name, String Password, String ClassName);
        void saveClass(Class c);
        void Assignment(Announcement c, int t);
        void UpdateUser(String Name, String Email, String Password, int s);

    }
}
