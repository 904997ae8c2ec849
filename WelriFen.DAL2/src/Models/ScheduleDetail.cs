/*
 * Flattens one taught lesson into display strings plus a five-slot LessonDay array. It also
 * shortens the class, lesson and teacher names for compact output.
 */
using System;

namespace WelriFen.DAL2.Models;

public class ScheduleDetail
{
    public int TaughtID;
    public string ClassName;
    public string LessonShort;
    public string SubjectName;
    public string TeacherName;
    public int[] LessonDay;

    public ScheduleDetail(int taught_id)
    {
        TaughtID = taught_id;
        ClassName = "";
        LessonShort = "";
        SubjectName = "";
        TeacherName = "";
        LessonDay = new int[5];
    }

    public ScheduleDetail(int taught_id, string className, string subjectName, string lessonShort, string teacherName)
    {
        TaughtID = taught_id;
        ClassName = className;
        LessonShort = lessonShort;
        SubjectName = subjectName;
        TeacherName = teacherName;
        LessonDay = new int[5];
    }

    /// <summary>
    /// Uses LessonShort and falls back to SubjectName when LessonShort is null or empty. Either way
    /// it keeps at most four characters.
    /// </summary>
    public string getLessonShort()
    {
        if (string.IsNullOrEmpty(LessonShort))
        {
            return SubjectName.Substring(0, Math.Min(SubjectName.Length, 4));
        }
        else
        {
            return LessonShort.Substring(0, Math.Min(LessonShort.Length, 4));
        }
    }

    public string getClassName()
    {
        string cn = ClassName;
        return cn.Substring(0, Math.Min(cn.Length, 5));
    }

    /// <summary>
    /// Examples: "abcdefg" gives "ABCDE", "ab cdefg" gives "A.CDEF", and "ab cd ef gh" gives
    /// "A.C.E", since only the first three words count once there are three or more.
    /// </summary>
    public string getTeacherName()
    {
        string tn = TeacherName;
        if (string.IsNullOrWhiteSpace(tn))
            return "";

        // Removing empty entries makes a run of spaces count as one separator.
        var parts = tn.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

        // 1語 → 先頭5文字（5文字未満はそのまま）
        if (parts.Length == 1)
            return parts[0].Substring(0, Math.Min(5, parts[0].Length)).ToUpper();

        // 2語 → 1語目の先頭1文字 + "." + 2語目の先頭最大4文字
        if (parts.Length == 2)
            return ($"{parts[0][0]}." + parts[1].Substring(0, Math.Min(4, parts[1].Length))).ToUpper();

        // 3語 → 各語の先頭1文字を "." で連結
        return $"{parts[0][0]}.{parts[1][0]}.{parts[2][0]}".ToUpper();
    }
}
