using System.Reflection;
using System.Resources;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Encapsulates resource lookup for the language we are using at the moment, and also provides the
	/// names of resources.
	/// </summary>
internal class Resources : DallenorResources
{
	#region Fields
	private const string name = "FLRDetector";
	private const string nameICS = "FLRDetectorICS";
	private static ResourceManager rm;
	private static ResourceManager rmICS;
	private static Assembly assy;
	#endregion

	#region Member functions
	/// <summary>
	/// Each manager is created only once; later calls skip it, so the assembly given on the first
	/// call is the one every lookup uses.
	/// </summary>
	public static void Initialize(Assembly a)
	{
		if(rm == null)
		{
			assy = a;
			rm = Initialize(name, assy);
		}
		if(rmICS == null)
		{
			assy = a;
			rmICS = Initialize(nameICS, assy);
		}
	}

	public static string GetString( string resourceName )
	{
        // Initializing here lets lookups work even if nothing called Initialize first.
        Initialize(Assembly.GetExecutingAssembly());

		return GetString( resourceName, name, assy, ref rm );
	}

    public static string GetICSEnumeration(string typeName, string id)
    {
        Initialize(Assembly.GetExecutingAssembly());

        // ICS enumeration entries are keyed as type name and id joined by a double underscore.
        return GetString(typeName + "__" + id, nameICS, assy, ref rmICS);
    }
	#endregion
}
}
