// Stand-in for a part of the ASP.NET runtime that Mono lacks: .NET runs a SOAP OneWay web method on a
// worker thread after answering the client, but Mono's WorkItem.Post throws, so the method never runs
// (and the extensions' AfterDeserialize stage never comes). This SOAP extension, set in the web.config
// that the build lays out in ICSWebServices, reads such a call's parameters from the request and runs
// the method on the thread pool, as .NET does.
using System;
using System.Reflection;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace Talrelor.DALLENOR.InstrumentServer
{
    public class OneWayExtension : SoapExtension
    {
        public override object GetInitializer(Type serviceType) { return null; }
        public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute) { return null; }
        public override void Initialize(object initializer) { }

        public override void ProcessMessage(SoapMessage message)
        {
            if (!(message is SoapServerMessage) || message.Stage != SoapMessageStage.BeforeDeserialize || !message.OneWay)
                return;
            long start = message.Stream.Position;
            XmlDocument request = new XmlDocument();
            request.Load(message.Stream);
            message.Stream.Position = start;

            // Envelope, Body, then the method's element holding one element per parameter.
            XmlElement call = (XmlElement)request.DocumentElement.LastChild.FirstChild;
            LogicalMethodInfo method = message.MethodInfo;
            object[] values = new object[method.InParameters.Length];
            for (int i = 0; i < values.Length; i++)
            {
                ParameterInfo p = method.InParameters[i];
                XmlElement e = call[p.Name, call.NamespaceURI];
                if (e != null)
                    values[i] = new XmlSerializer(p.ParameterType, new XmlRootAttribute(p.Name) { Namespace = call.NamespaceURI }).Deserialize(new XmlNodeReader(e));
            }
            ThreadPool.QueueUserWorkItem(state =>
            {
                // A new service object per call, as ASP.NET makes; as in .NET, a failure reaches no client.
                try { method.Invoke(Activator.CreateInstance(method.DeclaringType), values); }
                catch (Exception e) { Console.Error.WriteLine(e); }
            });
        }
    }
}
