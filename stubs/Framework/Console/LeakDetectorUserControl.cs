// Stand-in for the maker's leak detector display (Talrelor.DALLENOR.LeakDetectorUserControl): the
// instrument's name and an LED for one of its leak detectors.
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
    public class LeakDetectorUserControl : UserControl
    {
        readonly Label caption = new Label();
        readonly PictureBox led = new PictureBox();
        readonly ConsoleStatusLED ledImages = new ConsoleStatusLED();

        public LeakDetectorUserControl()
        {
            led.Name = "led";
            led.Size = new Size(ConsoleStatusLED.Size, ConsoleStatusLED.Size);
            led.Location = new Point(4, 4);
            led.Image = ledImages.LEDBitmap(LED.Mode.Off);
            caption.Location = new Point(24, 4);
            caption.AutoSize = true;
            Controls.Add(led);
            Controls.Add(caption);
            Size = new Size(200, 24);
        }

        /// <summary>Which of the instrument's leak detectors this shows.</summary>
        public int Index { get; set; }

        public string InstrumentId { get; set; }

        public ILeakDetector LeakDetector { get; set; }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            caption.Text = Text;
        }

        /// <summary>The caption is the control's name (the instrument's product name).</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (caption.Text.Length == 0)
                caption.Text = Name;
        }

        /// <summary>Reads the leak detector's LED state; without a leak detector the LED is off.</summary>
        public void UpdateControl()
        {
            string state = LeakDetector == null ? "Off" : LeakDetector.LeakDetectorLedState(Index);
            led.Image = ledImages.LEDBitmap(LED.FromState(state));
        }
    }
}
