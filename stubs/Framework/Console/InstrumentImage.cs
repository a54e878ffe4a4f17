// Stand-in for the maker's instrument picture (Talrelor.DALLENOR.InstrumentImage, base of each
// plug-in's image in the console's system view): the instrument's bitmap, lit while the mouse is
// over it, with status LEDs drawn at given points.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    public class InstrumentImage : UserControl
    {
        protected PictureBox pictureBox;
        protected Bitmap bitmap;
        protected Bitmap bitmapHighLighted;
        protected PictureBox[] leds;
        protected Point[] ledLocations;
        readonly ToolTip toolTip = new ToolTip();
        readonly ConsoleStatusLED ledImages = new ConsoleStatusLED();

        public InstrumentImage(string moduleName)
        {
            AccessibleName = moduleName;
        }

        protected string ToolTipText
        {
            set { toolTip.SetToolTip(pictureBox ?? (Control)this, value); }
        }

        /// <summary>Shows the bitmap, hooks the highlight and places the <paramref name="ledCount"/> LEDs.</summary>
        protected void InitializeBase(int ledCount)
        {
            pictureBox.Image = bitmap;
            pictureBox.MouseEnter += delegate { pictureBox.Image = bitmapHighLighted ?? bitmap; };
            pictureBox.MouseLeave += delegate { pictureBox.Image = bitmap; };
            for (int i = 0; i < ledCount && i < leds.Length; i++)
            {
                leds[i].Location = ledLocations[i];
                leds[i].Image = ledImages.LEDBitmap(LED.Mode.Off);
                leds[i].BringToFront();
            }
        }

        /// <summary>One LED state text ("Off", "Green", "Red" ...) per LED, in order.</summary>
        public void UpdateLedStates(string[] states)
        {
            for (int i = 0; i < states.Length && leds != null && i < leds.Length; i++)
                leds[i].Image = ledImages.LEDBitmap(LED.FromState(states[i]));
        }
    }
}
