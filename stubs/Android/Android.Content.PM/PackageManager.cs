// Plain stand-in for Android's android.content.pm.PackageManager and PackageInfo, written from their callers in 002: the app's own package, as its manifest (Properties/AndroidManifest.xml beside Resources/) declares it.
using System.IO;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Content.PM
{
    [Register("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
    public class PackageManager : Java.Lang.Object
    {
        internal PackageManager() { }

        static string manifestDir;
        static XElement manifest;

        /// <summary>The app's manifest, read once for each configured resources folder; null when there is none.</summary>
        static XElement Manifest()
        {
            var dir = Android.Content.Res.ResourceTable.Dir;
            if (dir != manifestDir)
            {
                var path = dir == null ? null : Path.Combine(dir, "..", "Properties", "AndroidManifest.xml");
                manifest = path != null && File.Exists(path) ? XDocument.Load(path).Root : null;
                manifestDir = dir;
            }
            return manifest;
        }

        /// <summary>The package and version of the app's manifest (versionName "1.0" and versionCode 1 when there is none), whatever the package named.</summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            var info = new PackageInfo { PackageName = packageName, VersionName = "1.0", VersionCode = 1 };
            var root = Manifest();
            if (root != null)
            {
                XNamespace android = "http://schemas.android.com/apk/res/android";
                info.PackageName = (string) root.Attribute("package") ?? info.PackageName;
                info.VersionName = (string) root.Attribute(android + "versionName") ?? info.VersionName;
                if (int.TryParse((string) root.Attribute(android + "versionCode"), out var code))
                    info.VersionCode = code;
            }
            return info;
        }
    }

    [Register("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
    public class PackageInfo : Java.Lang.Object
    {
        public PackageInfo() { }

        public string PackageName { get; set; }

        public string VersionName { get; set; }

        public int VersionCode { get; set; }
    }
}
