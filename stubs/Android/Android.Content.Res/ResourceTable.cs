// Plain stand-in for the app's compiled resource table (what aapt makes of Resources/): the names and ids of the app's Resource class, and the values of Resources/values/*.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
    /// <summary>
    /// Ids come from the app's generated Resource class: each nested class (Id, Layout, String, Color, Dimension, ...)
    /// is a resource type, each int field a resource. Values come from the files under the resources folder, read when
    /// first asked for: values/*.xml (string, color, dimen, integer, bool, string-array) and, by type and name, files
    /// such as layout/name.xml.
    /// </summary>
    internal static class ResourceTable
    {
        static readonly object gate = new object();
        static Dictionary<string, Dictionary<string, int>> ids;
        static Dictionary<int, (string type, string name)> names;
        static Dictionary<string, XElement> values;

        /// <summary>True once the host has said where the app's resources are.</summary>
        public static bool Configured => Dir != null;

        public static string Dir { get; private set; }

        public static Type ResourceClass { get; private set; }

        public static void Configure(string dir, Type resourceClass)
        {
            lock (gate)
            {
                Dir = dir;
                ResourceClass = resourceClass;
                ids = null;
                names = null;
                values = null;
            }
        }

        /// <summary>The resource type a nested class of Resource stands for ("Dimension" is dimen, "Animation" anim).</summary>
        static string TypeOf(string className) => className switch
        {
            "Animation" => "anim",
            "Attribute" => "attr",
            "Boolean" => "bool",
            "Dimension" => "dimen",
            _ => className.ToLowerInvariant()
        };

        static void LoadIds()
        {
            if (ids != null)
                return;
            ids = new Dictionary<string, Dictionary<string, int>>();
            names = new Dictionary<int, (string, string)>();
            if (ResourceClass == null)
                return;
            foreach (var nested in ResourceClass.GetNestedTypes(BindingFlags.Public))
            {
                var type = TypeOf(nested.Name);
                var byName = ids[type] = new Dictionary<string, int>();
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                    if (field.FieldType == typeof(int))
                    {
                        var id = (int) field.GetValue(null);
                        byName[field.Name] = id;
                        names.TryAdd(id, (type, field.Name));
                    }
            }
        }

        /// <summary>The id of the resource of that type and name, 0 when the Resource class has none.</summary>
        public static int IdOf(string type, string name)
        {
            lock (gate)
            {
                LoadIds();
                return ids.TryGetValue(type, out var byName) && byName.TryGetValue(name, out var id) ? id : 0;
            }
        }

        /// <summary>The type and name of a resource id, or null.</summary>
        public static (string type, string name)? NameOf(int id)
        {
            lock (gate)
            {
                LoadIds();
                return names.TryGetValue(id, out var name) ? name : null;
            }
        }

        /// <summary>The name of the id when it is of the type, else null.</summary>
        public static string NameOf(int id, string type) => NameOf(id) is { } n && n.type == type ? n.name : null;

        /// <summary>The element of values/*.xml for "type/name" (string-array is kept as array), or null.</summary>
        public static XElement Value(string type, string name)
        {
            lock (gate)
            {
                if (values == null)
                {
                    values = new Dictionary<string, XElement>();
                    var dir = Path.Combine(Dir ?? "", "values");
                    if (Dir != null && Directory.Exists(dir))
                        foreach (var file in Directory.GetFiles(dir, "*.xml"))
                            foreach (var element in XDocument.Load(file).Root.Elements())
                            {
                                var kind = element.Name.LocalName switch
                                {
                                    "string-array" => "array",
                                    "integer-array" => "array",
                                    "item" => (string) element.Attribute("type"),
                                    var other => other
                                };
                                var key = kind + "/" + (string) element.Attribute("name");
                                values.TryAdd(key, element);
                            }
                }
                return values.TryGetValue(type + "/" + name, out var value) ? value : null;
            }
        }

        /// <summary>The file res/type/name.xml, or null when there is none.</summary>
        public static string FileOf(string type, string name)
        {
            var path = Path.Combine(Dir ?? "", type, name + ".xml");
            return Dir != null && File.Exists(path) ? path : null;
        }

        /// <summary>
        /// A value as written in a resource file: a reference (@string/x, @color/x, @dimen/x) is followed, a string
        /// loses Android's escapes and outer quotes.
        /// </summary>
        public static string Resolve(string raw, string type)
        {
            for (int depth = 0; raw != null && raw.StartsWith("@") && depth < 10; depth++)
            {
                var slash = raw.IndexOf('/');
                if (slash < 0)
                    return raw;
                var refType = raw.Substring(1, slash - 1).TrimStart('+');
                var colon = refType.IndexOf(':');
                if (colon >= 0)
                    refType = refType.Substring(colon + 1);
                var element = Value(refType, raw.Substring(slash + 1));
                raw = element?.Value;
            }
            return type == "string" ? Unescape(raw) : raw?.Trim();
        }

        /// <summary>As aapt reads a string: \ escapes, double quotes dropped (what they enclose keeps its spaces), other runs of white space one space.</summary>
        static string Unescape(string s)
        {
            if (s == null)
                return null;
            var sb = new System.Text.StringBuilder();
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                var c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    c = s[++i];
                    sb.Append(c switch { 'n' => '\n', 't' => '\t', _ => c });
                }
                else if (c == '"')
                    quoted = !quoted;
                else if (!quoted && char.IsWhiteSpace(c))
                {
                    if (sb.Length > 0 && sb[sb.Length - 1] != ' ')
                        sb.Append(' ');
                }
                else
                    sb.Append(c);
            }
            return sb.ToString().Trim(' ');
        }

        /// <summary>"#RGB", "#ARGB", "#RRGGBB" or "#AARRGGBB" as an ARGB int.</summary>
        public static int ParseColor(string s)
        {
            var hex = s.Trim().TrimStart('#');
            if (hex.Length == 3 || hex.Length == 4)
            {
                var wide = "";
                foreach (var c in hex)
                    wide += new string(c, 2);
                hex = wide;
            }
            var value = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (hex.Length == 6)
                value |= 0xff000000;
            return unchecked((int) value);
        }

        /// <summary>A dimension ("12dp", "14sp", "3px", "1in"...) in pixels on the stand-in's 480 dpi screen.</summary>
        public static float ParseDimension(string s)
        {
            s = s.Trim();
            int end = s.Length;
            while (end > 0 && char.IsLetter(s[end - 1]))
                end--;
            var number = float.Parse(s.Substring(0, end), CultureInfo.InvariantCulture);
            return s.Substring(end) switch
            {
                "dp" or "dip" or "sp" => number * 3f,
                "pt" => number * 480f / 72f,
                "in" => number * 480f,
                "mm" => number * 480f / 25.4f,
                _ => number
            };
        }
    }
}
