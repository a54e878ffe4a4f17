/*
 * Declares the COM-exposed panel class and the state it keeps between status refreshes: the lamp
 * images, the LED mask region, the remote instrument interface, the realtime thread and the labels
 * that show detector values.
 */
using System.Windows.Forms;
using Talrelor.DALLENOR;
using Crownwood.DotNetMagic.Controls;
using System.Drawing;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Control panel to provide status information and simple operator interaction.
    /// </summary>
    ///
    [System.Runtime.InteropServices.GuidAttribute("DDB0DE03-AA5F-4d30-AEE3-FA49D7594215")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
    public partial class FLRControlPanel : UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Lamp button images. The status handler picks one on each update from the remote lamp
        /// state and uses lampError for any state that is neither on nor off.
        /// </summary>
        private System.Drawing.Bitmap lampError;
        private System.Drawing.Bitmap lampOff;
        private System.Drawing.Bitmap lampOn;

        /// <summary>
        /// Region built from maskBmp and assigned to statusLed, so the LED picture is clipped to
        /// the mask shape.
        /// </summary>
        private System.Drawing.Region maskLEDRegion;
        private System.Drawing.Bitmap maskBmp;
        /// <summary>
        /// Copy of the remote exclusive flag, refreshed on each status update. It disables the lamp
        /// button and is passed on to the console controls.
        /// </summary>
        private bool Exclusive = false;

        private ConsoleLabel consoleLabel1;
        private System.Windows.Forms.PictureBox statusLed;
        private ConsoleLabel stateText;
        private string configID;
        /// <summary>
        /// Null until ConnectToServer or SetConfig finds the remote interface. The status, menu and
        /// lamp handlers check it before calling the instrument.
        /// </summary>
        private Talrelor.DALLENOR.Remote.IRemoteFLR iRemoteFLR = null;
        private RealtimeThread realtimeThread;
        /// <summary>
        /// Arguments of the last ConnectToServer call, reused by ReconnectToServer.
        /// </summary>
        private string theConsoleArgs;
        private ButtonWithStyle lampButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip1;
        private ConsoleStatusLED statusLEDResource;
        private bool useLongName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private bool roundedCorners;
        private ConsoleLabel emissionUnits;
        private ConsoleLabel excitationWavelengthLabel;
        private ConsoleLabel emissionWavelengthLabel;
        private ConsoleLabel excitationWavelength;
        private ConsoleLabel emissionWavelength;
        private ConsoleLabel emissionWavelengthUnits;
        private ConsoleLabel excitationWavelengthUnits;
        private ConsoleLabel gainLabel;
        private ConsoleLabel gain;
        private ConsoleLabel emissionUnitsLabel;
        private ConsoleLabel modeLabel;
        private ConsoleLabel mode;
        private Crownwood.DotNetMagic.Menus.PopupMenu popup;
    }
}
