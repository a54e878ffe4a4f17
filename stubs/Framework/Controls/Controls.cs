// Stand-in for the maker's control library (Talrelor.Controls): the run-time counter, and the
// console controls and style names that the dialogs name under this namespace as well. The
// controls here are the Talrelor.DALLENOR console controls, and the style names are constants of
// the Talrelor.DALLENOR style enums, so a style named under either namespace fits the same property.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DallenorBack = Talrelor.DALLENOR.BackgroundStyleType;
using DallenorFont = Talrelor.DALLENOR.FontStyleType;

namespace Talrelor.Controls
{
    public class ConsoleLabel : Talrelor.DALLENOR.ConsoleLabel
    {
    }

    public class ConsoleButton : Talrelor.DALLENOR.ConsoleButton
    {
    }

    public class ConsolePanel : Talrelor.DALLENOR.ConsolePanel
    {
    }

    public class ConsoleDropdown : Talrelor.DALLENOR.ConsoleDropdown
    {
    }

    /// <summary>The background style names used under Talrelor.Controls.</summary>
    public static class BackgroundStyleType
    {
        public const DallenorBack Blue = DallenorBack.Blue;
        public const DallenorBack Blue1 = DallenorBack.Blue1;
        public const DallenorBack Blue2 = DallenorBack.Blue2;
        public const DallenorBack Button = DallenorBack.Button;
        public const DallenorBack ButtonBack = DallenorBack.ButtonBack;
        public const DallenorBack Content = DallenorBack.Content;
        public const DallenorBack Generic = DallenorBack.Generic;
        public const DallenorBack Input = DallenorBack.Input;
        public const DallenorBack Section = DallenorBack.Section;
        public const DallenorBack Status = DallenorBack.Status;
        public const DallenorBack WindowSheet = DallenorBack.WindowSheet;
    }

    /// <summary>The font style names used under Talrelor.Controls.</summary>
    public static class FontStyleType
    {
        public const DallenorFont Button = DallenorFont.Button;
        public const DallenorFont ButtonStandard = DallenorFont.ButtonStandard;
        public const DallenorFont ConsoleButton = DallenorFont.ConsoleButton;
        public const DallenorFont ConsoleGenericDescription = DallenorFont.ConsoleGenericDescription;
        public const DallenorFont ConsoleLabelCounter = DallenorFont.ConsoleLabelCounter;
        public const DallenorFont ConsoleLabelGeneric = DallenorFont.ConsoleLabelGeneric;
        public const DallenorFont ConsoleLabelResultsData = DallenorFont.ConsoleLabelResultsData;
        public const DallenorFont ConsoleLabelResultsHdr = DallenorFont.ConsoleLabelResultsHdr;
        public const DallenorFont ConsoleLabelResultsResult = DallenorFont.ConsoleLabelResultsResult;
        public const DallenorFont CounterLabelBold = DallenorFont.CounterLabelBold;
        public const DallenorFont Data = DallenorFont.Data;
        public const DallenorFont DescriptionLargeBold = DallenorFont.DescriptionLargeBold;
        public const DallenorFont DescriptionMediumBold = DallenorFont.DescriptionMediumBold;
        public const DallenorFont DescriptionMediumBoldInverted = DallenorFont.DescriptionMediumBoldInverted;
        public const DallenorFont DescriptionSmallInverted = DallenorFont.DescriptionSmallInverted;
        public const DallenorFont GreetingBoldLargeBlue = DallenorFont.GreetingBoldLargeBlue;
        public const DallenorFont GroupControlCurrentValueSmall = DallenorFont.GroupControlCurrentValueSmall;
        public const DallenorFont GroupControlFullText = DallenorFont.GroupControlFullText;
        public const DallenorFont GroupControlFullTextSmall = DallenorFont.GroupControlFullTextSmall;
        public const DallenorFont GroupControlLabel = DallenorFont.GroupControlLabel;
        public const DallenorFont GroupControlParameter = DallenorFont.GroupControlParameter;
        public const DallenorFont GroupControlSubTitleSmall = DallenorFont.GroupControlSubTitleSmall;
        public const DallenorFont GroupControlTitle = DallenorFont.GroupControlTitle;
    }

    /// <summary>A run-time counter: a bar filled to Value of Minimum..Maximum with the value as text.
    /// Unbounded (length unknown) draws the bar as a moving block instead of a fill.</summary>
    public class CounterControl : Control, ISupportInitialize, Talrelor.DALLENOR.IConsoleControl
    {
        double value;
        double minimum;
        double maximum = 100;
        bool unbounded;
        Talrelor.DALLENOR.BackgroundStyleType backStyle;
        Talrelor.DALLENOR.FontStyleType fontStyle;

        public CounterControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackFillColor = Color.White;
            BelowSetFillColor = Color.SteelBlue;
            AboveSetPointFillColor = Color.SteelBlue;
            AboveWarningPointFillColor = Color.Orange;
            CounterHeight = 12;
            DecimalPlaces = 1;
        }

        public double Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        public double Minimum
        {
            get { return minimum; }
            set { minimum = value; Invalidate(); }
        }

        public double Maximum
        {
            get { return maximum; }
            set { maximum = value; Invalidate(); }
        }

        public bool Unbounded
        {
            get { return unbounded; }
            set { unbounded = value; Invalidate(); }
        }

        public double SetPoint { get; set; }
        public double WarningPoint { get; set; }
        public bool EnableWarningPoint { get; set; }
        public bool EnableThumbDragging { get; set; }
        public bool ShowExtents { get; set; }
        public bool ShowMaximum { get; set; }
        public bool ShowSetPointLine { get; set; }
        public bool ShowTickMarks { get; set; }
        public bool ShowWarningPointLine { get; set; }
        public int CounterHeight { get; set; }
        public int CounterY { get; set; }
        public int DecimalPlaces { get; set; }
        public bool Exclusive { get; set; }
        public bool Offline { get; set; }
        public Color AboveSetPointFillColor { get; set; }
        public Color AboveWarningPointFillColor { get; set; }
        public Color BackFillColor { get; set; }
        public Color BelowSetFillColor { get; set; }

        public Talrelor.DALLENOR.BackgroundStyleType ConsoleBackStyle
        {
            get { return backStyle; }
            set { backStyle = value; Talrelor.DALLENOR.ConsoleStyles.ChangeBackground(this, value); }
        }

        public Talrelor.DALLENOR.FontStyleType ConsoleFontStyle
        {
            get { return fontStyle; }
            set { fontStyle = value; Font = Talrelor.DALLENOR.ConsoleStyles.GetFont(value, Font); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bar = new Rectangle(0, CounterY, Width - 1, Math.Min(CounterHeight, Height - CounterY - 1));
            using (Brush back = new SolidBrush(BackFillColor))
                e.Graphics.FillRectangle(back, bar);
            double span = maximum - minimum;
            if (unbounded)
            {
                // A block a fifth of the bar wide, placed by the value, so the bar moves while the run goes on.
                int block = bar.Width / 5;
                int x = span > 0 ? (int)((value - minimum) / span * (bar.Width - block)) % Math.Max(1, bar.Width - block) : 0;
                using (Brush fill = new SolidBrush(BelowSetFillColor))
                    e.Graphics.FillRectangle(fill, bar.X + Math.Max(0, x), bar.Y, block, bar.Height);
            }
            else if (span > 0)
            {
                double part = Math.Max(0, Math.Min(1, (value - minimum) / span));
                Color color = EnableWarningPoint && value > WarningPoint ? AboveWarningPointFillColor : value > SetPoint ? AboveSetPointFillColor : BelowSetFillColor;
                using (Brush fill = new SolidBrush(color))
                    e.Graphics.FillRectangle(fill, bar.X, bar.Y, (int)(bar.Width * part), bar.Height);
            }
            e.Graphics.DrawRectangle(Pens.Gray, bar);
            string text = value.ToString("F" + Math.Max(0, DecimalPlaces), CultureInfo.CurrentCulture);
            // The value goes under the bar, or onto it when there is no room below.
            Rectangle textArea = Height - bar.Bottom - 1 >= Font.Height ? new Rectangle(0, bar.Bottom + 1, Width, Height - bar.Bottom - 1) : bar;
            TextRenderer.DrawText(e.Graphics, text, Font, textArea, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
