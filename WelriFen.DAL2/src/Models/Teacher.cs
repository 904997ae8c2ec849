/*
 * Holds a teacher's name, branches and a comma-separated UnableDates list. The Mo–Fr properties
 * read that list to report whether each day is available.
 */
namespace WelriFen.DAL2.Models;

public class Teacher
{
    public int Id { get; set; }

    public string? Name { get; set; }

    public string? TeacherBranch { get; set; }

    public string? EducationBranch { get; set; }

    public string? UnableDates { get; set; }

    public virtual ICollection<Taught> TaughtTeacher2s { get; set; } = new List<Taught>();

    public virtual ICollection<Taught> TaughtTeachers { get; set; } = new List<Taught>();

    public bool isValidate()
    {
        if (string.IsNullOrEmpty(Name)) { return false; }
        if (string.IsNullOrEmpty(TeacherBranch)) { return false; }
        return true;
    }

    /// <summary>
    /// Mo–Fr each split UnableDates on commas and look for an exact token from "1" to "5". With
    /// "1,3", Mo and We are false and the rest are true.
    /// </summary>
    public bool Mo
    {
        get
        {
            var unableDates = UnableDates;
            if (unableDates == null) return true;
            // Tokens must match exactly, so "2, 1" leaves Mo true because " 1" keeps its space. An
            // empty string gives one empty token, so every day stays true.
            return !unableDates.Split(',').Contains("1");
        }
    }
    public bool Tu
    {
        get
        {
            var unableDates = UnableDates;
            if (unableDates == null) return true;
            return !unableDates.Split(',').Contains("2");
        }
    }
    public bool We
    {
        get
        {
            var unableDates = UnableDates;
            if (unableDates == null) return true;
            return !unableDates.Split(',').Contains("3");
        }
    }
    public bool Th
    {
        get
        {
            var unableDates = UnableDates;
            if (unableDates == null) return true;
            return !unableDates.Split(',').Contains("4");
        }
    }
    public bool Fr
    {
        get
        {
            var unableDates = UnableDates;
            if (unableDates == null) return true;
            return !unableDates.Split(',').Contains("5");
        }
    }

}
