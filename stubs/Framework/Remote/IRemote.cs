// Stand-in for the maker's remote-system interfaces (Talrelor.DALLENOR.Remote): how a console
// plug-in reaches the instrument server's system and the instruments in it. Members are the ones
// the plug-ins call. The simulated system in Detector/SimulatedRemote.cs implements them.
namespace Talrelor.DALLENOR.Remote
{
    /// <summary>An instrument of the system: takes XML commands.</summary>
    public interface IInstrumentBase
    {
        /// <summary>Runs a command given as XML (e.g. "&lt;IsNanoPump/&gt;"); true when the instrument answers yes.</summary>
        bool DoCommand(string xml);
    }

    /// <summary>A connection to a remote system (what Connection.CreateRemoteSystem returns, kept in Globals.Remote).</summary>
    public interface IRemote
    {
        /// <summary>The instrument with this id (e.g. "ACQ-FLR#F0042"), or null.</summary>
        IInstrumentBase GetRemoteInterface(string id);

        /// <summary>The instrument of this configuration id (e.g. "ACQ-FLR") that a control panel drives, or null.</summary>
        IInstrumentBase GetControlPanelRemoteInterface(string id);

        IRemoteSystem RemoteSystem { get; }
    }

    /// <summary>The system as a whole: its configuration, its instruments and its log context.</summary>
    public interface IRemoteSystem
    {
        string SystemConfigXml { get; }

        string InstrumentList { get; }

        /// <summary>Pump number <paramref name="index"/>, or null when the system has none.</summary>
        IInstrumentBase Pump(int index);

        /// <summary>Where and for whom LogWriter writes the system's logs.</summary>
        LogContext GetContext();
    }

    /// <summary>A leak detector an instrument carries (the console's leak detector controls read it).</summary>
    public interface ILeakDetector
    {
        /// <summary>LED state of leak detector <paramref name="index"/>: "Off", "Green", "Red" ... as IRemoteFLR.LedState.</summary>
        string LeakDetectorLedState(int index);
    }
}
