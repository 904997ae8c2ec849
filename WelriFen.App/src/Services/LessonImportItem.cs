/*
 * Mutable record for one lesson row read from an import file. It holds the row's raw texts, the
 * parsed weekly hours, an ImportStatus with a message, an optional id of an existing lesson, and
 * the source row number.
 */
using CsvHelper;
using CsvHelper.Configuration;
using ClosedXML.Excel;
using WelriFen.DAL2;
using WelriFen.DAL2.Models;
using System.Data.Common;

namespace WelriFen.App.Services
{
    public class LessonImportItem
    {
        public string Name { get; set; } = "";
        public string ShortName { get; set; } = "";
        public string WeeklyHoursText { get; set; } = "";
        public string PlacementForm { get; set; } = "";
        public int WeeklyHours { get; set; }
        public ImportStatus Status { get; set; }
        public string Message { get; set; } = "";
        public int? ExistingLessonId { get; set; }
        public int RowNumber { get; set; }
    }
}
