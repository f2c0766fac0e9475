/*
 * Gives TypeManager package-to-type lookup tables, which are empty here, and maps a Java type name
 * through a table to a managed Type, or null when it is not mapped.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Interop {
	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
				new string[] {
				},
				new Converter<string, global::System.Type> [] {
				}
			);
		}

		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			var type  = TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null)
				return null;
			return global::System.Type.GetType (type);
		}
	}
}
