// Stand-in for the maker's instrument web-service base classes: an instrument's ASMX service
// derives from InstrWebControl, which reaches the instrument server's InstrCom object.
using System;
using System.Web.Services;

namespace Talrelor.DALLENOR
{
    public abstract class InstrWebControl : WebService
    {
        protected InstrWebControl()
        {
            // Reading the instrument's server object before any web method runs lets the derived
            // service keep it.
            InstrCom com = BaseInstrCom;
        }

        /// <summary>The instrument server's object behind this service.</summary>
        protected abstract InstrCom BaseInstrCom { get; }

        [WebMethod]
        public string GetPageControlDefaultsXml(string systemname, string pagecontrolname)
        {
            return BaseInstrCom.GetPageControlDefaultsXml(systemname, pagecontrolname);
        }
    }

    /// <summary>An instrument server's remoting object.</summary>
    public abstract class InstrCom : MarshalByRefObject
    {
        public abstract string GetPageControlDefaultsXml(string systemname, string pagecontrolname);

        /// <summary>Published objects live as long as the server.</summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
