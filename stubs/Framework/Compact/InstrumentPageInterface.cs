// Stand-in for the compact framework's instrument page interface: what an instrument hands the
// compact shell (its main menu item and its page) and the web service proxy the page talks to.
using System.Web.Services.Protocols;
using System.Windows.Forms;

namespace Talrelor.DALLENOR.CompactUtilities
{
    public class InstrumentPageInterface
    {
        string serviceIPAddress;
        readonly BaseMenuItem mainMenuItem = new BaseMenuItem();

        public InstrumentPageInterface(string ipaddress)
        {
            ServiceIPAddress = ipaddress;
        }

        /// <summary>The instrument's web service address, host[:port]; setting it points the proxy there.</summary>
        public string ServiceIPAddress
        {
            get { return serviceIPAddress; }
            set
            {
                serviceIPAddress = value;
                // The derived constructor sets the file name and proxy after the base one has run.
                if (GenericInstrumentControl != null && ServiceFilename != null)
                    GenericInstrumentControl.Url = "http://" + value + "/ICSWebServices/" + ServiceFilename;
            }
        }

        /// <summary>The service's file under /ICSWebServices/, e.g. "ACQ-FLR.asmx".</summary>
        public string ServiceFilename { get; set; }

        /// <summary>The proxy of the instrument's web service.</summary>
        public SoapHttpClientProtocol GenericInstrumentControl { get; set; }

        /// <summary>Put before the instrument's messages in the shell's status line.</summary>
        public string StatusPrefix { get; set; }

        /// <summary>Orders the instruments' messages in the shell's status line; higher goes first.</summary>
        public int StatusPriority { get; set; }

        /// <summary>The page the shell shows for this instrument.</summary>
        public Control PageControlInstance { get; set; }

        /// <summary>The instrument's entry in the shell's main menu.</summary>
        public BaseMenuItem MainMenuItem
        {
            get { return mainMenuItem; }
        }
    }
}
