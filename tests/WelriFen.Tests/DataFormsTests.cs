using System.Windows.Forms;
using WelriFen.App;
using WelriFen.DAL2.Models;
using Xunit;

namespace WelriFen.Tests;

public class DataFormsTests
{
    private static int IndexOf<T>(BindingSource source, Func<T, bool> match) =>
        source.List.Cast<T>().ToList().FindIndex(x => match(x));

    [Fact]
    public void ClassroomsAreAddedRenamedAndDeletedWithTheirTaughts() => Ui.Run(() =>
    {
        using var db = new TempDatabase();
        var last = db.Service.GetClassrooms().Last();
        var lastTaughts = db.Service.GetTaughts().Where(t => t.ClassroomId == last.Id).ToList();
        db.Service.InsertSchedule(new Schedule(lastTaughts[0].Id, 1, 1));
        using var form = new ClassesForm(db.Service);
        form.Show();
        var classes = Ui.Field<BindingSource>(form, "bsClasses");
        var name = Ui.Field<TextBox>(form, "txtClassName");

        // The class in the last row goes with its taughts and schedules, and the grid stays usable.
        classes.Position = classes.Count - 1;
        Ui.Click(form, "btnDelete_Click");
        Assert.False(db.Service.ClassroomExists(last.Id));
        Assert.DoesNotContain(db.Service.GetTaughts(), t => t.ClassroomId == last.Id);
        Assert.Empty(db.Service.GetSchedules(lastTaughts));
        var count = db.Service.GetClassrooms().Count;

        name.Text = "";
        Ui.Click(form, "btnNew_Click");
        Assert.Equal(count, db.Service.GetClassrooms().Count);

        name.Text = "3C";
        Ui.Click(form, "btnNew_Click");
        classes.Position = IndexOf<Classroom>(classes, c => c.Name == "3C");
        name.Text = "3D";
        Ui.Click(form, "btnUpdate_Click");
        Assert.Contains(db.Service.GetClassrooms(), c => c.Name == "3D");
        Assert.DoesNotContain(db.Service.GetClassrooms(), c => c.Name == "3C");
    });

    [Fact]
    public void TeacherDeliveryAssignsWithdrawsAndEditsTeachers() => Ui.Run(() =>
    {
        using var db = new TempDatabase();
        var room = db.Service.GetClassrooms().First();
        var art = db.Service.GetLessons().Single(l => l.Name == "Art");
        db.Service.InsertItem(new Taught { ClassroomId = room.Id, SubjectId = art.Id });
        var open = db.Service.GetTaughtWithTeacherLessonAndClass(room.Id, true).Single();
        using var boxes = new MessageBoxes();
        using var form = new TeacherDeliveryForm(db.Service);
        form.Show();
        var teacher = (Teacher)Ui.Field<BindingSource>(form, "bsTeachers").Current;

        // Double click on the class's unassigned taught gives it to the selected teacher.
        Ui.Field<DataGridView>(form, "dataGridViewTaught").Rows[0].Selected = true;
        Ui.Call(form, "dataGridViewTaught_CellDoubleClick", form, new DataGridViewCellEventArgs(0, 0));
        Assert.Equal(teacher.Id, db.Service.GetTaught(open.Id).TeacherId);

        // A second teacher chosen in the Teacher 2 combo is saved when the cell is left, and
        // "[None]", the first entry, clears it.
        var delivery = Ui.Field<BindingSource>(form, "bsDelivery");
        var grid = Ui.Field<DataGridView>(form, "dataGridViewDelivery");
        var colTeacher2 = Ui.Field<DataGridViewComboBoxColumn>(form, "colTeacher2");
        var row = IndexOf<Taught>(delivery, t => t.Id == open.Id);
        var other = db.Service.GetTeachers().First(t => t.Id != teacher.Id);
        void Choose(int index)
        {
            grid.CurrentCell = grid[colTeacher2.Index, row];
            ((ComboBox)grid.EditingControl).SelectedIndex = index;
            // Under Mono the first move only ends the edit; the second leaves the cell, as a
            // second click does.
            grid.CurrentCell = grid[0, row];
            grid.CurrentCell = grid[0, row];
        }
        Choose(1);
        Assert.Equal(other.Id, db.Service.GetTaught(open.Id).Teacher2Id);
        Assert.Equal(other.Name, grid[colTeacher2.Index, row].FormattedValue);
        Choose(0);
        Assert.Null(db.Service.GetTaughts().Single(t => t.Id == open.Id).Teacher2Id);

        // Double click on the last delivered taught withdraws it and its schedules.
        delivery.Position = delivery.Count - 1;
        var withdrawn = (Taught)delivery.Current;
        db.Service.InsertSchedule(new Schedule(withdrawn.Id, 2, 2));
        Ui.Call(form, "dataGridViewDelivery_CellDoubleClick", form, new DataGridViewCellEventArgs(0, delivery.Position));
        Assert.Null(db.Service.GetTaught(withdrawn.Id).TeacherId);
        Assert.Empty(db.Service.GetSchedules(new List<Taught> { withdrawn }));

        // The Monday column toggles the teacher's unable weekday.
        var before = teacher.UnableDates;
        Ui.Call(form, "dataGridViewTeachers_CellContentClick", form, new DataGridViewCellEventArgs(2, 0));
        Assert.Contains("1", db.Service.GetTeacher(teacher.Id).UnableDates!.Split(','));
        Ui.Call(form, "dataGridViewTeachers_CellContentClick", form, new DataGridViewCellEventArgs(2, 0));
        Assert.Equal(before ?? "", db.Service.GetTeacher(teacher.Id).UnableDates);

        // The bulletin board lists the classes, with the open taught unassigned, in the place of
        // the lesson grids.
        var taughtBounds = Ui.Field<DataGridView>(form, "dataGridViewTaught").Bounds;
        Ui.Click(form, "btnFetch_Click");
        Assert.True(Ui.Field<Panel>(form, "panelBulletinBoard").Bounds.IntersectsWith(taughtBounds));
        var board = Ui.Field<RichTextBox>(form, "rtbBulletinBoard").Text;
        Assert.Contains(room.Name, board);
        Assert.Contains($"{withdrawn.SubjectName} ({withdrawn.Subject.WeeklyHours} hrs) - Unassigned", board);
        Assert.Empty(boxes.Texts);
    });
}
