using System;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Toolbar of the FLR forms. Every button click raises ToolButtonClick with the clicked button
    /// as sender; the button's Name is its key.
    /// </summary>
    public class FLRToolBar : ToolStrip
    {
        /// <summary>
        /// Raised after a toolbar button was clicked. The form that owns the toolbar subscribes
        /// first, so it has handled the click before the console hears of it.
        /// </summary>
        public event EventHandler ToolButtonClick;

        public FLRToolBar()
        {
            this.GripStyle = ToolStripGripStyle.Hidden;
            // Buttons wrap onto more rows rather than overflow.
            this.LayoutStyle = ToolStripLayoutStyle.Flow;
        }

        /// <summary>
        /// Adds a text button under the given key.
        /// </summary>
        public ToolStripButton AddButton(string key, string text)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.Name = key;
            button.Click += new EventHandler(button_Click);
            this.Items.Add(button);
            return button;
        }

        private void button_Click(object sender, EventArgs e)
        {
            if (ToolButtonClick != null)
            {
                ToolButtonClick(sender, e);
            }
        }
    }
}
