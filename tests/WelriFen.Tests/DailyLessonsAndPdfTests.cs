/*
 * Tests the period editing form and the PDF printer against a temporary database. The period test
 * types into the form's text boxes and calls its button handlers. It checks that New is enabled
 * only for valid input, that duplicates and periods the timetable uses are refused with a message,
 * and that updates and deletes reach the database. The print test writes three PDFs into a fresh
 * temporary folder, reopens them with PdfSharp's reader and searches each page's decoded content
 * for expected strings.
 */
using System.Text;
using System.Windows.Forms;
using Microsoft.Extensions.Logging.Abstractions;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using WelriFen.App;
using WelriFen.DAL2.Models;
using Xunit;

namespace WelriFen.Tests;

public class DailyLessonsAndPdfTests
{
    [Fact]
    public void PeriodsAreAddedChangedAndDeleted() => Ui.Run(() =>
    {
        using var db = new TempDatabase();
        using var boxes = new MessageBoxes();
        using var form = new DailyLessonsForm(db.Service);
        form.Show();
        var periods = Ui.Field<BindingSource>(form, "bsClasstimes");
        var number = Ui.Field<TextBox>(form, "txtNumber");
        var time = Ui.Field<TextBox>(form, "txtTime");
        // The form starts with one row for each stored period.
        Assert.Equal(db.Service.GetClasstimes().Count, periods.Count);

        // Only whole numbers 1 to 16 with a time enable New.
        number.Text = "17";
        // With "17" out of range, New stays disabled even though a time is given.
        time.Text = "15:00";
        Assert.False(Ui.Field<Button>(form, "btnNew").Enabled);
        number.Text = "7";
        Assert.True(Ui.Field<Button>(form, "btnNew").Enabled);
        Ui.Click(form, "btnNew_Click");
        // The number typed becomes the period's Id and the time becomes its Timer.
        Assert.Equal("15:00", db.Service.GetClasstimes().Single(c => c.Id == 7).Timer);

        number.Text = "1";
        time.Text = "07:45";
        Ui.Click(form, "btnNew_Click");
        Assert.Contains("already exists", boxes.Texts.Single());
        // The rejected entry leaves period 1's stored time at "08:30".
        Assert.Equal("08:30", db.Service.GetClasstimes().Single(c => c.Id == 1).Timer);

        // The row is found by Id rather than assumed, so the update and the delete below act on
        // period 7.
        periods.Position = periods.List.Cast<Classtime>().ToList().FindIndex(c => c.Id == 7);
        time.Text = "15:10";
        Ui.Click(form, "btnUpdate_Click");
        Assert.Equal("15:10", db.Service.GetClasstimes().Single(c => c.Id == 7).Timer);

        periods.Position = periods.List.Cast<Classtime>().ToList().FindIndex(c => c.Id == 7);
        Ui.Click(form, "btnDelete_Click");
        Assert.False(db.Service.ClasstimeExists(7));

        // A period that the timetable uses stays.
        db.Service.InsertSchedule(new Schedule(db.Service.GetTaughts()[0].Id, 1, 2));
        // Period 2 is now used by the schedule just inserted for weekday 1, period 2.
        periods.Position = periods.List.Cast<Classtime>().ToList().FindIndex(c => c.Id == 2);
        Ui.Click(form, "btnDelete_Click");
        Assert.True(db.Service.ClasstimeExists(2));
        Assert.Contains("used in the timetable", boxes.Texts.Last());
    });

    // The text that a page draws, from its uncompressed content streams.
    private static string PageText(PdfPage page) =>
        string.Concat(Enumerable.Range(0, page.Contents.Elements.Count)
            .Select(i => Encoding.GetEncoding("ISO-8859-1").GetString(page.Contents.Elements.GetDictionary(i)!.Stream.UnfilteredValue)));

    [Fact]
    public void PrintsTeacherClassAndDutyTimetables()
    {
        using var db = new TempDatabase();
        var maths = db.Service.GetTaughtsWithTeachersClassesLessons().First(t => t.SubjectName == "Mathematics");
        db.Service.InsertSchedule(new Schedule(maths.Id, 2, 3));
        // A GUID in the folder name keeps each run's files apart.
        var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), $"welrifen-pdf-{Guid.NewGuid():N}")).FullName;
        var printer = new PDFPrinter(NullLogger.Instance);

        // printDutiesPDF takes the path first and the service second, unlike the other two
        // methods.
        Assert.True(printer.printTeacherPDF(db.Service, Path.Combine(folder, "teachers.pdf")));
        Assert.True(printer.printClassPDF(db.Service, Path.Combine(folder, "classes.pdf")));
        Assert.True(printer.printDutiesPDF(Path.Combine(folder, "duties.pdf"), db.Service));

        using var teachers = PdfReader.Open(Path.Combine(folder, "teachers.pdf"), PdfDocumentOpenMode.Import);
        // The teacher file has one page for each teacher.
        Assert.Equal(db.Service.GetTeachers().Count, teachers.PageCount);
        // Exactly one page names the Mathematics teacher; the strings are searched with
        // parentheses because a PDF content stream writes literal text strings inside them.
        var teacherPage = teachers.Pages.Cast<PdfPage>().Select(PageText).Single(t => t.Contains(maths.TeacherName!));
        Assert.Contains($"({maths.ClassName})", teacherPage);
        Assert.Contains("(MATH)", teacherPage);

        using var classes = PdfReader.Open(Path.Combine(folder, "classes.pdf"), PdfDocumentOpenMode.Import);
        // The class file has one page for each classroom.
        Assert.Equal(db.Service.GetClassrooms().Count, classes.PageCount);
        Assert.Contains("(A.BERG)", PageText(classes.Pages[0]));

        using var duties = PdfReader.Open(Path.Combine(folder, "duties.pdf"), PdfDocumentOpenMode.Import);
        var dutyText = PageText(duties.Pages[0]);
        // The cells are drawn word by word.
        Assert.Contains("(Gate)", dutyText);
        // Both words must appear as separate strings, since each word is drawn on its own.
        Assert.Contains("(Dunn)", dutyText);

        // A file that cannot be written is logged and reported as false.
        Assert.False(printer.printDutiesPDF(Path.Combine(folder, "missing", "duties.pdf"), db.Service));
    }
}
