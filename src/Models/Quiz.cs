/*
 * Entity for one quiz question. Rows sharing a QuizName make up one quiz, and getquiz picks a
 * single row by that name and QNo.
 */
namespace MvcApplication3.Models
{
    using System;
    
    public partial class Quiz
    {
        public int Id { get; set; }
        public int Tid { get; set; }
        public string QuizName { get; set; }
        public Nullable<int> TQ { get; set; }
        public string Question { get; set; }
        public int QNo { get; set; }
        public string Option1 { get; set; }
        public string Option2 { get; set; }
        public string Option3 { get; set; }
        public string Option4 { get; set; }
        public string CorrectAnswer { get; set; }
        public virtual User User { get; set; }
    }
}
