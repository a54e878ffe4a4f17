/*
 * Runs the instrument server end to end over hand-built SOAP requests. One shared fixture
 * publishes the FLRCom remoting channel and starts the HTTP listener on a loopback port, and tears
 * both down when the collection ends. Each test posts an envelope with WebClient and reads back
 * the method's Result element. OneWay methods answer before the server acts, so tests poll
 * GetControlStatusXml until the expected field appears. The constructor resets the simulated
 * detector singleton so that every test starts from the same state.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Threading;
using System.Xml;
using Talrelor.DALLENOR.InstrumentServer;
using Talrelor.DALLENOR.Simulation;
using Xunit;

namespace FLR.Tests
{
    /// <summary>The instrument server as its program runs it: FLRCom on tcp 8584, ACQ-FLR.asmx on a free loopback port.</summary>
    public class InstrumentServerFixture : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the remoting channel is published
        /// before the HTTP listener starts; Dispose closes the listener first and then unregisters
        /// the channel.
        /// </summary>
        readonly IChannel channel = Program.PublishFLRCom();
        readonly HttpListener listener;
        public readonly string Url;

        public InstrumentServerFixture()
        {
            // Binding to port 0 makes the OS pick a free port. The probe is stopped at once so
            // that Program.Serve can bind the same number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener = Program.Serve(port);
            Url = "http://127.0.0.1:" + port + Program.VirtualDir + "ACQ-FLR.asmx";
        }

        public void Dispose()
        {
            listener.Close();
            ChannelServices.UnregisterChannel(channel);
        }
    }

    /// <summary>
    /// xUnit creates one InstrumentServerFixture for every class marked with this collection name
    /// and does not run those classes in parallel, because they share the simulator singleton and
    /// the published channel.
    /// </summary>
    [CollectionDefinition("InstrumentServer")]
    public class InstrumentServerCollection : ICollectionFixture<InstrumentServerFixture>
    {
    }

    [Collection("InstrumentServer")]
    public class FLRServiceTests
    {
        readonly string url;

        public FLRServiceTests(InstrumentServerFixture server)
        {
            url = server.Url;
            // xUnit builds a new instance of the class for each test, so this reset runs before
            // every test; without it the lamp state and the auto-zero offset would carry over from
            // one test to the next.
            SimulatedFLR.Instance.Reset();
        }

        /// <summary>A SOAP call as the 002 proxy makes it; returns the result text, null for a OneWay method.</summary>
        string Call(string method, string args = "")
        {
            using (WebClient web = new WebClient())
            {
                web.Headers["Content-Type"] = "text/xml; charset=utf-8";
                web.Headers["SOAPAction"] = "\"http://tempuri.org/" + method + "\"";
                // Every envelope passes systemname FLR as its first parameter; args is pasted in
                // unescaped, so callers pass ready-made elements such as <on>true</on>.
                string reply = web.UploadString(url, "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
                    + method + " xmlns=\"http://tempuri.org/\"><systemname>FLR</systemname>" + args + "</" + method + "></soap:Body></soap:Envelope>");
                // An empty reply body is treated as a OneWay method and gives null, which must not
                // be passed to Page.
                if (reply.Length == 0)
                    return null;
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(reply);
                // For GetControlStatusXml this picks out GetControlStatusXmlResult; its inner text
                // is itself an XML document, which Page parses again. Indexing [0] throws if the
                // element is absent.
                return doc.GetElementsByTagName(method + "Result", "http://tempuri.org/")[0].InnerText;
            }
        }

        static XmlElement Page(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        /// <summary>OneWay calls return before the server acts: reads the status until it holds or 5 s pass.</summary>
        XmlElement Poll(Func<XmlElement, bool> holds)
        {
            // The status is read once before the loop, so a condition that already holds costs one
            // call; otherwise it is re-read every 50 ms until 5000 ms have passed. The last status
            // is returned even if the condition never held, so the caller's assert reports the
            // failure.
            Stopwatch watch = Stopwatch.StartNew();
            XmlElement status = Page(Call("GetControlStatusXml"));
            while (!holds(status) && watch.ElapsedMilliseconds < 5000)
            {
                Thread.Sleep(50);
                status = Page(Call("GetControlStatusXml"));
            }
            return status;
        }

        static double Energy(XmlElement status)
        {
            // The invariant culture makes a decimal point parse the same way on any machine
            // locale.
            return double.Parse(status["crl_EnergyStatus"].InnerText, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void LampOnSwitchesTheLampBothWays()
        {
            Call("LampOn", "<on>true</on>");
            Assert.Equal("On", Poll(s => s["lsc_Lamp"].InnerText == "On")["lsc_Lamp"].InnerText);
            Call("LampOn", "<on>false</on>");
            Assert.Equal("Off", Poll(s => s["lsc_Lamp"].InnerText == "Off")["lsc_Lamp"].InnerText);
        }

        [Fact]
        public void AutoZeroShowsInTheNextStatus()
        {
            Call("LampOn", "<on>true</on>");
            // The energy must first rise above 100 with the lamp on; otherwise the near-zero check
            // after AutoZero could pass without the zero having done anything.
            Assert.True(Energy(Poll(s => Energy(s) > 100)) > 100);
            Call("AutoZero");
            Assert.InRange(Energy(Poll(s => Math.Abs(Energy(s)) < 5)), -5, 5);
        }

        [Fact]
        public void ResetInstrumentReturnsTheResetState()
        {
            // The constructor has just reset the simulator, so the status read before any command
            // serves as the baseline for the reset state.
            XmlElement reset = Page(Call("GetControlStatusXml"));
            Call("LampOn", "<on>true</on>");
            Assert.Equal("On", Poll(s => s["lsc_Lamp"].InnerText == "On")["lsc_Lamp"].InnerText);
            Call("AutoZero");
            Assert.True(Energy(Poll(s => Math.Abs(Energy(s)) < 5)) < 5);

            Call("ResetInstrument");
            // Waiting for the lamp to read Off shows that the OneWay reset has taken effect before
            // the fields are compared.
            XmlElement status = Poll(s => s["lsc_Lamp"].InnerText == "Off");
            foreach (string name in new[] { "crl_State", "lsc_Lamp", "crl_GainStatus", "crl_ExcitationStatus", "crl_EmissionStatus", "crl_ModeStatus" })
                Assert.Equal(reset[name].InnerText, status[name].InnerText);
            Assert.Equal("Idle", status["crl_State"].InnerText);
            // The auto-zero offset is gone too: with the lamp off the energy is dark noise, not minus the lamp.
            Assert.InRange(Energy(status), 0, 5);
        }

        [Fact]
        public void GetPageControlDefaultsXmlReturnsTheFLRControlDefaults()
        {
            // The root element of the returned defaults document is named after the requested page
            // control, which is what the next assert checks.
            XmlElement defaults = Page(Call("GetPageControlDefaultsXml", "<pagecontrolname>FLRControl</pagecontrolname>"));
            Assert.Equal("FLRControl", defaults.Name);
            Assert.Equal("nm", defaults["cl_ExcitationUnits"].InnerText);
            Assert.Equal("Gain", defaults["cl_Gain"].InnerText);
        }
    }
}
