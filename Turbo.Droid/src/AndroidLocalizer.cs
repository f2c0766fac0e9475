using Android.App;
using Android.Content;

namespace Turbo.Droid
{
    /// <summary>
    /// Looks up the localised text of a StringKey: the string resource named like the key.
    /// </summary>
    public static class AndroidLocalizer
    {
        /// <summary>
        /// A key without a string resource of its name comes back as the key's name.
        /// </summary>
        public static string StringForKey(StringKey key)
        {
            Context context = Application.Context;
            string name = key.ToString();
            int id = context.Resources.GetIdentifier(name, "string", context.PackageName);
            if (id == 0)
            {
                return name;
            }
            return context.Resources.GetString(id);
        }
    }
}
