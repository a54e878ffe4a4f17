/*
 * Sets up one resource manager for this assembly on first use, registering the ICS resource file,
 * and then resolves strings through the base class lookup.
 */
using System.Reflection;
using System.Resources;

namespace Talrelor.DALLENOR
{
    [InitializeResources]
    internal class Resources : DallenorResources
    {
        const string name = "RemoteFLR";
        const string type = "ACQ-FLR";
        const string icsToken = "DallenorFLR";
        const string icsResourceFileName = "DallenorFLR-Resource-r100.xml";

        static ResourceManager rm = null;
        static Assembly assy = null;
        public static new void Initialize(Assembly a)
        {
            // The null check makes setup run once, so later calls, including each GetString,
            // return at once.
            if (rm == null)
            {
                assy = a;
                rm = Initialize(name, assy);
                AddICSResources(type, icsToken, icsResourceFileName);
            }
        }
        public static new string GetString(string resourceName)
        {
            // Lookups work without explicit setup; the executing assembly is used only if nothing
            // initialized first.
            Initialize(Assembly.GetExecutingAssembly());
            return GetString(resourceName, name, assy, ref rm);
        }
    }
}
