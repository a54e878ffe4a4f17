/*
 * Exposes instrument commands as SOAP web methods that forward each call to a .NET Remoting proxy
 * on the local machine.
 */
using System;
using System.Web.Services;

namespace Talrelor.DALLENOR
{
	public class FLRService : InstrWebControl
	{
		/// <summary>
		/// Set only by the BaseInstrCom getter, so that getter must run before any web method uses
		/// com.
		/// </summary>
		private FLRCom com;

		public FLRService()
		{
		}


		/// <summary>
		/// With OneWay, callers get no reply or fault from the forwarded call.
		/// </summary>
		[WebMethod]
		[System.Web.Services.Protocols.SoapDocumentMethod(OneWay = true)]
		public void ResetInstrument(string systemname)
		{
			com.ResetInstrument(systemname);
		}
		
		[WebMethod]
		public string GetControlStatusXml(string systemname)
		{
			return com.GetControlStatusXml(systemname);
		}
		
		[WebMethod]
		[System.Web.Services.Protocols.SoapDocumentMethod(OneWay = true)]
		public void LampOn(string systemname, bool on)
		{
			com.LampOn(systemname, on);
		}
		
		[WebMethod]
		[System.Web.Services.Protocols.SoapDocumentMethod(OneWay=true)]
		public void AutoZero(string systemname)
		{
			com.AutoZero(systemname);
		}

		protected override InstrCom BaseInstrCom
		{
			get
			{
				// Each read creates a fresh proxy and replaces com.
				com = (FLRCom)Activator.GetObject(typeof(FLRCom), "Tcp://localhost:8584/FLRCom");
				return com;
			}
		}
	}
}
