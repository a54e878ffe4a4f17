// Stand-in for the maker's maintenance counters (Talrelor.DALLENOR.PMIUserControl, its counter, and
// Talrelor.DALLENOR.CommonForms.SetMaintenanceLevelForm): a caption over a counter that shows a
// value in its units against a threshold (over it: red), and the dialog that sets the threshold.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>Shows "value units" and a bar towards the threshold; red once the value passes it.</summary>
    public class MaintenanceCounter : Control, ISupportInitialize
    {
        double value;
        double threshold;
        string units = string.Empty;

        public MaintenanceCounter()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Cursor = Cursors.Hand;
        }

        public string Units
        {
            get { return units; }
            set { units = value ?? string.Empty; Invalidate(); }
        }

        public double Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        public double Threshold
        {
            get { return threshold; }
            set { threshold = value; Invalidate(); }
        }

        /// <summary>True when a threshold is set and the value is past it.</summary>
        public bool OverThreshold
        {
            get { return threshold > 0 && value > threshold; }
        }

        public override string Text
        {
            get { return string.Format(CultureInfo.CurrentCulture, "{0:0} {1}", value, units); }
            set { }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bar = new Rectangle(0, Height - 6, Width - 1, 5);
            e.Graphics.DrawRectangle(Pens.SlateGray, bar);
            if (threshold > 0)
            {
                int filled = (int)(bar.Width * Math.Min(1.0, value / threshold));
                using (Brush brush = new SolidBrush(OverThreshold ? Color.Red : Color.SteelBlue))
                    e.Graphics.FillRectangle(brush, bar.X + 1, bar.Y + 1, filled, bar.Height - 1);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(0, 0), OverThreshold ? Color.Red : ForeColor);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A maintenance counter of the console's side area: a caption over a counter.</summary>
    public class PMIUserControl : UserControl, ICounterControl, ISupportInitialize
    {
        protected ConsoleLabel caption;
        protected MaintenanceCounter counter;

        public PMIUserControl()
        {
            caption = new ConsoleLabel();
            caption.Location = new Point(0, 0);
            caption.Size = new Size(150, 16);
            caption.Name = "caption";
            counter = new MaintenanceCounter();
            counter.Location = new Point(0, 18);
            counter.Size = new Size(150, 24);
            counter.Name = "counter";
            Controls.Add(caption);
            Controls.Add(counter);
            Size = new Size(150, 44);
        }

        /// <summary>Reads the counter's value from the instrument.</summary>
        public virtual void UpdateControl()
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace Talrelor.DALLENOR.CommonForms
{
    /// <summary>Asks for a counter's new maintenance threshold.</summary>
    public class SetMaintenanceLevelForm : Form
    {
        /// <summary>Set by tests only: fills in and answers the dialog instead of the user.</summary>
        public static Func<SetMaintenanceLevelForm, DialogResult> Answer;

        readonly NumericUpDown setting = new NumericUpDown();
        readonly string helpFile;
        readonly string helpTopic;

        public SetMaintenanceLevelForm(string prompt, MaintenanceCounter counter, string helpFile, string helpTopic)
        {
            this.helpFile = helpFile;
            this.helpTopic = helpTopic;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 110);
            Label label = new Label();
            label.Text = prompt;
            label.Location = new Point(12, 12);
            label.Size = new Size(276, 30);
            setting.Location = new Point(12, 45);
            setting.Size = new Size(120, 20);
            setting.Maximum = decimal.MaxValue;
            setting.Value = (decimal)Math.Max(0, counter.Threshold);
            Label units = new Label();
            units.Text = counter.Units;
            units.Location = new Point(140, 48);
            units.AutoSize = true;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(132, 78);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(213, 78);
            Controls.AddRange(new Control[] { label, setting, units, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Activated += delegate { F1HelpFilter.SetHelpID(this, this.helpFile, this.helpTopic); };
            Shown += delegate
            {
                if (Answer != null)
                    DialogResult = Answer(this);
            };
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public double Minimum
        {
            get { return (double)setting.Minimum; }
            set { setting.Minimum = (decimal)value; }
        }

        public double Maximum
        {
            get { return (double)setting.Maximum; }
            set { setting.Maximum = (decimal)value; }
        }

        /// <summary>The threshold entered, within Minimum..Maximum.</summary>
        public double Setting
        {
            get { return (double)setting.Value; }
            set { setting.Value = (decimal)value; }
        }
    }
}
