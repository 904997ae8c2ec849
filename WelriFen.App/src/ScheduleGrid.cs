/*
 * Shows a week grid of 5 day rows by 16 period columns of buttons, with period numbers in the top
 * row, day names in the left column and a painted colour legend along the bottom. The constructor
 * wires every cell button: it enables the button, paints the button's text itself from Tag, and
 * sends left mouse-ups through a timer that tells single clicks from double clicks before raising
 * ScheduleCellClicked. InitSchedule fills the [day, period] lookup and disables unused periods. It
 * must run before the row/col overloads of SetButtonState and SetButtonText, while the Button
 * overloads work at any time. SlotState picks a background and text colour pair, and the legend
 * paints the same background colours.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace WelriFen.App
{
    /// <summary>
    /// The table has 7 rows and 17 columns. Row 0 holds the period headers, rows 1 to 5 hold Monday
    /// to Friday, and row 6 holds the legend. Column 0 is the 20% label column and columns 1 to 16
    /// are 5% each.
    /// </summary>
    public class ScheduleGrid : UserControl
    {
        // Single left-click on a cell is delayed until the system double-click interval passes, so that a double-click
        // fires only the alternative event and never the regular one. _pendingClick stores the pending click.
        private readonly System.Windows.Forms.Timer _clickTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Non-null only between a first click and the end of the wait, which comes from the timer
        /// tick, a second click on the same button or a click on another cell.
        /// </summary>
        private (Button btn, int row, int col)? _pendingClick;

        // Forwards a single left-click (no second click followed within SystemInformation.DoubleClickTime) with
        // alt=false. If a second click of the same cell arrives within the double-click interval, the delayed single
        // click is cancelled and only the alternative event (alt=true) is fired.
        public delegate void ScheduleCellClickArgs(Button btn, int row, int col, bool alt);
        /// <summary>
        /// row is the day index 0..4 and col the period index 0..15. The event is raised on the UI
        /// thread, either from MouseUp or from the Windows Forms timer tick.
        /// </summary>
        public event ScheduleCellClickArgs ScheduleCellClicked;

        // Foreground/background colors are grouped by slot state. Lighter background suits dark forecolor (black), darker background suits light forecolor (white),
        // so no readability check against the tile color is needed.
        private readonly Color SLOT_DISABLED_COLOR = Color.Gainsboro;            // tile is inactive on this schedule
        private readonly Color SLOT_AVAILABLE_COLOR = Color.Yellow;              // open for assignment
        private readonly Color CUR_TEACHER_CUR_TAUGHT_COLOR = Color.LightGreen;  // assigned
        private readonly Color CUR_TEACHER_OTHER_TAUGHT_COLOR = Color.DarkGreen;  // assigned (other taught)
        private readonly Color CUR_CLASS_OTHER_TEACHER_COLOR = Color.Black;       // assigned (other teacher)
        private readonly Color UNABLE_DATE_COLOR = Color.DarkRed;                // unable date/slot

        /// <summary>
        /// SetButtonState maps each member by name in a switch, so the member order does not decide
        /// the colours.
        /// </summary>
        internal enum SlotState
        {
            Disabled,
            Available,
            AssignedToCurrent,
            AssignedToOther,
            UnableDate,
            AssignedToOtherTeacher
        }
        /// <summary>
        /// The Paint handler draws cell text in ForeColor, so these fields set the text colour
        /// paired with each background above.
        /// </summary>
        private readonly Color SLOT_DISABLED_FORECOLOR = Color.Black;
        private readonly Color SLOT_AVAILABLE_FORECOLOR = Color.Black;
        private readonly Color CUR_TEACHER_CUR_TAUGHT_FORECOLOR = Color.Black;
        private readonly Color CUR_TEACHER_OTHER_TAUGHT_FORECOLOR = Color.White;
        private readonly Color CUR_CLASS_OTHER_TEACHER_FORECOLOR = Color.White;
        private readonly Color UNABLE_DATE_FORECOLOR = Color.White;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds every cell button, header label and the legend. The constructor walks its Controls
        /// to wire the buttons.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel5;
        private Button btnFr16;
        private Button btnFr15;
        private Button btnFr14;
        private Button btnFr13;
        private Button btnFr12;
        private Button btnFr11;
        private Button btnFr10;
        private Button btnFr9;
        private Button btnFr8;
        private Button btnFr7;
        private Button btnFr6;
        private Button btnFr5;
        private Button btnFr4;
        private Button btnFr3;
        private Button btnFr2;
        private Button btnFr1;
        private Button btnTh1;
        private Button btnTh2;
        private Button btnTh3;
        private Button btnTh4;
        private Button btnTh5;
        private Button btnTh6;
        private Button btnTh7;
        private Button btnTh8;
        private Button btnTh9;
        private Button btnTh10;
        private Button btnTh11;
        private Button btnTh12;
        private Button btnTh13;
        private Button btnTh14;
        private Button btnTh15;
        private Button btnTh16;
        private Button btnWe1;
        private Button btnWe2;
        private Button btnWe3;
        private Button btnWe4;
        private Button btnWe5;
        private Button btnWe6;
        private Button btnWe7;
        private Button btnWe8;
        private Button btnWe9;
        private Button btnWe10;
        private Button btnWe11;
        private Button btnWe12;
        private Button btnWe13;
        private Button btnWe14;
        private Button btnWe15;
        private Button btnWe16;
        private Button btnTu16;
        private Button btnTu15;
        private Button btnTu14;
        private Button btnTu13;
        private Button btnTu12;
        private Button btnTu11;
        private Button btnTu10;
        private Button btnTu9;
        private Button btnTu8;
        private Button btnTu7;
        private Button btnTu6;
        private Button btnTu5;
        private Button btnTu4;
        private Button btnTu3;
        private Button btnMo16;
        private Button btnMo15;
        private Button btnMo14;
        private Button btnMo13;
        private Button btnMo12;
        private Button btnMo11;
        private Button btnMo10;
        private Button btnMo9;
        private Button btnMo8;
        private Button btnMo7;
        private Button btnMo6;
        private Button btnMo5;
        private Button btnMo4;
        private Button btnMo3;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label lblMon;
        private Label label4;
        private Label label5;
        private Label label6;
        private Button btnMo1;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label lblTue;
        private Label lblWed;
        private Label lblThu;
        private Label lblFri;
        private Button btnTu1;
        private Button btnMo2;
        private Button btnTu2;
        private Label label22;
        /// <summary>
        /// Has no child controls. The legend is drawn entirely by flpLegend_Paint.
        /// </summary>
        private FlowLayoutPanel flpLegend;

        public ScheduleGrid()
        {
            // Must come first, because the wiring loop below reads tableLayoutPanel5's controls
            // and their cell positions.
            InitializeComponent();

            // The interval is read once, so a later change to the system double-click time is not
            // picked up by this instance.
            _clickTimer.Interval = SystemInformation.DoubleClickTime;
            // The Windows Forms timer ticks on the UI thread, so this handler and OnCellLeftClick
            // share _pendingClick without locking.
            _clickTimer.Tick += (_, _) => FirePendingSingleClick();

            // The instance-owned timer must not fire on a detached control.
            Disposed += (_, _) => { _clickTimer.Stop(); _clickTimer.Dispose(); };

            // The format and font are created once here and captured by every cell's Paint
            // handler, so the button's own Font is not used for cell text.
            StringFormat sf = new System.Drawing.StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            var ButtonTextFont = new Font("Calibri", 8.0F);
            // Subscribe each cell's handlers to the button's events.
            using (var enumerator = tableLayoutPanel5.Controls.OfType<Button>().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var control = enumerator.Current;
                    // Overrides the disabled state set by InitCellButton. InitSchedule can disable
                    // cells again later.
                    control.Enabled = true;
                    // These are read once, here. Moving a button to another table cell after
                    // construction leaves the old indices in the handlers.
                    int row = tableLayoutPanel5.GetRow(control), col = tableLayoutPanel5.GetColumn(control);
                    // Table row 0 holds the period headers and column 0 the day labels, so
                    // subtracting 1 gives a day index 0..4 and a period index 0..15. For example,
                    // btnWe3 at table (3, 3) becomes (2, 2).
                    control.Tag = (row - 1, col - 1);
                    // The cell text is whatever string sits in Tag, so the (row, col) tuple set
                    // above draws as empty until SetButtonText replaces it. Click handlers use the
                    // captured row and col and never read Tag.
                    control.Paint += (sender, e) =>
                    {
                        // A new brush per paint picks up ForeColor as SetButtonState last set it.
                        using var brush = new SolidBrush(control.ForeColor);
                        // Until SetButtonText runs, Tag holds a tuple, so the as-cast yields null
                        // and the cell draws as empty.
                        e.Graphics.DrawString(control.Tag as string ?? string.Empty, ButtonTextFont, brush, control.ClientRectangle, sf);
                    };
                    // The handler uses MouseUp with a left-button check instead of Click. Cells
                    // disabled by InitSchedule receive no mouse input and so never report clicks.
                    control.MouseUp += (sender, e) =>
                    {
                        if (sender is Button btn && e.Button == MouseButtons.Left)
                        {
                            // Table row 1..5 and column 1..16 become day 0..4 and period 0..15 in
                            // the event.
                            OnCellLeftClick(btn, row - 1, col - 1);
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Receives every left-click and decides between an immediate double event and a delayed
        /// single event. Events for different cells keep the order in which the cells were clicked.
        /// </summary>
        private void OnCellLeftClick(Button button, int row, int col)
        {
            // A pending click on the same cell together with this one makes the alternative (double) event.
            if (_clickTimer.Enabled
                && _pendingClick is { } pending
                && ReferenceEquals(pending.btn, button))
            {
                // The timer is stopped and the pending click cleared before the handler runs, so a
                // handler that clicks again starts from an idle state. For example, clicking cell
                // A at 0 ms and again at 200 ms with a 500 ms interval gives one alt=true event
                // and no alt=false event.
                _clickTimer.Stop();
                _pendingClick = null;
                ScheduleCellClicked?.Invoke(button, row, col, true);
                return;
            }
            // Otherwise fire any pending click of another cell, then store the parameters for the delayed single click and restart the timer.
            if (_clickTimer.Enabled)
                FirePendingSingleClick();
            _pendingClick = (button, row, col);
            // Start on the now stopped timer gives B a full double-click interval.
            _clickTimer.Start();
        }

        // Called when the double-click interval elapses without a second click – invokes the normal single-click event.
        private void FirePendingSingleClick()
        {
            // Stopping first keeps Tick from repeating. It also makes a direct call from
            // OnCellLeftClick leave the timer idle before it is restarted.
            _clickTimer.Stop();
            // A Tick with nothing pending does nothing.
            if (_pendingClick is not { } pending)
                return;
            // Cleared before the invoke, so a handler that leads to another click sees nothing
            // pending.
            _pendingClick = null;
            ScheduleCellClicked?.Invoke(pending.btn, pending.row, pending.col, false);
        }

        /// <summary>
        /// Must run before SetButtonState or SetButtonText by row/col, which read _buttons. Find
        /// throws if a named button is missing. Periods from classtimesCount up to 15 are disabled
        /// on every day. A value of 16 or more disables nothing, and a negative value throws on the
        /// index.
        /// </summary>
        internal void InitSchedule(int classtimesCount)
        {
            // Assign _buttons' values by control names. The loop goes through all 16 columns.
            for (int j = 0; j < 16; j++)
            {
                // First index is the day (0 = Monday .. 4 = Friday), second the period, matching
                // the row/col passed to ScheduleCellClicked.
                _buttons[0, j] = (Button)this.Controls.Find("btnMo" + (j + 1).ToString(), true)[0];
                _buttons[1, j] = (Button)this.Controls.Find("btnTu" + (j + 1).ToString(), true)[0];
                _buttons[2, j] = (Button)this.Controls.Find("btnWe" + (j + 1).ToString(), true)[0];
                _buttons[3, j] = (Button)this.Controls.Find("btnTh" + (j + 1).ToString(), true)[0];
                _buttons[4, j] = (Button)this.Controls.Find("btnFr" + (j + 1).ToString(), true)[0];
            }
            // Init not in use buttons.
            for (int j = classtimesCount; j < 16; j++)
            {
                // For example, classtimesCount 6 disables periods 6..15, which are the buttons
                // numbered 7 to 16 on each day. Nothing here re-enables cells, so a later call
                // with a larger count leaves earlier disabled cells off.
                _buttons[0, j].Enabled = false; _buttons[1, j].Enabled = false; _buttons[2, j].Enabled = false; _buttons[3, j].Enabled = false; _buttons[4, j].Enabled = false;
            }
        }

        // Sets the slot state, which defines the cell colors (see SLOT_*/CUR_TEACHER_* colors).

        internal void SetButtonState(int row, int col, SlotState state)
        {
            // row must be 0..4 and col 0..15, or the array access throws. Before InitSchedule the
            // slot is null, and setting its colours throws.
            Button btn = _buttons[row, col];
            SetButtonState(btn, state);
        }
        internal void SetButtonState(Button btn, SlotState state)
        {
            // An undefined SlotState value leaves the button's colors unchanged.
            switch (state)
            {
                case SlotState.Disabled:
                    // Only the colours change. The state does not touch Enabled, so a
                    // Disabled-coloured cell can still raise clicks.
                    btn.BackColor = SLOT_DISABLED_COLOR; btn.ForeColor = SLOT_DISABLED_FORECOLOR;
                    break;
                case SlotState.Available:
                    btn.BackColor = SLOT_AVAILABLE_COLOR; btn.ForeColor = SLOT_AVAILABLE_FORECOLOR;
                    break;
                case SlotState.AssignedToCurrent:
                    btn.BackColor = CUR_TEACHER_CUR_TAUGHT_COLOR; btn.ForeColor = CUR_TEACHER_CUR_TAUGHT_FORECOLOR;
                    break;
                case SlotState.AssignedToOther:
                    btn.BackColor = CUR_TEACHER_OTHER_TAUGHT_COLOR; btn.ForeColor = CUR_TEACHER_OTHER_TAUGHT_FORECOLOR;
                    break;
                case SlotState.AssignedToOtherTeacher:
                    btn.BackColor = CUR_CLASS_OTHER_TEACHER_COLOR; btn.ForeColor = CUR_CLASS_OTHER_TEACHER_FORECOLOR;
                    break;
                case SlotState.UnableDate:
                    btn.BackColor = UNABLE_DATE_COLOR; btn.ForeColor = UNABLE_DATE_FORECOLOR;
                    break;
                default: break;
            }
        }
        public void SetButtonText(int row, int col, string text)
        {
            // Same indexing rules as the row/col SetButtonState: the slot is null before
            // InitSchedule and the indices must be in range.
            Button btn = _buttons[row, col];
            SetButtonText(btn, text);
        }
        /// <summary>
        /// Stores the text in Tag, where the Paint handler reads it, and repaints the button. A null
        /// text draws as empty.
        /// </summary>
        public void SetButtonText(Button btn, string text)
        {
            btn.Tag = text;
            // Invalidate queues a repaint, so the Paint handler draws the new Tag text on the next
            // paint.
            btn.Invalidate();
        }


        // Legend entries.

        private void flpLegend_Paint(object sender, PaintEventArgs e)
        {
            // Entries are drawn in the order of the SlotState colors, each placed after the
            // previous entry's measured width. Nothing wraps, so long labels can run past the
            // panel's edge.
            float x = 10;
            // The first swatch starts 10 px from the left. Each call returns the x at which the
            // next entry starts.
            x = DrawLegend(e.Graphics, SLOT_DISABLED_COLOR, "Disabled", x);
            x = DrawLegend(e.Graphics, SLOT_AVAILABLE_COLOR, "Available", x);
            x = DrawLegend(e.Graphics, CUR_TEACHER_CUR_TAUGHT_COLOR, "Assigned", x);
            x = DrawLegend(e.Graphics, CUR_TEACHER_OTHER_TAUGHT_COLOR, "Assigned (Other Taught)", x);
            x = DrawLegend(e.Graphics, CUR_CLASS_OTHER_TEACHER_COLOR, "Assigned (Other Teacher)", x);
            x = DrawLegend(e.Graphics, UNABLE_DATE_COLOR, "Unable Date/Slot", x);
        }

        /// <summary>
        /// Draws one swatch and its label starting at left and returns the x for the next entry.
        /// With r = 3 the swatch is 18 px square and the text starts 24 px after left. The next
        /// entry starts at left + 27 + text width, so left 10 with a 50 px label returns 87.
        /// </summary>
        private float DrawLegend(Graphics g, Color color, string label, float left)
        {
            int r = 3;   // spacing unit
            using (var brush = new SolidBrush(color))
            {
                // Every swatch sits at a fixed y of 10, so all entries stay on one line.
                g.FillRectangle(brush, left, 10, r * 6, r * 6);
                g.DrawRectangle(Pens.Black, left, 10, r * 6, r * 6);
                // Measures with the control's Font, the same font used by the DrawString below, so
                // the next entry's spacing matches the drawn label.
                SizeF size = g.MeasureString(label, Font);
                g.DrawString(label, Font, Brushes.Black, new PointF(left + r * 6 + r * 2, 10));
                return left + r * 6 + r + size.Width + r * 2;  // next x
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Also raises the Disposed event subscribed in the constructor, which stops and
            // disposes the click timer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The last column gets a 1 px right margin and is 1 px narrower (44 vs 45), so the row
        /// still fits its 5% column. Cells start disabled and are enabled in the constructor.
        /// </summary>
        private static void InitCellButton(Button btn, string name, Point location, int tabIndex, bool lastColumn)
        {
            // Gainsboro matches SLOT_DISABLED_COLOR, so a cell looks disabled until SetButtonState
            // colours it.
            btn.BackColor = Color.Gainsboro;
            btn.Dock = DockStyle.Fill;
            btn.Enabled = false;
            btn.ForeColor = Color.White;
            btn.Location = location;
            btn.Margin = lastColumn ? new Padding(0, 0, 1, 0) : new Padding(0);
            btn.Name = name;
            btn.Size = lastColumn ? new Size(44, 35) : new Size(45, 35);
            btn.TabIndex = tabIndex;
            // Without false, visual styles would paint over BackColor and the slot colours would
            // not show.
            btn.UseVisualStyleBackColor = false;
        }

        private static void InitHeaderLabel(Label lbl, string name, string text, Point location, Size size, float fontSize, FontStyle fontStyle, Color foreColor)
        {
            lbl.AutoEllipsis = true;
            lbl.BackColor = SystemColors.ButtonFace;
            lbl.Dock = DockStyle.Fill;
            // Each label gets its own Font object.
            lbl.Font = new Font("Microsoft Sans Serif", fontSize, fontStyle, GraphicsUnit.Point, 0);
            lbl.ForeColor = foreColor;
            lbl.Location = location;
            lbl.Margin = new Padding(1, 1, 1, 1);
            lbl.Name = name;
            lbl.Size = size;
            // Every header label gets tab index 25.
            lbl.TabIndex = 25;
            // A null text leaves the label's existing Text, which label22 relies on.
            if (text != null)
                lbl.Text = text;
            lbl.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Creates every control and sets its table cell, name, size and colours. Layout is
        /// suspended while this runs and resumed without an immediate layout pass. The names set
        /// here are the ones InitSchedule looks up, and the table cells are the ones the
        /// constructor turns into indices.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel5 = new TableLayoutPanel();
            flpLegend = new FlowLayoutPanel();
            btnFr16 = new Button();
            btnFr15 = new Button();
            btnFr14 = new Button();
            btnFr13 = new Button();
            btnFr12 = new Button();
            btnFr11 = new Button();
            btnFr10 = new Button();
            btnFr9 = new Button();
            btnFr8 = new Button();
            btnFr7 = new Button();
            btnFr6 = new Button();
            btnFr5 = new Button();
            btnFr4 = new Button();
            btnFr3 = new Button();
            btnFr2 = new Button();
            btnFr1 = new Button();
            btnTh1 = new Button();
            btnTh2 = new Button();
            btnTh3 = new Button();
            btnTh4 = new Button();
            btnTh5 = new Button();
            btnTh6 = new Button();
            btnTh7 = new Button();
            btnTh8 = new Button();
            btnTh9 = new Button();
            btnTh10 = new Button();
            btnTh11 = new Button();
            btnTh12 = new Button();
            btnTh13 = new Button();
            btnTh14 = new Button();
            btnTh15 = new Button();
            btnTh16 = new Button();
            btnWe1 = new Button();
            btnWe2 = new Button();
            btnWe3 = new Button();
            btnWe4 = new Button();
            btnWe5 = new Button();
            btnWe6 = new Button();
            btnWe7 = new Button();
            btnWe8 = new Button();
            btnWe9 = new Button();
            btnWe10 = new Button();
            btnWe11 = new Button();
            btnWe12 = new Button();
            btnWe13 = new Button();
            btnWe14 = new Button();
            btnWe15 = new Button();
            btnWe16 = new Button();
            btnTu16 = new Button();
            btnTu15 = new Button();
            btnTu14 = new Button();
            btnTu13 = new Button();
            btnTu12 = new Button();
            btnTu11 = new Button();
            btnTu10 = new Button();
            btnTu9 = new Button();
            btnTu8 = new Button();
            btnTu7 = new Button();
            btnTu6 = new Button();
            btnTu5 = new Button();
            btnTu4 = new Button();
            btnTu3 = new Button();
            btnMo16 = new Button();
            btnMo15 = new Button();
            btnMo14 = new Button();
            btnMo13 = new Button();
            btnMo12 = new Button();
            btnMo11 = new Button();
            btnMo10 = new Button();
            btnMo9 = new Button();
            btnMo8 = new Button();
            btnMo7 = new Button();
            btnMo6 = new Button();
            btnMo5 = new Button();
            btnMo4 = new Button();
            btnMo3 = new Button();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            lblMon = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            btnMo1 = new Button();
            label7 = new Label();
            label8 = new Label();
            label9 = new Label();
            label10 = new Label();
            label11 = new Label();
            label12 = new Label();
            label13 = new Label();
            label14 = new Label();
            label15 = new Label();
            label16 = new Label();
            lblTue = new Label();
            lblWed = new Label();
            lblThu = new Label();
            lblFri = new Label();
            btnTu1 = new Button();
            btnMo2 = new Button();
            btnTu2 = new Button();
            label22 = new Label();
            tableLayoutPanel5.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.BackColor = Color.Gray;
            tableLayoutPanel5.ColumnCount = 17;
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            for (int i = 0; i < 16; i++)
                tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5F));
            tableLayoutPanel5.Controls.Add(flpLegend, 0, 6);
            tableLayoutPanel5.Controls.Add(btnFr16, 16, 5);
            tableLayoutPanel5.Controls.Add(btnFr15, 15, 5);
            tableLayoutPanel5.Controls.Add(btnFr14, 14, 5);
            tableLayoutPanel5.Controls.Add(btnFr13, 13, 5);
            tableLayoutPanel5.Controls.Add(btnFr12, 12, 5);
            tableLayoutPanel5.Controls.Add(btnFr11, 11, 5);
            tableLayoutPanel5.Controls.Add(btnFr10, 10, 5);
            tableLayoutPanel5.Controls.Add(btnFr9, 9, 5);
            tableLayoutPanel5.Controls.Add(btnFr8, 8, 5);
            tableLayoutPanel5.Controls.Add(btnFr7, 7, 5);
            tableLayoutPanel5.Controls.Add(btnFr6, 6, 5);
            tableLayoutPanel5.Controls.Add(btnFr5, 5, 5);
            tableLayoutPanel5.Controls.Add(btnFr4, 4, 5);
            tableLayoutPanel5.Controls.Add(btnFr3, 3, 5);
            tableLayoutPanel5.Controls.Add(btnFr2, 2, 5);
            tableLayoutPanel5.Controls.Add(btnFr1, 1, 5);
            tableLayoutPanel5.Controls.Add(btnTh1, 1, 4);
            tableLayoutPanel5.Controls.Add(btnTh2, 2, 4);
            tableLayoutPanel5.Controls.Add(btnTh3, 3, 4);
            tableLayoutPanel5.Controls.Add(btnTh4, 4, 4);
            tableLayoutPanel5.Controls.Add(btnTh5, 5, 4);
            tableLayoutPanel5.Controls.Add(btnTh6, 6, 4);
            tableLayoutPanel5.Controls.Add(btnTh7, 7, 4);
            tableLayoutPanel5.Controls.Add(btnTh8, 8, 4);
            tableLayoutPanel5.Controls.Add(btnTh9, 9, 4);
            tableLayoutPanel5.Controls.Add(btnTh10, 10, 4);
            tableLayoutPanel5.Controls.Add(btnTh11, 11, 4);
            tableLayoutPanel5.Controls.Add(btnTh12, 12, 4);
            tableLayoutPanel5.Controls.Add(btnTh13, 13, 4);
            tableLayoutPanel5.Controls.Add(btnTh14, 14, 4);
            tableLayoutPanel5.Controls.Add(btnTh15, 15, 4);
            tableLayoutPanel5.Controls.Add(btnTh16, 16, 4);
            tableLayoutPanel5.Controls.Add(btnWe1, 1, 3);
            tableLayoutPanel5.Controls.Add(btnWe2, 2, 3);
            tableLayoutPanel5.Controls.Add(btnWe3, 3, 3);
            tableLayoutPanel5.Controls.Add(btnWe4, 4, 3);
            tableLayoutPanel5.Controls.Add(btnWe5, 5, 3);
            tableLayoutPanel5.Controls.Add(btnWe6, 6, 3);
            tableLayoutPanel5.Controls.Add(btnWe7, 7, 3);
            tableLayoutPanel5.Controls.Add(btnWe8, 8, 3);
            tableLayoutPanel5.Controls.Add(btnWe9, 9, 3);
            tableLayoutPanel5.Controls.Add(btnWe10, 10, 3);
            tableLayoutPanel5.Controls.Add(btnWe11, 11, 3);
            tableLayoutPanel5.Controls.Add(btnWe12, 12, 3);
            tableLayoutPanel5.Controls.Add(btnWe13, 13, 3);
            tableLayoutPanel5.Controls.Add(btnWe14, 14, 3);
            tableLayoutPanel5.Controls.Add(btnWe15, 15, 3);
            tableLayoutPanel5.Controls.Add(btnWe16, 16, 3);
            tableLayoutPanel5.Controls.Add(btnTu16, 16, 2);
            tableLayoutPanel5.Controls.Add(btnTu15, 15, 2);
            tableLayoutPanel5.Controls.Add(btnTu14, 14, 2);
            tableLayoutPanel5.Controls.Add(btnTu13, 13, 2);
            tableLayoutPanel5.Controls.Add(btnTu12, 12, 2);
            tableLayoutPanel5.Controls.Add(btnTu11, 11, 2);
            tableLayoutPanel5.Controls.Add(btnTu10, 10, 2);
            tableLayoutPanel5.Controls.Add(btnTu9, 9, 2);
            tableLayoutPanel5.Controls.Add(btnTu8, 8, 2);
            tableLayoutPanel5.Controls.Add(btnTu7, 7, 2);
            tableLayoutPanel5.Controls.Add(btnTu6, 6, 2);
            tableLayoutPanel5.Controls.Add(btnTu5, 5, 2);
            tableLayoutPanel5.Controls.Add(btnTu4, 4, 2);
            tableLayoutPanel5.Controls.Add(btnTu3, 3, 2);
            tableLayoutPanel5.Controls.Add(btnMo16, 16, 1);
            tableLayoutPanel5.Controls.Add(btnMo15, 15, 1);
            tableLayoutPanel5.Controls.Add(btnMo14, 14, 1);
            tableLayoutPanel5.Controls.Add(btnMo13, 13, 1);
            tableLayoutPanel5.Controls.Add(btnMo12, 12, 1);
            tableLayoutPanel5.Controls.Add(btnMo11, 11, 1);
            tableLayoutPanel5.Controls.Add(btnMo10, 10, 1);
            tableLayoutPanel5.Controls.Add(btnMo9, 9, 1);
            tableLayoutPanel5.Controls.Add(btnMo8, 8, 1);
            tableLayoutPanel5.Controls.Add(btnMo7, 7, 1);
            tableLayoutPanel5.Controls.Add(btnMo6, 6, 1);
            tableLayoutPanel5.Controls.Add(btnMo5, 5, 1);
            tableLayoutPanel5.Controls.Add(btnMo4, 4, 1);
            tableLayoutPanel5.Controls.Add(btnMo3, 3, 1);
            tableLayoutPanel5.Controls.Add(label1, 1, 0);
            tableLayoutPanel5.Controls.Add(label2, 2, 0);
            tableLayoutPanel5.Controls.Add(label3, 3, 0);
            tableLayoutPanel5.Controls.Add(lblMon, 0, 1);
            tableLayoutPanel5.Controls.Add(label4, 4, 0);
            tableLayoutPanel5.Controls.Add(label5, 5, 0);
            tableLayoutPanel5.Controls.Add(label6, 6, 0);
            tableLayoutPanel5.Controls.Add(btnMo1, 1, 1);
            tableLayoutPanel5.Controls.Add(label7, 7, 0);
            tableLayoutPanel5.Controls.Add(label8, 8, 0);
            tableLayoutPanel5.Controls.Add(label9, 9, 0);
            tableLayoutPanel5.Controls.Add(label10, 10, 0);
            tableLayoutPanel5.Controls.Add(label11, 11, 0);
            tableLayoutPanel5.Controls.Add(label12, 12, 0);
            tableLayoutPanel5.Controls.Add(label13, 13, 0);
            tableLayoutPanel5.Controls.Add(label14, 14, 0);
            tableLayoutPanel5.Controls.Add(label15, 15, 0);
            tableLayoutPanel5.Controls.Add(label16, 16, 0);
            tableLayoutPanel5.Controls.Add(lblTue, 0, 2);
            tableLayoutPanel5.Controls.Add(lblWed, 0, 3);
            tableLayoutPanel5.Controls.Add(lblThu, 0, 4);
            tableLayoutPanel5.Controls.Add(lblFri, 0, 5);
            tableLayoutPanel5.Controls.Add(btnTu1, 1, 2);
            tableLayoutPanel5.Controls.Add(btnMo2, 2, 1);
            tableLayoutPanel5.Controls.Add(btnTu2, 2, 2);
            tableLayoutPanel5.Controls.Add(label22, 0, 0);
            tableLayoutPanel5.Dock = DockStyle.Fill;
            tableLayoutPanel5.Location = new Point(0, 0);
            tableLayoutPanel5.Margin = new Padding(0);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 7;
            tableLayoutPanel5.RowStyles.Add(new RowStyle());
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel5.Size = new Size(900, 240);
            tableLayoutPanel5.TabIndex = 26;
            // 
            // flpLegend
            // 
            flpLegend.BackColor = SystemColors.ButtonFace;
            tableLayoutPanel5.SetColumnSpan(flpLegend, 17);
            flpLegend.Dock = DockStyle.Fill;
            flpLegend.Location = new Point(0, 199);
            flpLegend.Margin = new Padding(0);
            flpLegend.Name = "flpLegend";
            flpLegend.Padding = new Padding(6, 5, 0, 0);
            flpLegend.Size = new Size(900, 41);
            flpLegend.TabIndex = 104;
            flpLegend.Paint += flpLegend_Paint;
            // 
            // Friday cells
            // 
            InitCellButton(btnFr16, "btnFr16", new Point(855, 164), 103, true);
            InitCellButton(btnFr15, "btnFr15", new Point(810, 164), 102, false);
            InitCellButton(btnFr14, "btnFr14", new Point(765, 164), 101, false);
            InitCellButton(btnFr13, "btnFr13", new Point(720, 164), 100, false);
            InitCellButton(btnFr12, "btnFr12", new Point(675, 164), 99, false);
            InitCellButton(btnFr11, "btnFr11", new Point(630, 164), 98, false);
            InitCellButton(btnFr10, "btnFr10", new Point(585, 164), 97, false);
            InitCellButton(btnFr9, "btnFr9", new Point(540, 164), 96, false);
            InitCellButton(btnFr8, "btnFr8", new Point(495, 164), 95, false);
            InitCellButton(btnFr7, "btnFr7", new Point(450, 164), 94, false);
            InitCellButton(btnFr6, "btnFr6", new Point(405, 164), 93, false);
            InitCellButton(btnFr5, "btnFr5", new Point(360, 164), 92, false);
            InitCellButton(btnFr4, "btnFr4", new Point(315, 164), 91, false);
            InitCellButton(btnFr3, "btnFr3", new Point(270, 164), 90, false);
            InitCellButton(btnFr2, "btnFr2", new Point(225, 164), 89, false);
            InitCellButton(btnFr1, "btnFr1", new Point(180, 164), 88, false);
            // 
            // Thursday cells
            // 
            InitCellButton(btnTh1, "btnTh1", new Point(180, 129), 87, false);
            InitCellButton(btnTh2, "btnTh2", new Point(225, 129), 86, false);
            InitCellButton(btnTh3, "btnTh3", new Point(270, 129), 85, false);
            InitCellButton(btnTh4, "btnTh4", new Point(315, 129), 84, false);
            InitCellButton(btnTh5, "btnTh5", new Point(360, 129), 83, false);
            InitCellButton(btnTh6, "btnTh6", new Point(405, 129), 82, false);
            InitCellButton(btnTh7, "btnTh7", new Point(450, 129), 81, false);
            InitCellButton(btnTh8, "btnTh8", new Point(495, 129), 80, false);
            InitCellButton(btnTh9, "btnTh9", new Point(540, 129), 79, false);
            InitCellButton(btnTh10, "btnTh10", new Point(585, 129), 78, false);
            InitCellButton(btnTh11, "btnTh11", new Point(630, 129), 77, false);
            InitCellButton(btnTh12, "btnTh12", new Point(675, 129), 76, false);
            InitCellButton(btnTh13, "btnTh13", new Point(720, 129), 75, false);
            InitCellButton(btnTh14, "btnTh14", new Point(765, 129), 74, false);
            InitCellButton(btnTh15, "btnTh15", new Point(810, 129), 72, false);
            InitCellButton(btnTh16, "btnTh16", new Point(855, 129), 73, true);
            // 
            // Wednesday cells
            // 
            InitCellButton(btnWe1, "btnWe1", new Point(180, 94), 71, false);
            InitCellButton(btnWe2, "btnWe2", new Point(225, 94), 70, false);
            InitCellButton(btnWe3, "btnWe3", new Point(270, 94), 69, false);
            InitCellButton(btnWe4, "btnWe4", new Point(315, 94), 68, false);
            InitCellButton(btnWe5, "btnWe5", new Point(360, 94), 67, false);
            InitCellButton(btnWe6, "btnWe6", new Point(405, 94), 66, false);
            InitCellButton(btnWe7, "btnWe7", new Point(450, 94), 65, false);
            InitCellButton(btnWe8, "btnWe8", new Point(495, 94), 64, false);
            InitCellButton(btnWe9, "btnWe9", new Point(540, 94), 63, false);
            InitCellButton(btnWe10, "btnWe10", new Point(585, 94), 62, false);
            InitCellButton(btnWe11, "btnWe11", new Point(630, 94), 61, false);
            InitCellButton(btnWe12, "btnWe12", new Point(675, 94), 60, false);
            InitCellButton(btnWe13, "btnWe13", new Point(720, 94), 59, false);
            InitCellButton(btnWe14, "btnWe14", new Point(765, 94), 58, false);
            InitCellButton(btnWe15, "btnWe15", new Point(810, 94), 56, false);
            InitCellButton(btnWe16, "btnWe16", new Point(855, 94), 57, true);
            // 
            // Tuesday cells
            // 
            InitCellButton(btnTu16, "btnTu16", new Point(855, 59), 55, true);
            InitCellButton(btnTu15, "btnTu15", new Point(810, 59), 54, false);
            InitCellButton(btnTu14, "btnTu14", new Point(765, 59), 53, false);
            InitCellButton(btnTu13, "btnTu13", new Point(720, 59), 52, false);
            InitCellButton(btnTu12, "btnTu12", new Point(675, 59), 51, false);
            InitCellButton(btnTu11, "btnTu11", new Point(630, 59), 50, false);
            InitCellButton(btnTu10, "btnTu10", new Point(585, 59), 49, false);
            InitCellButton(btnTu9, "btnTu9", new Point(540, 59), 48, false);
            InitCellButton(btnTu8, "btnTu8", new Point(495, 59), 47, false);
            InitCellButton(btnTu7, "btnTu7", new Point(450, 59), 46, false);
            InitCellButton(btnTu6, "btnTu6", new Point(405, 59), 45, false);
            InitCellButton(btnTu5, "btnTu5", new Point(360, 59), 44, false);
            InitCellButton(btnTu4, "btnTu4", new Point(315, 59), 43, false);
            InitCellButton(btnTu3, "btnTu3", new Point(270, 59), 42, false);
            // 
            // Monday cells
            // 
            InitCellButton(btnMo16, "btnMo16", new Point(855, 24), 41, true);
            InitCellButton(btnMo15, "btnMo15", new Point(810, 24), 40, false);
            InitCellButton(btnMo14, "btnMo14", new Point(765, 24), 39, false);
            InitCellButton(btnMo13, "btnMo13", new Point(720, 24), 38, false);
            InitCellButton(btnMo12, "btnMo12", new Point(675, 24), 37, false);
            InitCellButton(btnMo11, "btnMo11", new Point(630, 24), 36, false);
            InitCellButton(btnMo10, "btnMo10", new Point(585, 24), 35, false);
            InitCellButton(btnMo9, "btnMo9", new Point(540, 24), 34, false);
            InitCellButton(btnMo8, "btnMo8", new Point(495, 24), 33, false);
            InitCellButton(btnMo7, "btnMo7", new Point(450, 24), 32, false);
            InitCellButton(btnMo6, "btnMo6", new Point(405, 24), 31, false);
            InitCellButton(btnMo5, "btnMo5", new Point(360, 24), 30, false);
            InitCellButton(btnMo4, "btnMo4", new Point(315, 24), 29, false);
            InitCellButton(btnMo3, "btnMo3", new Point(270, 24), 28, false);
            // 
            // Header labels
            // 
            InitHeaderLabel(label1, "label1", "1", new Point(181, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(label2, "label2", "2", new Point(226, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(label3, "label3", "3", new Point(271, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(lblMon, "lblMon", "Monday", new Point(1, 25), new Size(178, 33), 11.25F, FontStyle.Regular, Color.Blue);
            InitHeaderLabel(label4, "label4", "4", new Point(316, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(label5, "label5", "5", new Point(361, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(label6, "label6", "6", new Point(406, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitCellButton(btnMo1, "btnMo1", new Point(180, 24), 27, false);
            InitHeaderLabel(label7, "label7", "7", new Point(451, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(label8, "label8", "8", new Point(496, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(label9, "label9", "9", new Point(541, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(label10, "label10", "10", new Point(586, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(label11, "label11", "11", new Point(631, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(label12, "label12", "12", new Point(676, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(label13, "label13", "13", new Point(721, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(label14, "label14", "14", new Point(766, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(label15, "label15", "15", new Point(811, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(label16, "label16", "16", new Point(856, 1), new Size(43, 22), 12F, FontStyle.Bold, Color.Navy);
            InitHeaderLabel(lblTue, "lblTue", "Tuesday", new Point(1, 60), new Size(178, 33), 11.25F, FontStyle.Regular, Color.Blue);
            InitHeaderLabel(lblWed, "lblWed", "Wednsday", new Point(1, 95), new Size(178, 33), 11.25F, FontStyle.Regular, Color.Blue);
            InitHeaderLabel(lblThu, "lblThu", "Thusday", new Point(1, 130), new Size(178, 33), 11.25F, FontStyle.Regular, Color.Blue);
            InitHeaderLabel(lblFri, "lblFri", "Friday", new Point(1, 165), new Size(178, 33), 11.25F, FontStyle.Regular, Color.Blue);
            InitCellButton(btnTu1, "btnTu1", new Point(180, 59), 27, false);
            InitCellButton(btnMo2, "btnMo2", new Point(225, 24), 27, false);
            InitCellButton(btnTu2, "btnTu2", new Point(225, 59), 27, false);
            InitHeaderLabel(label22, "label22", null, new Point(1, 1), new Size(178, 22), 11.25F, FontStyle.Regular, Color.Blue);
            // 
            // ScheduleGrid
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel5);
            Name = "ScheduleGrid";
            Size = new Size(900, 240);
            tableLayoutPanel5.ResumeLayout(false);
            ResumeLayout(false);
        }



        /// <summary>
        /// Filled only by InitSchedule and indexed [day, period] as 5 by 16.
        /// </summary>
        private Button[,] _buttons = new Button[5, 16];
    }
}
