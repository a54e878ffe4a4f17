// Stand-in for the maker's print document (Talrelor.DALLENOR.DallenorPrintDocument): a title, an
// optional header, then the texts and images added, laid out down the pages.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace Talrelor.DALLENOR
{
    public class DallenorPrintDocument : PrintDocument
    {
        readonly List<object> items = new List<object>();
        readonly List<Font> fonts = new List<Font>();
        readonly Font textFont = new Font(FontFamily.GenericSansSerif, 10f);
        readonly Font titleFont = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold);
        int next;

        public DallenorPrintDocument(string title)
            : this(title, null)
        {
        }

        public DallenorPrintDocument(string title, string header)
        {
            Last = this;
            DocumentName = title;
            Add(title, titleFont);
            if (!string.IsNullOrEmpty(header))
                Add(header, textFont);
        }

        /// <summary>The document made last (a test hook: what would print, without a printer).</summary>
        public static DallenorPrintDocument Last;

        /// <summary>The texts of the document, in order.</summary>
        public string Text
        {
            get { return string.Join("\n", items.FindAll(item => item is string).ConvertAll(item => (string)item)); }
        }

        public void AddText(string text)
        {
            Add(text, textFont);
        }

        public void AddText(string text, Font font)
        {
            Add(text, font);
        }

        /// <summary>Adds an image, scaled down to the page width when <paramref name="fitToWidth"/>.</summary>
        public void AddImage(Bitmap image, bool fitToWidth)
        {
            items.Add(image);
            fonts.Add(fitToWidth ? textFont : null);
        }

        void Add(object item, Font font)
        {
            items.Add(item);
            fonts.Add(font);
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            next = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            RectangleF area = e.MarginBounds;
            float y = area.Top;
            while (next < items.Count)
            {
                string text = items[next] as string;
                SizeF size;
                if (text != null)
                    size = e.Graphics.MeasureString(text, fonts[next], (int)area.Width);
                else
                {
                    Image image = (Image)items[next];
                    float scale = fonts[next] != null && image.Width > area.Width ? area.Width / image.Width : 1f;
                    size = new SizeF(image.Width * scale, image.Height * scale);
                }
                // An item taller than a whole page is printed cut rather than never.
                if (y + size.Height > area.Bottom && y > area.Top)
                    break;
                // Drawn from a point: a layout rectangle clips the text away on Mono's printer graphics.
                if (text != null)
                    e.Graphics.DrawString(text, fonts[next], Brushes.Black, area.Left, y);
                else
                    e.Graphics.DrawImage((Image)items[next], area.Left, y, size.Width, size.Height);
                y += size.Height;
                next++;
            }
            e.HasMorePages = next < items.Count;
        }
    }
}
