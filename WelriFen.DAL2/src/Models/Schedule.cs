/*
 * Places one Taught entry at a weekday number and a Classtime id, with navigation properties to
 * both. isValidate checks the teacher name and the placement's ranges.
 */
namespace WelriFen.DAL2.Models;


public class Schedule
{
    public int Id { get; set; }

    public int WeekDay { get; set; }

    public int TaughtId { get; set; }

    public int ClasstimeId { get; set; }

    public virtual Classtime Classtime { get; set; }

    public virtual Taught Taught { get; set; }

    public Schedule()
    { }

    /// <summary>
    /// lessonTime is stored as ClasstimeId, and isValidate later accepts it only in the range 1–16.
    /// </summary>
    public Schedule(int taughtId, int weekDay, int lessonTime)
    {
        TaughtId = taughtId;
        WeekDay = weekDay;
        ClasstimeId = lessonTime;
    }


    /// <summary>
    /// チェック
    /// </summary>
    public bool isValidate()
    {
        // The teacher name is read through the Taught navigation, so Taught must be loaded before
        // this call.
        if (string.IsNullOrEmpty(Taught.TeacherName))
        {
            return false;
        }
        else if (WeekDay < 0 || WeekDay > 4)
        {
            return false;
        }
        else if (ClasstimeId <= 0 || ClasstimeId > 16)
        {
            return false;
        }
        else if (TaughtId == 0)
        {
            return false;
        }

        return true;
    }

    public int CnvStringtoInt(string strValue)
    {
        int v;
        if (int.TryParse(strValue, out v))
        {
            return v;
        }
        return 0;
    }
}
