// Stand-in for the maker's console controls (Talrelor.DALLENOR.ConsoleLabel, ConsoleButton,
// ConsolePanel, ConsoleRadioButton, ConsoleCheckBox, ConsoleTextBox, ConsoleDropdown,
// ConsoleListView, IConsoleControl): the WinForms controls with the console's style properties.
// A style sets the control's font (and red text for error styles) or background; the rest is stored.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>A control that follows the detector's online and exclusive-access state.</summary>
    public interface IConsoleControl
    {
        bool Offline { set; }
        bool Exclusive { set; }
    }

    /// <summary>What every console control does with its style properties.</summary>
    internal class ConsoleLook
    {
        readonly Control control;
        Color normalFore = Color.Empty;
        ToolTip toolTip;
        string toolTipText = string.Empty;

        public ConsoleLook(Control control)
        {
            this.control = control;
        }

        public BackgroundStyleType BackStyle;
        public FontStyleType FontStyle;

        public void SetBackStyle(BackgroundStyleType style)
        {
            BackStyle = style;
            ConsoleStyles.ChangeBackground(control, style);
        }

        public void SetFontStyle(FontStyleType style)
        {
            FontStyle = style;
            control.Font = ConsoleStyles.GetFont(style, control.Font);
            if (ConsoleStyles.IsError(style))
            {
                if (normalFore.IsEmpty)
                    normalFore = control.ForeColor;
                control.ForeColor = Color.Red;
            }
            else if (!normalFore.IsEmpty)
            {
                control.ForeColor = normalFore;
                normalFore = Color.Empty;
            }
        }

        public string ToolTip
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value ?? string.Empty;
                if (toolTip == null && toolTipText.Length > 0)
                    toolTip = new ToolTip();
                if (toolTip != null)
                    toolTip.SetToolTip(control, toolTipText);
            }
        }
    }

    public class ConsoleLabel : Label, ISupportInitialize, IConsoleControl
    {
        public enum NumericFormatEnum
        {
            None, ConsoleFormat, CSegmentDisplayHorizontal, F, F0, FixedDecimal, Float, Floating, Integer,
            LocaleBasedFormat, Ordinal, OsidAndStandardFormat, UseDecimalPlaces
        }

        readonly ConsoleLook look;
        readonly ToolTip fullText = new ToolTip();

        public ConsoleLabel()
        {
            look = new ConsoleLook(this);
        }

        public BackgroundStyleType ConsoleBackStyle
        {
            get { return look.BackStyle; }
            set { look.SetBackStyle(value); }
        }

        public FontStyleType ConsoleFontStyle
        {
            get { return look.FontStyle; }
            set { look.SetFontStyle(value); }
        }

        public int DecimalPlaces { get; set; }
        public NumericFormatEnum NumericFormat { get; set; }
        public bool Exclusive { get; set; }
        public bool Offline { get; set; }

        /// <summary>Whether the text wraps onto more lines (otherwise it is cut with an ellipsis).</summary>
        public bool WordWrap
        {
            get { return !AutoEllipsis; }
            set { AutoEllipsis = !value; }
        }

        /// <summary>Shows the text, cut with an ellipsis where it does not fit; the whole text is the tooltip.</summary>
        public string TruncatedText
        {
            set
            {
                AutoEllipsis = true;
                Text = value;
                fullText.SetToolTip(this, value);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ConsoleButton : Button, ISupportInitialize, IConsoleControl
    {
        readonly ConsoleLook look;

        public ConsoleButton()
        {
            look = new ConsoleLook(this);
        }

        public BackgroundStyleType ConsoleBackStyle
        {
            get { return look.BackStyle; }
            set { look.SetBackStyle(value); }
        }

        public FontStyleType ConsoleFontStyle
        {
            get { return look.FontStyle; }
            set { look.SetFontStyle(value); }
        }

        public bool Exclusive { get; set; }
        public bool Offline { get; set; }
        public bool HasError { get; set; }

        public string ToolTip
        {
            get { return look.ToolTip; }
            set { look.ToolTip = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ConsolePanel : Panel, ISupportInitialize, IConsoleControl
    {
        readonly ConsoleLook look;

        public ConsolePanel()
        {
            look = new ConsoleLook(this);
        }

        public BackgroundStyleType ConsoleBackStyle
        {
            get { return look.BackStyle; }
            set { look.SetBackStyle(value); }
        }

        public FontStyleType ConsoleFontStyle
        {
            get { return look.FontStyle; }
            set { look.SetFontStyle(value); }
        }

        public bool Exclusive { get; set; }
        public bool Offline { get; set; }
        public bool RoundedCorners { get; set; }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (RoundedCorners)
                ConsoleStyles.MakeRoundedCorners(this);
            base.OnLayout(levent);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ConsoleRadioButton : RadioButton, ISupportInitialize, IConsoleControl
    {
        readonly ConsoleLook look;

        public ConsoleRadioButton()
        {
            look = new ConsoleLook(this);
        }

        public BackgroundStyleType ConsoleBackStyle
        {
            get { return look.BackStyle; }
            set { look.SetBackStyle(value); }
        }

        public FontStyleType ConsoleFontStyle
        {
            get { return look.FontStyle; }
            set { look.SetFontStyle(value); }
        }

        public bool Exclusive { get; set; }
        public bool Offline { get; set; }
        public bool HasError { get; set; }

        public string ToolTip
        {
            get { return look.ToolTip; }
            set { look.ToolTip = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ConsoleCheckBox : CheckBox, ISupportInitialize, IConsoleControl
    {
        readonly ConsoleLook look;

        public ConsoleCheckBox()
        {
            look = new ConsoleLook(this);
        }

        public BackgroundStyleType ConsoleBackStyle
        {
            get { return look.BackStyle; }
            set { look.SetBackStyle(value); }
        }

        public FontStyleType ConsoleFontStyle
        {
            get { return look.FontStyle; }
            set { look.SetFontStyle(value); }
        }

        public bool Exclusive { get; set; }
        public bool Offline { get; set; }
        public bool HasError { get; set; }

        public string ToolTip
        {
            get { return look.ToolTip; }
            set { look.ToolTip = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A number entry box: Value is its text read in invariant culture; a value outside
    /// Minimum..Maximum marks the box as in error.</summary>
    public class ConsoleTextBox : TextBox, ISupportInitialize, IConsoleControl
    {
        public enum InitializationTypeEnum
        {
            Float,
            Integer,
            Numeric,
            Text
        }

        readonly ConsoleLook look;
        Color normalBack = Color.Empty;
        bool hasError;

        public ConsoleTextBox()
        {
            look = new ConsoleLook(this);
            Minimum = float.MinValue;
            Maximum = float.MaxValue;
            DecimalPlaces = -1;
        }

        public BackgroundStyleType ConsoleBackStyle
        {
            get { return look.BackStyle; }
            set { look.SetBackStyle(value); }
        }

        public FontStyleType ConsoleFontStyle
        {
            get { return look.FontStyle; }
            set { look.SetFontStyle(value); }
        }

        public bool Exclusive { get; set; }
        public bool Offline { get; set; }
        public int DecimalPlaces { get; set; }
        public InitializationTypeEnum InitializationType { get; set; }
        public bool OffIsZero { get; set; }
        public float Minimum { get; set; }
        public float Maximum { get; set; }
        public string ValidationElement { get; set; }
        public string ValidationSchema { get; set; }
        public string ValidationXPath { get; set; }

        public string ToolTip
        {
            get { return look.ToolTip; }
            set { look.ToolTip = value; }
        }

        /// <summary>The text as written in invariant culture.</summary>
        public string InvariantText
        {
            get { return Text; }
            set { Text = value; }
        }

        public float Value
        {
            get
            {
                float value;
                return float.TryParse(Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out value) ? value : 0f;
            }
            set
            {
                Text = DecimalPlaces >= 0 ? value.ToString("F" + DecimalPlaces, NumberFormatInfo.InvariantInfo)
                    : value.ToString(NumberFormatInfo.InvariantInfo);
            }
        }

        /// <summary>Shown with a pink background.</summary>
        public bool HasError
        {
            get { return hasError; }
            set
            {
                if (value && !hasError)
                {
                    normalBack = BackColor;
                    BackColor = Color.MistyRose;
                }
                else if (!value && hasError)
                    BackColor = normalBack;
                hasError = value;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (InitializationType != InitializationTypeEnum.Text)
            {
                float value;
                HasError = !float.TryParse(Text, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out value)
                    || value < Minimum || value > Maximum;
            }
            base.OnTextChanged(e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ConsoleDropdown : ComboBox, ISupportInitialize, IConsoleControl
    {
        readonly ConsoleLook look;

        public ConsoleDropdown()
        {
            look = new ConsoleLook(this);
        }

        public BackgroundStyleType ConsoleBackStyle
        {
            get { return look.BackStyle; }
            set { look.SetBackStyle(value); }
        }

        public FontStyleType ConsoleFontStyle
        {
            get { return look.FontStyle; }
            set { look.SetFontStyle(value); }
        }

        public bool Exclusive { get; set; }
        public bool Offline { get; set; }
        public bool HasError { get; set; }

        public string ToolTip
        {
            get { return look.ToolTip; }
            set { look.ToolTip = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ConsoleListView : ListView, ISupportInitialize, IConsoleControl
    {
        readonly ConsoleLook look;

        public ConsoleListView()
        {
            look = new ConsoleLook(this);
        }

        public BackgroundStyleType ConsoleBackStyle
        {
            get { return look.BackStyle; }
            set { look.SetBackStyle(value); }
        }

        public FontStyleType ConsoleFontStyle
        {
            get { return look.FontStyle; }
            set { look.SetFontStyle(value); }
        }

        public bool Exclusive { get; set; }
        public bool Offline { get; set; }

        public string ToolTip
        {
            get { return look.ToolTip; }
            set { look.ToolTip = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
