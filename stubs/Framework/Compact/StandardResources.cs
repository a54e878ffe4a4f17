// Stand-in for the compact framework's shared strings (menu texts common to every instrument).
using System.Resources;

namespace Talrelor.DALLENOR.CompactUtilities
{
    public class StandardResources
    {
        static ResourceManager rm;

        public static string GetString(string resourceName)
        {
            return DallenorResources.GetString(resourceName, "StandardResources", typeof(StandardResources).Assembly, ref rm);
        }
    }
}
