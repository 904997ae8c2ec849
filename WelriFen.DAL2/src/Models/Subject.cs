/*
 * Describes a subject with its weekly hours and a placement form, and checks that the form's parts
 * add up to WeeklyHours. isValidate calls GetPlacementFormValue, which checks the pattern and then
 * adds the parts.
 */
using System;
using System.Text.RegularExpressions;

namespace WelriFen.DAL2.Models;

public class Subject
{
    public int Id { get; set; }

    public string? Name { get; set; }

    // ShortName は varchar(5)
    public string? ShortName { get; set; }

    public int WeeklyHours { get; set; }

    // PlacementForm は varchar(20)
    public string? PlacementForm { get; set; }

    public virtual ICollection<Taught> Taughts { get; set; } = new List<Taught>();

    public Subject()
    { }

    public Subject(string lessonName, string shortName, int weeklyHours, string placementForm)
    {
        Name = lessonName;
        ShortName = shortName;
        WeeklyHours = weeklyHours;
        PlacementForm = placementForm;
    }

    //　入力情報チェック
    public bool isValidate()
    {
        if (string.IsNullOrEmpty(Name)
            || WeeklyHours <= 0
            || string.IsNullOrEmpty(PlacementForm)
        )
        {
            return false;
        }
        // A placement form of "2+1+1" sums to 4, so WeeklyHours must be 4. A malformed form yields
        // 0, which can never match because WeeklyHours is already known to be positive.
        if (WeeklyHours != GetPlacementFormValue(PlacementForm)) { return false; }
        return true;

    }

    //　配置型の値を取得
    public int GetPlacementFormValue(string placementForm)
    {
        if (string.IsNullOrEmpty(placementForm)) { return 0; }

        if (!IsValidPlacementForm(placementForm)) { return 0; }

        // The regex check above guarantees that every piece is a positive integer, so
        // CnvStringtoInt falls back to 0 only when a piece is too large for int.
        var s1 = placementForm.Split('+');
        int v = 0;

        foreach (var s in s1)
        {
            v += CnvStringtoInt(s);
        }

        return v;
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

    // 配置形式の入力値チェック
    public bool IsValidPlacementForm(string placementForm)
    {
        string pattern = @"^([1-9]\d*)(\+([1-9]\d*))*$";
        return Regex.IsMatch(placementForm, pattern);
    }


}
