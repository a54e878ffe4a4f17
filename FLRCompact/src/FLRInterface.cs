/*
 * Builds the FLR instrument's menu entry and page, and sends the menu's commands to a SOAP proxy
 * rather than to in-process code. The constructor creates one FLRService proxy and hands that same
 * object to the base class as GenericInstrumentControl and to the FLRControl page, so the page and
 * the menu handlers share one proxy. It then adds three sub-items: auto-zero, lamp toggle and
 * reset. Clicking the main item rewrites the lamp item's text from the page's ILamp state.
 * Selecting a sub-item sends a one-way call that carries the page's system name.
 */
using System;
using System.Windows.Forms;
using Talrelor.DALLENOR.CompactUtilities;
using Talrelor.DALLENOR.FLRWebReference;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// FLR's embedded instrument interface actually uses a web reference rather than code that
    /// is running in-process.
    /// </summary>
    public class FLRInterface : InstrumentPageInterface
    {
        /******* Fields *******/

        BaseMenuItem mi_ResetInstrument;
        BaseMenuItem mi_ToggleLamp;
        BaseMenuItem mi_AutoZero;
        /// <summary>
        /// Each FLRInterface has its own proxy, and hands it to its page.
        /// </summary>
        public FLRService InstrumentControl;



        /******* Constructor, public functions *******/

        public FLRInterface() : this("192.168.0.1") { }

        public FLRInterface(string ipaddress) : base(ipaddress) {
            ServiceFilename = "ACQ-FLR.asmx";
            StatusPrefix = "FLR:";
            StatusPriority = 6;

            // The proxy must exist before the page is built, because FLRControl receives it in its
            // constructor.
            InstrumentControl = new FLRService();
            // Both fields refer to one proxy object, so a change made through either one is seen
            // through the other.
            GenericInstrumentControl = InstrumentControl;
            // The address is assigned only after both proxy fields are set; the same ipaddress
            // also went to the base constructor.
            ServiceIPAddress = ipaddress;

            PageControlInstance = new FLRControl(InstrumentControl);
            MainMenuItem.MainControl = (BasePageControl) PageControlInstance;
            MainMenuItem.Text = Resources.GetString("DefaultShortName"); 
            MainMenuItem.MenuInfo = Resources.GetString("DefaultLongName");
            MainMenuItem.Click += new BaseMenuItem.ClickEventHandler(MainMenuItem_Click);

            mi_AutoZero = new BaseMenuItem();
            // Auto-zero starts disabled, and nothing in this class enables it.
            mi_AutoZero.Enabled = false;
            mi_AutoZero.Text = Resources.GetString("MenuItem_AutoZero");
            mi_AutoZero.Select += new BaseMenuItem.SelectEventHandler(mi_AutoZero_Select);
            MainMenuItem.MenuItems.Add(mi_AutoZero);

            mi_ToggleLamp = new BaseMenuItem();
            mi_ToggleLamp.Enabled = true; 
            // The starting text offers to turn the lamp on; MainMenuItem_Click replaces it with
            // the real state each time the main item is clicked.
            mi_ToggleLamp.Text = Resources.GetString("MenuItem_LampOn");
            mi_ToggleLamp.Select += new BaseMenuItem.SelectEventHandler(mi_ToggleLamp_Select);
            MainMenuItem.MenuItems.Add(mi_ToggleLamp);

            mi_ResetInstrument = new BaseMenuItem();
            // Reset is the only sub-item here marked as usable while offline.
            mi_ResetInstrument.OfflineEnabled = true;
            mi_ResetInstrument.Text = StandardResources.GetString("MenuItem_ResetInstrument");
            mi_ResetInstrument.Select += new BaseMenuItem.SelectEventHandler(mi_ResetInstrument_Select);
            MainMenuItem.MenuItems.Add(mi_ResetInstrument);
        }



        /******* Event Handlers *******/

        //Update the text according to status of lamp.
        void MainMenuItem_Click(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if the page does not implement ILamp.
            ILamp lamp = (ILamp) PageControlInstance;
            if (lamp.LampOn) mi_ToggleLamp.Text = Resources.GetString("MenuItem_LampOff");
            else mi_ToggleLamp.Text = Resources.GetString("MenuItem_LampOn");
        }

        void mi_ToggleLamp_Select(object sender, EventArgs e)
        {
            ILamp lamp = (ILamp) PageControlInstance;
            // The handler sends the opposite of the page's current state, so LampOn true sends
            // false. Because the call is one-way, the item text is not changed here; the next
            // main-item click refreshes it.
            InstrumentControl.LampOn(UpdatingPageControl.SystemName, !lamp.LampOn);
        }

        void mi_ResetInstrument_Select(object sender, EventArgs e)
        {
            // This is a one-way call: nothing comes back, so the menu cannot learn whether the
            // reset succeeded.
            InstrumentControl.ResetInstrument(UpdatingPageControl.SystemName); 
        }

        void mi_AutoZero_Select(object sender, EventArgs e)
        {
            // This is a one-way call, like reset; no result or server error returns to the menu.
            InstrumentControl.AutoZero(UpdatingPageControl.SystemName);
        }
    }
}
