// Stand-in for the maker's console look (Talrelor.DALLENOR.ConsoleStyles, BackgroundStyleType,
// FontStyleType, ConsoleFontDef, LED, ConsoleStatusLED): background colours and fonts by style
// name, rounded corners, bitmap regions and drawn status LEDs.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>Background styles of console controls (the union of the names the plug-ins use).</summary>
    public enum BackgroundStyleType
    {
        Normal, Argon, BASE_DIALOG, Blue, Blue1, Blue2, Border, Button, ButtonBack, ButtonBackground, Content, Control,
        ControlBackground, DarkBackground, Diagnostics, Dialog, EntryBorder, EntryBox, FORM, Form, FormGraden,
        Generic, Graphite, Input, Inverted, Light, NoticeBox, PanelBack, PopupBackground, Section,
        StandardConsoleDialog, StandardConsoleDialogWithRaisedGroupBox, StandardConsoleWindow, Status,
        Transparent, TransparentBackground, TruePageBack, WindowSheet
    }

    /// <summary>Font styles of console controls (the union of the names the plug-ins use).</summary>
    public enum FontStyleType
    {
        Text, BodyFont, Bold, BoldButton, BoldDefault, BoldItalic, BoldListLabel, BoldPlotTitleOneLine, BoldSans,
        BoldSans8, BoldSubscript, BoldUnderline, Button, ButtonBold, ButtonFont, ButtonStandard, ConsoleButton,
        ConsoleGenericDescription, ConsoleLabelCounter, ConsoleLabelGeneric, ConsoleLabelResultsData,
        ConsoleLabelResultsHdr, ConsoleLabelResultsResult, ContentLabel, ContentsFont, ContentsUntrimmedFont,
        ControlData, ControlDataSmall, ControlLabel, CounterLabelBold, Data, DataFont, DataLabelFont,
        DataTableFont, DescriptionLargeBold, DescriptionMediumBold, DescriptionMediumBoldInverted,
        DescriptionSmallInverted, ERROR, EntryContent, ErrorData, FormSubTitle, GenericFont, GreenStatus,
        GreetingBoldLargeBlue, GroupControlCurrentValueSmall, GroupControlFullText, GroupControlFullTextSmall,
        GroupControlLabel, GroupControlParameter, GroupControlSubTitleSmall, GroupControlTitle, HeaderFont,
        InfoErrorText, InfoText, Instruction, InstructionBold, Italic, ItalicBold, LVCellFont, LabelContent,
        LargeBold, NormalData, NormalNoesis, NormalSans, NumbersFont, SYSTEM_INIT, SmallBoldItalic, Status,
        SubHeadingBold, TableCellContent, TableFont, TapeFont, UnderlineSans, XLargeBoldItalic
    }

    public static class ConsoleStyles
    {
        /// <summary>The console's dialog background.</summary>
        public static readonly Color DialogBack = Color.FromArgb(213, 223, 238);
        /// <summary>The background of panels and control panels.</summary>
        public static readonly Color PanelBack = Color.FromArgb(226, 234, 243);

        public static Color BackColor(BackgroundStyleType style)
        {
            string name = style.ToString();
            if (name.Contains("Dark") || name.Contains("Inverted"))
                return Color.FromArgb(150, 164, 186);
            if (name == "Graphite")
                return Color.FromArgb(190, 196, 204);
            if (name.StartsWith("Button"))
                return SystemColors.Control;
            if (name.StartsWith("Entry") || name == "Input" || name == "WindowSheet" || name == "TruePageBack")
                return Color.White;
            if (name.Contains("Panel") || name == "FormGraden" || name == "Argon" || name == "Section" || name == "Content" || name == "Status" || name == "Light")
                return PanelBack;
            return DialogBack;
        }

        /// <summary>Gives the control the background of <paramref name="style"/>.</summary>
        public static void ChangeBackground(Control control, BackgroundStyleType style)
        {
            if (style == BackgroundStyleType.Transparent || style == BackgroundStyleType.TransparentBackground)
            {
                if (control.Parent != null)
                    control.BackColor = control.Parent.BackColor;
                return;
            }
            control.BackColor = BackColor(style);
        }

        /// <summary>The font of <paramref name="style"/>, derived from <paramref name="baseFont"/>.</summary>
        public static Font GetFont(FontStyleType style, Font baseFont)
        {
            string name = style.ToString();
            FontStyle fontStyle = FontStyle.Regular;
            if (name.Contains("Bold") || name.Contains("Title") || name.Contains("Hdr") || name.StartsWith("Header") || name == "ERROR")
                fontStyle |= FontStyle.Bold;
            if (name.Contains("Italic"))
                fontStyle |= FontStyle.Italic;
            if (name.Contains("Underline"))
                fontStyle |= FontStyle.Underline;
            float size = 8.25f;
            if (name.StartsWith("XLarge"))
                size = 14f;
            else if (name.Contains("Large") || name.Contains("Title"))
                size = 10f;
            else if (name.Contains("Small"))
                size = 7f;
            return new Font(baseFont.FontFamily, size, fontStyle);
        }

        /// <summary>True for the styles that show an error.</summary>
        public static bool IsError(FontStyleType style)
        {
            return style == FontStyleType.ERROR || style == FontStyleType.InfoErrorText || style == FontStyleType.ErrorData;
        }

        /// <summary>The region of the pixels of <paramref name="bitmap"/> that are not <paramref name="key"/>
        /// (or, with <paramref name="excludeKey"/> false, that are).</summary>
        public static Region GetRegion(Bitmap bitmap, Color key, bool excludeKey)
        {
            GraphicsPath path = new GraphicsPath();
            int keyArgb = key.ToArgb();
            for (int y = 0; y < bitmap.Height; y++)
            {
                int x = 0;
                while (x < bitmap.Width)
                {
                    while (x < bitmap.Width && (bitmap.GetPixel(x, y).ToArgb() == keyArgb) == excludeKey)
                        x++;
                    int start = x;
                    while (x < bitmap.Width && (bitmap.GetPixel(x, y).ToArgb() == keyArgb) != excludeKey)
                        x++;
                    if (x > start)
                        path.AddRectangle(new Rectangle(start, y, x - start, 1));
                }
            }
            return new Region(path);
        }

        /// <summary>Clips the control to a rectangle with rounded corners.</summary>
        public static void MakeRoundedCorners(Control control)
        {
            const int r = 8;
            Rectangle b = new Rectangle(0, 0, control.Width, control.Height);
            if (b.Width <= 2 * r || b.Height <= 2 * r)
                return;
            GraphicsPath path = new GraphicsPath();
            path.AddArc(b.Left, b.Top, 2 * r, 2 * r, 180, 90);
            path.AddArc(b.Right - 2 * r, b.Top, 2 * r, 2 * r, 270, 90);
            path.AddArc(b.Right - 2 * r, b.Bottom - 2 * r, 2 * r, 2 * r, 0, 90);
            path.AddArc(b.Left, b.Bottom - 2 * r, 2 * r, 2 * r, 90, 90);
            path.CloseFigure();
            control.Region = new Region(path);
        }
    }

    /// <summary>Fonts given as resource texts.</summary>
    public static class ConsoleFontDef
    {
        /// <summary>A size such as "8.25" (invariant culture).</summary>
        public static float GetFontSize(string size)
        {
            return float.Parse(size, NumberFormatInfo.InvariantInfo);
        }

        /// <summary>A style such as "Regular" or "Bold, Italic".</summary>
        public static FontStyle GetFontStyle(string style)
        {
            return (FontStyle)Enum.Parse(typeof(FontStyle), style, true);
        }
    }

    public class LED
    {
        public enum Mode
        {
            Mask,
            Off,
            On_Green,
            Flashing_Green,
            On_Red,
            Flashing_Red,
            Visual_Identify
        }

        /// <summary>The mode of an LED state text: "Off", "Green", "Green Flashing", "Red", "Red Flashing", "Visual Identify".</summary>
        public static Mode FromState(string state)
        {
            switch (state)
            {
                case "Green": return Mode.On_Green;
                case "Green Flashing": return Mode.Flashing_Green;
                case "Red": return Mode.On_Red;
                case "Red Flashing": return Mode.Flashing_Red;
                case "Visual Identify": return Mode.Visual_Identify;
                default: return Mode.Off;
            }
        }
    }

    /// <summary>Draws the status LED bitmaps: a round lamp on black (the mask is white on black).</summary>
    public class ConsoleStatusLED
    {
        public const int Size = 16;

        public Bitmap LEDBitmap(LED.Mode mode)
        {
            Bitmap bitmap = new Bitmap(Size, Size);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Black);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (Brush brush = new SolidBrush(LampColor(mode)))
                    g.FillEllipse(brush, 1, 1, Size - 3, Size - 3);
                if (mode == LED.Mode.Flashing_Green || mode == LED.Mode.Flashing_Red || mode == LED.Mode.Visual_Identify)
                    g.DrawEllipse(Pens.Yellow, 3, 3, Size - 7, Size - 7);
            }
            return bitmap;
        }

        static Color LampColor(LED.Mode mode)
        {
            switch (mode)
            {
                case LED.Mode.Mask: return Color.White;
                case LED.Mode.On_Green:
                case LED.Mode.Flashing_Green: return Color.LimeGreen;
                case LED.Mode.On_Red:
                case LED.Mode.Flashing_Red: return Color.Red;
                case LED.Mode.Visual_Identify: return Color.DodgerBlue;
                default: return Color.DimGray;
            }
        }
    }
}
