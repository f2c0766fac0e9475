// Plain stand-in for Android's Java.Interop.TypeManager, written from the __TypeRegistrations classes of 001 and 004.
using System;

namespace Java.Interop
{
    public static class TypeManager
    {
        /// <summary>
        /// Android keeps these to find the managed type of a Java class the JVM hands over; with no JVM nothing
        /// asks, so they are not kept (the bindings register none anyway).
        /// </summary>
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups) { }

        /// <summary>The managed type name that a "java/class/Name:Managed.Type" entry gives the Java class, or null.</summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (var mapping in mappings)
                if (mapping.StartsWith(javaType + ":", StringComparison.Ordinal))
                    return mapping.Substring(javaType.Length + 1);
            return null;
        }
    }
}
