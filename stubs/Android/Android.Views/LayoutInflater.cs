// Plain stand-in for Android's android.view.LayoutInflater and InflateException, written from their callers in 002: a layout is read from the app's layout/name.xml.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    /// <summary>
    /// Reads layout/name.xml under the resources folder the host configured, name being the Resource.Layout field of
    /// the id. Each element becomes a view made through its (Context, IAttributeSet) constructor: a plain name
    /// (TextView, LinearLayout, View, WebView, ...) is the stand-in type of Android.Widget, Android.Views or
    /// Android.Webkit; a full name (android.support.v7.widget.RecyclerView, turbo.droid.TextViewNoPadding) is the type
    /// of that full name, ignoring case, in the loaded assemblies; &lt;view class="..."&gt; names its type in class.
    /// &lt;include layout="@layout/x"/&gt;, &lt;merge&gt; and &lt;fragment android:name="..."/&gt; are read as Android reads
    /// them. Of the attributes, the views read android:id, android:visibility and (text views) android:text; a child
    /// gets layout params of its parent's kind with android:layout_width and layout_height. Before the host configures
    /// a resources folder, a layout inflates to an empty frame.
    /// </summary>
    [Register("android/view/LayoutInflater", DoNotGenerateAcw = true)]
    public class LayoutInflater : Java.Lang.Object
    {
        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        static readonly object typesGate = new object();
        static Dictionary<string, Type> types;
        static int typesAssemblies;

        internal LayoutInflater(Context context) { Context = context; }

        public Context Context { get; }

        /// <summary>
        /// Each call makes a new inflater; Android returns the one the context holds as a system
        /// service.
        /// </summary>
        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            if (!ResourceTable.Configured)
            {
                var frame = new FrameLayout(Context);
                if (root != null && attachToRoot)
                {
                    root.AddView(frame);
                    return root;
                }
                return frame;
            }
            var top = Load(resource);
            if (top.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(top, root);
                return root;
            }
            var view = CreateView(top, root);
            if (root != null)
                view.LayoutParameters = ParamsFor(root, top);
            InflateChildren(top, view);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        static XElement Load(int resource)
        {
            var name = ResourceTable.NameOf(resource, "layout")
                ?? throw new Resources.NotFoundException("Resource ID #0x" + resource.ToString("x") + " is no layout of " + ResourceTable.ResourceClass);
            var file = ResourceTable.FileOf("layout", name)
                ?? throw new Resources.NotFoundException("Layout " + name + ": no file layout/" + name + ".xml under " + ResourceTable.Dir);
            // The source XML is parsed on every inflation, where Android reads the layout compiled
            // into the package.
            return XDocument.Load(file).Root;
        }

        void InflateChildren(XElement element, View parent)
        {
            foreach (var child in element.Elements())
            {
                var tag = child.Name.LocalName;
                // Skipped here, while Android gives the parent focus for <requestFocus> and sets a
                // keyed tag on it for <tag>.
                if (tag == "requestFocus" || tag == "tag")
                    continue;
                if (parent is not ViewGroup group)
                    throw new InflateException("<" + tag + "> in a " + parent.GetType().Name + ", which is no ViewGroup");
                if (tag == "include")
                {
                    var layout = (string) child.Attribute("layout") ?? throw new InflateException("<include> without layout");
                    var included = Load(ResourceTable.IdOf("layout", layout.Substring(layout.IndexOf('/') + 1)));
                    if (included.Name.LocalName == "merge")
                    {
                        InflateChildren(included, group);
                        continue;
                    }
                    var view = CreateView(included, group);
                    InflateChildren(included, view);
                    // The include's id, visibility and size override those of the layout's top view.
                    if (child.Attribute(AndroidNs + "id") is { } id)
                        view.Id = ResolveId(id.Value);
                    if (child.Attribute(AndroidNs + "visibility") is { } visibility)
                        view.Visibility = VisibilityOf(visibility.Value);
                    // Android takes the include's size only when it gives both layout_width and
                    // layout_height; here layout_width alone is enough, a missing height then
                    // counting as wrap_content.
                    view.LayoutParameters = ParamsFor(group, child.Attribute(AndroidNs + "layout_width") != null ? child : included);
                    group.AddView(view);
                }
                else if (tag == "fragment")
                    group.AddView(InflateFragment(child, group));
                else
                {
                    var view = CreateView(child, group);
                    view.LayoutParameters = ParamsFor(group, child);
                    InflateChildren(child, view);
                    group.AddView(view);
                }
            }
        }

        /// <summary>Made, created and given its view at once, as Android does with a fragment of a layout; it then follows its activity.</summary>
        View InflateFragment(XElement element, ViewGroup parent)
        {
            var name = (string) element.Attribute(AndroidNs + "name") ?? (string) element.Attribute("class")
                ?? throw new InflateException("<fragment> without android:name");
            var type = TypeNamed(name);
            if (type == null || !typeof(Fragment).IsAssignableFrom(type))
                throw new InflateException("Binary XML file: Error inflating class fragment: no fragment type " + name);
            var activity = ActivityOf(Context) ?? throw new InflateException("<fragment> outside an activity");
            var fragment = (Fragment) Create(type, Type.EmptyTypes, new object[0]);
            var id = element.Attribute(AndroidNs + "id") is { } idAttr ? ResolveId(idAttr.Value) : -1;
            var view = activity.FragmentManager.AddFromLayout(fragment, (string) element.Attribute(AndroidNs + "tag"), parent)
                ?? throw new InflateException("Fragment " + name + " did not create a view.");
            if (view.Id == -1)
                view.Id = id;
            view.LayoutParameters = ParamsFor(parent, element);
            return view;
        }

        internal static Activity ActivityOf(Context context)
        {
            for (var c = context; c != null; c = (c as ContextWrapper)?.BaseContext)
                if (c is Activity activity)
                    return activity;
            return null;
        }

        View CreateView(XElement element, ViewGroup parent)
        {
            var name = element.Name.LocalName;
            if (name == "view")
                name = (string) element.Attribute("class") ?? throw new InflateException("<view> without class");
            var type = TypeNamed(name);
            if (type == null || !typeof(View).IsAssignableFrom(type))
                throw new InflateException("Binary XML file: Error inflating class " + name + ": no view type of that name");
            var attrs = new XmlAttributeSet(element);
            var view = (View) Create(type, new[] { typeof(Context), typeof(IAttributeSet) }, new object[] { Context, attrs });
            // A constructor that did not hand the attributes on still gets its id and visibility.
            if (view.Id == -1 && element.Attribute(AndroidNs + "id") is { } id)
                view.Id = ResolveId(id.Value);
            if (element.Attribute(AndroidNs + "visibility") is { } visibility)
                view.Visibility = VisibilityOf(visibility.Value);
            return view;
        }

        static object Create(Type type, Type[] signature, object[] args)
        {
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, signature, null)
                ?? throw new InflateException("Binary XML file: Error inflating class " + type.FullName + ": no constructor (" + string.Join(", ", (object[]) signature) + ")");
            // A constructor's exception reaches the caller as thrown, where Android wraps it in an
            // InflateException.
            try
            {
                return ctor.Invoke(args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>A plain name in Android.Widget, Android.Views or Android.Webkit; a full name in any loaded assembly, ignoring case.</summary>
        static Type TypeNamed(string name)
        {
            name = name.Replace('$', '+');
            if (!name.Contains('.'))
            {
                foreach (var ns in new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." })
                    if (typeof(View).Assembly.GetType(ns + name) is { } plain)
                        return plain;
                return null;
            }
            lock (typesGate)
            {
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                if (types != null && types.TryGetValue(name, out var known))
                    return known;
                if (types == null || typesAssemblies != assemblies.Length)
                {
                    types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                    typesAssemblies = assemblies.Length;
                    foreach (var assembly in assemblies)
                    {
                        Type[] all;
                        try
                        {
                            all = assembly.GetTypes();
                        }
                        catch (ReflectionTypeLoadException e)
                        {
                            all = e.Types;
                        }
                        foreach (var type in all)
                            if (type != null && type.FullName != null && (typeof(View).IsAssignableFrom(type) || typeof(Fragment).IsAssignableFrom(type)))
                                types.TryAdd(type.FullName, type);
                    }
                }
                return types.TryGetValue(name, out var found) ? found : null;
            }
        }

        /// <summary>@+id/x and @id/x of the app's Resource.Id; @android:id/x of Android.Resource.Id.</summary>
        internal static int ResolveId(string value)
        {
            var name = value.Substring(value.IndexOf('/') + 1);
            if (value.StartsWith("@android:"))
                return typeof(Android.Resource.Id).GetField(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase) is { } field ? (int) field.GetValue(null) : -1;
            var id = ResourceTable.IdOf("id", name);
            if (id == 0)
                throw new InflateException("No id " + name + " in " + ResourceTable.ResourceClass + ".Id");
            return id;
        }

        internal static ViewStates VisibilityOf(string value) => value switch
        {
            "gone" => ViewStates.Gone,
            "invisible" => ViewStates.Invisible,
            _ => ViewStates.Visible
        };

        /// <summary>Layout params of the parent's kind, with the element's layout_width and layout_height.</summary>
        static ViewGroup.LayoutParams ParamsFor(ViewGroup parent, XElement element)
        {
            int width = SizeOf((string) element.Attribute(AndroidNs + "layout_width"));
            int height = SizeOf((string) element.Attribute(AndroidNs + "layout_height"));
            // Only layout_width and layout_height are read, and only RelativeLayout and
            // LinearLayout get params of their own kind; on Android the parent's
            // generateLayoutParams decides the kind and may read further attributes such as
            // margins.
            return parent switch
            {
                RelativeLayout => new RelativeLayout.LayoutParams(width, height),
                LinearLayout => new LinearLayout.LayoutParams(width, height),
                _ => new ViewGroup.MarginLayoutParams(width, height)
            };
        }

        /// <summary>
        /// A missing size counts as wrap_content; Android throws when a view has no layout_width or
        /// layout_height.
        /// </summary>
        static int SizeOf(string value) => value switch
        {
            null or "wrap_content" => ViewGroup.LayoutParams.WrapContent,
            "match_parent" or "fill_parent" => ViewGroup.LayoutParams.MatchParent,
            _ => (int) ResourceTable.ParseDimension(ResourceTable.Resolve(value, "dimen") ?? "0")
        };

        /// <summary>The attributes of one element of a layout file.</summary>
        sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
        {
            readonly List<XAttribute> attributes;

            public XmlAttributeSet(XElement element) { attributes = new List<XAttribute>(element.Attributes()); }

            public int AttributeCount => attributes.Count;

            public string GetAttributeName(int index) => attributes[index].Name.LocalName;

            public string GetAttributeValue(int index) => attributes[index].Value;

            public string GetAttributeValue(string namespaceUri, string name) =>
                (string) attributes.Find(a => a.Name.LocalName == name && (namespaceUri == null ? a.Name.Namespace == XNamespace.None : a.Name.NamespaceName == namespaceUri));
        }
    }

    [Register("android/view/InflateException", DoNotGenerateAcw = true)]
    public class InflateException : Java.Lang.Throwable
    {
        public InflateException(string message) : base(message) { }
    }
}
