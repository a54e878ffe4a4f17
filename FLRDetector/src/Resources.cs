namespace Talrelor.DALLENOR
{
    using System;
    using System.Reflection;
    using System.Resources;



    /// <summary>
    /// This class contains various string constants.
    /// </summary>
    [InitializeResourcesAttribute]
    internal class Resources: DallenorResources
    {
        #region String Constants

        /// <summary>
        /// Resource name.
        /// </summary>
        private const string name = "FLRDetector";
        /// <summary>
        /// Detector type for installing FLR specific enumerations.
        /// </summary>
        private const string FLRType = "ACQ-FLR"; 
        /// <summary>
        /// Name used to look in Localization Instruments config file.
        /// </summary>
        private const string icsToken = "DallenorFLR";
        /// <summary>
        /// FLR specific enumrations file base name.
        /// </summary>
        private const string icsResourceFileName = "DallenorFLR-Resource-r100.xml";
        /// <summary>
        /// The ResourceManager for this assembly
        /// </summary>
        private static ResourceManager rm = null;
        /// <summary>
        /// The assembly containing the resources
        /// </summary>
        private static Assembly assy = null;
        #endregion
        
        /// <summary>
        /// Initialize the resource handling for this assembly
        /// </summary>
        /// <param name="a"> The assembly containing the resources</param>
        public static void Initialize(Assembly a)
        {
            // The null check on rm makes this run once; later calls keep the first assembly and do
            // not register the enumeration file again.
            if (rm == null)
            {
                assy = a;
                rm = DallenorResources.Initialize(name, assy);
                // Runs only on the first call, so the FLR enumerations are registered a single
                // time under the detector type and token.
                DallenorResources.AddICSResources(FLRType, icsToken,  icsResourceFileName);
            }
        }

        /// <summary>
        /// Retreive the localized strings corresponding to the supplied string constant.
        /// </summary>
        /// <param name="resourceName">The given resource name</param>
        /// <returns>The corresponding localized string</returns>
        public static String GetString(string resourceName)
        {
          // rm is passed by ref, so the base class may set or replace the shared ResourceManager;
          // before Initialize, assy is still null.
          return DallenorResources.GetString(resourceName, name, assy, ref rm);
        }

        /// <summary>
        /// Looks up a detector enumeration value by type name and id in the file registered under
        /// icsToken during Initialize.
        /// </summary>
        public static String GetICSEnumeration(string typeName, string id)
        {
            return DallenorResources.GetICSEnumeration(icsToken, typeName, id);
        }
    }
}
