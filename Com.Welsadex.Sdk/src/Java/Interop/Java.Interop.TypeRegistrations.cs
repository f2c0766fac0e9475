/*
 * Registers empty Java package mappings with TypeManager; Lookup maps a Java type name through
 * given mappings to a managed Type, or null.
 */
namespace Java.Interop {
	internal class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[] { },
					new System.Converter<string, System.Type>[] { });
		}
		static System.Type Lookup (string[] mappings, string javaType)
		{
			var managed = TypeManager.LookupTypeMapping (mappings, javaType);
			return managed == null ? null : System.Type.GetType (managed);
		}
	}
}
