using System.Windows.Forms;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;
using Talrelor.DALLENOR.Simulation;
using Xunit;

namespace FLR.Tests
{
    public class ConsolePluginTests
    {
        [Fact]
        public void ConsoleGetsTheLongNamedPanelsOfTheDetectorItInitialized()
        {
            string id = "ACQ-FLR#" + SimulatedFLR.Instance.SerialNumber;
            Globals.Remote = new Connection().CreateRemoteSystem("");
            FLRFormManager manager = new FLRFormManager();
            manager.UseLongName = true;
            manager.Initialize(id, null, null, null);

            Assert.Equal(id, manager.InstrumentId);
            Assert.Contains(SimulatedFLR.Instance.SerialNumber, manager.TopFormNodeName);
            Assert.Equal(manager.TopFormNodeName, ((IRemoteFLR)manager.Instrument).Name);
            using (UserControl panel = manager.ControlPanel)
            using (UserControl status = manager.StatusControl)
            using (InstrumentImage image = manager.Image)
            {
                Assert.Equal(manager.TopFormNodeName, panel.Controls["consoleLabel1"].Text);
                Assert.Same(Globals.Remote, Globals.s_IRemote);
            }
        }
    }
}
