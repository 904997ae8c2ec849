using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Extensions.Logging;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using WelriFen.DAL2;
using WelriFen.DAL2.Models;

namespace WelriFen.App
{
    /// <summary>
    /// Writes the weekly timetables of the teachers and the classes, and the duty rota, as PDF
    /// files. Each print method returns false after logging a failure.
    /// </summary>
    public class PDFPrinter
    {
        private static readonly string[] WeekDays = ["Monday", "Tuesday", "Wednesday", "Thursday", "Friday"];
        private static readonly object fontLock = new object();
        private readonly ILogger logger;

        public PDFPrinter(ILogger logger)
        {
            this.logger = logger;
            // PDFsharp takes its font resolver once per process.
            lock (fontLock)
            {
                if (GlobalFontSettings.FontResolver is not FileFontResolver)
                    GlobalFontSettings.FontResolver = new FileFontResolver();
            }
        }

        /// <summary>
        /// One page per teacher: the weekdays by the class times, each taken slot with the class
        /// and the lesson's short name.
        /// </summary>
        public bool printTeacherPDF(IDataService dataService, string path)
        {
            return Print(path, "teacher timetables", document =>
            {
                var classtimes = dataService.GetClasstimes().OrderBy(c => c.Id).ToList();
                foreach (var teacher in dataService.GetTeachers())
                {
                    var cells = TimetableCells(classtimes, dataService.GetSchedulesWithTaughtDeep(teacher.Id), detail =>
                        $"{detail.getClassName()}\n{detail.getLessonShort()}");
                    DrawTable(document.AddPage(), $"Weekly Schedule: {teacher.Name}", WeekDays,
                        classtimes.Select(c => c.Timer ?? c.Id.ToString()).ToArray(), cells);
                }
            });
        }

        /// <summary>
        /// One page per class: each taken slot with the lesson's and the teacher's short names.
        /// </summary>
        public bool printClassPDF(IDataService dataService, string path)
        {
            return Print(path, "class timetables", document =>
            {
                var classtimes = dataService.GetClasstimes().OrderBy(c => c.Id).ToList();
                foreach (var classroom in dataService.GetClassrooms())
                {
                    var cells = TimetableCells(classtimes, dataService.GetSchedulesDeepByClassroomId(classroom.Id), detail =>
                        $"{detail.getLessonShort()}\n{detail.getTeacherName()}");
                    DrawTable(document.AddPage(), $"Weekly Schedule: {classroom.Name}", WeekDays,
                        classtimes.Select(c => c.Timer ?? c.Id.ToString()).ToArray(), cells);
                }
            });
        }

        /// <summary>
        /// One table of the locations by weekday with each duty's text.
        /// </summary>
        public bool printDutiesPDF(string path, IDataService dataService)
        {
            return Print(path, "duties", document =>
            {
                var locations = dataService.GetLocations().OrderBy(l => l.Id).ToList();
                var duties = dataService.GetDuties();
                var cells = new string[locations.Count, WeekDays.Length];
                for (int row = 0; row < locations.Count; row++)
                {
                    for (int day = 0; day < WeekDays.Length; day++)
                    {
                        cells[row, day] = string.Join("\n", duties
                            .Where(d => d.LocationId == locations[row].Id && d.Weekday == day + 1)
                            .Select(d => d.Description));
                    }
                }
                DrawTable(document.AddPage(), "Duties", locations.Select(l => l.Name ?? "").ToArray(), WeekDays, cells);
            });
        }

        /// <summary>
        /// Shows the folder at the file in the system's file browser; logs when there is none.
        /// </summary>
        public void OpenOrActivateExplorer(string path)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    Process.Start("explorer.exe", $"/select,\"{path}\"");
                else
                    Process.Start("xdg-open", $"\"{Path.GetDirectoryName(path)}\"");
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Could not open the file browser at {Path}", path);
            }
        }

        private bool Print(string path, string what, Action<PdfDocument> fill)
        {
            try
            {
                using var document = new PdfDocument();
                document.Info.Title = $"WelriFen {what}";
                fill(document);
                document.Save(path);
                return true;
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Could not write the {What} PDF to {Path}", what, path);
                return false;
            }
        }

        // Rows are the weekdays, columns the class times in id order.
        private static string[,] TimetableCells(List<Classtime> classtimes, List<Schedule> schedules, Func<ScheduleDetail, string> label)
        {
            var cells = new string[WeekDays.Length, classtimes.Count];
            foreach (var schedule in schedules)
            {
                int col = classtimes.FindIndex(c => c.Id == schedule.ClasstimeId);
                if (col < 0 || schedule.WeekDay < 1 || schedule.WeekDay > WeekDays.Length)
                    continue;
                var taught = schedule.Taught;
                var detail = new ScheduleDetail(taught.Id, taught.Classroom?.Name ?? "", taught.Subject?.Name ?? "",
                    taught.Subject?.ShortName ?? "", taught.Teacher?.Name ?? "");
                cells[schedule.WeekDay - 1, col] = label(detail);
            }
            return cells;
        }

        private static void DrawTable(PdfPage page, string title, string[] rowHeaders, string[] colHeaders, string[,] cells)
        {
            page.Size = PageSize.A4;
            page.Orientation = PageOrientation.Landscape;
            using var gfx = XGraphics.FromPdfPage(page);
            var titleFont = new XFont("Arial", 16, XFontStyleEx.Bold);
            var headerFont = new XFont("Arial", 9, XFontStyleEx.Bold);
            var cellFont = new XFont("Arial", 9);
            var formatter = new XTextFormatter(gfx);

            const double margin = 30, headerWidth = 90, headerHeight = 24;
            gfx.DrawString(title, titleFont, XBrushes.Black, new XRect(margin, margin, page.Width.Point - 2 * margin, 24), XStringFormats.TopLeft);

            double top = margin + 36;
            double colWidth = (page.Width.Point - 2 * margin - headerWidth) / Math.Max(colHeaders.Length, 1);
            double rowHeight = Math.Min(60, (page.Height.Point - top - margin - headerHeight) / Math.Max(rowHeaders.Length, 1));

            for (int c = 0; c < colHeaders.Length; c++)
                DrawCell(gfx, formatter, colHeaders[c], headerFont, margin + headerWidth + c * colWidth, top, colWidth, headerHeight, XBrushes.LightGray);
            for (int r = 0; r < rowHeaders.Length; r++)
            {
                double y = top + headerHeight + r * rowHeight;
                DrawCell(gfx, formatter, rowHeaders[r], headerFont, margin, y, headerWidth, rowHeight, XBrushes.LightGray);
                for (int c = 0; c < colHeaders.Length; c++)
                    DrawCell(gfx, formatter, cells[r, c] ?? "", cellFont, margin + headerWidth + c * colWidth, y, colWidth, rowHeight, null);
            }
        }

        private static void DrawCell(XGraphics gfx, XTextFormatter formatter, string text, XFont font, double x, double y, double width, double height, XBrush? fill)
        {
            var rect = new XRect(x, y, width, height);
            if (fill != null)
                gfx.DrawRectangle(fill, rect);
            gfx.DrawRectangle(XPens.Black, rect);
            formatter.DrawString(text, font, XBrushes.Black, new XRect(x + 3, y + 3, width - 6, height - 6), XStringFormats.TopLeft);
        }
    }
}
