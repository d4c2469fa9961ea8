/*
 * Contract for the student side: browsing and joining classes, reading quiz announcements and
 * questions, saving marks, commenting, and marking assignments as submitted. StudentRepository
 * implements it over the database context.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace MvcApplication3.Models
{
    public interface IStudentRepository
    {
        void Deletecomment(int c);
        /// <summary>
        /// s is the student id, which picks that student's status row for the announcement.
        /// </summary>
        void updateAnnouncement(Announcement a, int s);
        List<String> getuniveristyName();
        List<Class> getClass(int id);
        List<Class> enterinClass(int id);
        Class getClas(String s);
        List<Announcement> getannouncements(Class c);
        Quiz getquiz(String q, int i);
        void saveMark(Mark q);
        List<Quiz> getQuizes(String name);
        void joiningClass(String c, int s);
        void leavingClass(String c, int s);
        void UpdateUser(String Name, String Email, String Password,int s);
        void AddComment(Comment c,int s);
        List<StudentAnnouncement> getStudentAnnouncement(int s);
        Announcement getannouncementbySA(StudentAnnouncement sa);
    }
}
