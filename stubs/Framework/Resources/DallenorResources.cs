// Stand-in for the maker's resource framework: loads each part's string resources and the
// instrument enumeration files (ICS files) that the parts register, and looks texts up in them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Talrelor.DALLENOR
{
    public class DallenorResources
    {
        static readonly Dictionary<string, Dictionary<string, string>> icsFiles = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>The string resources named <paramref name="name"/> in the assembly's root namespace.</summary>
        public static ResourceManager Initialize(string name, Assembly a)
        {
            return new ResourceManager("Talrelor.DALLENOR." + name, a);
        }

        /// <summary>Looks a string up; an uninitialized manager is made for the calling assembly.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string resourceName, string name, Assembly assy, ref ResourceManager rm)
        {
            if (rm == null)
                rm = Initialize(name, assy ?? Assembly.GetCallingAssembly());
            return rm.GetString(resourceName) ?? resourceName;
        }

        /// <summary>Runs Initialize(Assembly) of the assembly's classes marked [InitializeResources], as a host
        /// does when it loads the assembly.</summary>
        public static void InitializeAssembly(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
                if (type.IsDefined(typeof(InitializeResourcesAttribute), false))
                    type.GetMethod("Initialize", new Type[] { typeof(Assembly) }).Invoke(null, new object[] { assembly });
        }

        /// <summary>Registers a detector's enumeration file under its token, once.</summary>
        public static void AddICSResources(string detectorType, string icsToken, string icsFileName)
        {
            lock (icsFiles)
            {
                if (icsFiles.ContainsKey(icsToken))
                    return;
                Dictionary<string, string> texts = new Dictionary<string, string>();
                XmlDocument doc = new XmlDocument();
                doc.Load(FindFile(icsFileName));
                foreach (XmlElement e in doc.SelectNodes("/Enumerations/Type/Value"))
                    texts[((XmlElement)e.ParentNode).GetAttribute("name") + "/" + e.GetAttribute("id")] = e.InnerText;
                icsFiles[icsToken] = texts;
            }
        }

        /// <summary>The text of enumeration value <paramref name="id"/> of <paramref name="typeName"/>; null when unknown.</summary>
        public static string GetICSEnumeration(string icsToken, string typeName, string id)
        {
            Dictionary<string, string> texts;
            string text;
            lock (icsFiles)
                return icsFiles.TryGetValue(icsToken, out texts) && texts.TryGetValue(typeName + "/" + id, out text) ? text : null;
        }

        static string FindFile(string fileName)
        {
            foreach (string dir in new[] { AppDomain.CurrentDomain.BaseDirectory, AppDomain.CurrentDomain.RelativeSearchPath,
                Path.GetDirectoryName(typeof(DallenorResources).Assembly.Location) })
                if (dir != null && File.Exists(Path.Combine(dir, fileName)))
                    return Path.Combine(dir, fileName);
            throw new FileNotFoundException("Enumeration file not found", fileName);
        }
    }

    /// <summary>Marks a Resources class whose Initialize(Assembly) a host calls when it loads the assembly.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class InitializeResourcesAttribute : Attribute
    {
    }
}
