// Stand-in for the maker's small console helpers (Talrelor.DALLENOR.EnglishResourceContext,
// ComHelper, Utilities).
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;

namespace Talrelor.DALLENOR
{
    /// <summary>While it lives, resources are read in English (the current UI culture is en-US).</summary>
    public class EnglishResourceContext : IDisposable
    {
        readonly CultureInfo previous;

        public EnglishResourceContext()
        {
            previous = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentUICulture = previous;
        }
    }

    /// <summary>COM registration helpers for controls hosted in web pages.</summary>
    public static class ComHelper
    {
        // Component categories "safe for scripting" and "safe for initialization".
        const string SafeForScripting = "{7DD95801-9882-11CF-9FA9-00AA006C42C4}";
        const string SafeForInitializing = "{7DD95802-9882-11CF-9FA9-00AA006C42C4}";

        public static void RegisterSafeForScripting(Type t)
        {
            using (RegistryKey categories = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + t.GUID.ToString("B") + @"\Implemented Categories"))
            {
                categories.CreateSubKey(SafeForScripting).Close();
                categories.CreateSubKey(SafeForInitializing).Close();
            }
        }

        public static void UnregisterSafeForScripting(Type t)
        {
            string key = @"CLSID\" + t.GUID.ToString("B") + @"\Implemented Categories";
            using (RegistryKey categories = Registry.ClassesRoot.OpenSubKey(key, true))
            {
                if (categories == null)
                    return;
                categories.DeleteSubKey(SafeForScripting, false);
                categories.DeleteSubKey(SafeForInitializing, false);
            }
        }
    }

    public static class Utilities
    {
        /// <summary>Loads the console's common assemblies (images, forms) that plug-ins load resources from.</summary>
        public static void DemandLoad()
        {
            Assembly.Load("Talrelor.DALLENOR.CommonForms");
        }
    }
}
