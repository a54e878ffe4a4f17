// Stand-in for the console's method editor, the part that edits the FLR detector's method
// parameters with the plug-in's parameter dialogs (FLRFilterPositionForm, FLRThermalCompensation):
// each dialog opens with the method's present value; the value chosen on OK becomes the method's
// and is shown in the menu and the status bar, Cancel leaves it as it was.
using System;
using System.Globalization;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR.ConsoleHost
{
    public class MethodParameters
    {
        const string Menu = "&Method parameters";

        public FLRFilterPosition FilterPosition = FLRFilterPosition.ORDER_SORTING;
        public float CompensationFactor = 2.0f;
        public bool CompensationEnabled = true;

        readonly ConsoleForm console;
        readonly ToolStripItem filterPositionItem;
        readonly ToolStripItem thermalCompensationItem;

        public MethodParameters(ConsoleForm console)
        {
            this.console = console;
            filterPositionItem = console.AddMenuItem(Menu, string.Empty, delegate { EditFilterPosition(); });
            thermalCompensationItem = console.AddMenuItem(Menu, string.Empty, delegate { EditThermalCompensation(); });
            ShowValues();
        }

        public void EditFilterPosition()
        {
            using (FLRFilterPositionForm form = new FLRFilterPositionForm())
            {
                form.FilterPosition = FilterPosition;
                if (form.ShowDialog(console) == DialogResult.OK)
                {
                    FilterPosition = form.FilterPosition;
                    console.StatusText = ShowValues()[0];
                }
            }
        }

        public void EditThermalCompensation()
        {
            using (FLRThermalCompensation form = new FLRThermalCompensation())
            {
                form.CompensationFactor = CompensationFactor;
                form.CompensationEnabled = CompensationEnabled;
                if (form.ShowDialog(console) == DialogResult.OK)
                {
                    CompensationFactor = form.CompensationFactor;
                    CompensationEnabled = form.CompensationEnabled;
                    console.StatusText = ShowValues()[1];
                }
            }
        }

        /// <summary>Writes the method's values into the menu entries and returns them.</summary>
        string[] ShowValues()
        {
            string[] values = {
                "Filter position: " + FilterPosition,
                string.Format(CultureInfo.InvariantCulture, "Thermal compensation: {0} %/°C, {1}", CompensationFactor, CompensationEnabled ? "enabled" : "disabled") };
            filterPositionItem.Text = values[0] + "...";
            thermalCompensationItem.Text = values[1] + "...";
            return values;
        }
    }
}
