// Stand-in for Android's resource system: the app's Resource class (made by aapt at build time) names
// the ids; layouts, menus and strings are read from the app's Resources folder copied beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Views;

namespace Android.Host
{
    public sealed class ResourceTable
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        readonly Dictionary<string, Dictionary<string, int>> byName = new Dictionary<string, Dictionary<string, int>>();
        readonly Dictionary<int, string> names = new Dictionary<int, string>();
        readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        readonly string folder;
        internal string Folder => folder;
        /// <summary>The manifest's package: the build names the Resource class's namespace after it.</summary>
        internal string PackageName { get; }

        public ResourceTable(Assembly app)
        {
            var resource = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            PackageName = resource.Namespace;
            foreach (var kind in resource.GetNestedTypes())
            {
                var map = byName[kind.Name] = new Dictionary<string, int>();
                foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    int id = (int)f.GetValue(null);
                    map[f.Name] = id;
                    names[id] = f.Name;
                }
            }
            folder = Path.Combine(Path.GetDirectoryName(app.Location), "Resources");
            foreach (var s in XDocument.Load(Path.Combine(folder, "values", "strings.xml")).Root.Elements("string"))
                strings[(string)s.Attribute("name")] = s.Value;
        }

        public string Name(int id) => names.TryGetValue(id, out var n) ? n : null;

        public int Id(string kind, string name) =>
            byName.TryGetValue(kind, out var map) && map.TryGetValue(name, out var id) ? id
            : throw new ArgumentException($"no resource {kind}.{name}");

        public int? FindId(string name) => byName.TryGetValue("Id", out var map) && map.TryGetValue(name, out var id) ? id : (int?)null;

        public string GetString(int id) =>
            names.TryGetValue(id, out var n) && strings.TryGetValue(n, out var s) ? s
            : throw new Android.Content.Res.Resources.NotFoundException("String resource ID #0x" + id.ToString("x"));

        /// <summary>A literal text, or the string that a "@string/name" reference names.</summary>
        public string Text(string value) =>
            value != null && value.StartsWith("@string/") && strings.TryGetValue(value.Substring(8), out var s) ? s : value;

        XElement Load(string kind, int id)
        {
            var name = Name(id) ?? throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            var file = Directory.GetFiles(Path.Combine(folder, kind), "*.xml").FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name);
            if (file == null) throw new Android.Content.Res.Resources.NotFoundException($"no {kind} file {name}.xml");
            return XDocument.Load(file).Root;
        }

        public View InflateLayout(Context context, int layout, ViewGroup root)
        {
            var view = Build(context, Load("layout", layout));
            // InflateLayout gives back the inflated view even when it adds that view to root,
            // unlike Android, where inflating with a root and attaching returns the root.
            root?.AddView(view);
            return view;
        }

        View Build(Context context, XElement e)
        {
            var view = ViewFactory.Create(e.Name.LocalName, context);
            var id = (string)e.Attribute(AndroidNs + "id");
            if (id != null)
            {
                var idName = id.Substring(id.IndexOf('/') + 1);
                view.Id = Id("Id", idName);
            }
            // Only the id, text and visibility attributes of a layout element are read here; the
            // other attributes, which Android applies, are dropped.
            if (view is Android.Widget.TextView tv && e.Attribute(AndroidNs + "text") != null)
                tv.Text = Text((string)e.Attribute(AndroidNs + "text"));
            // Only "gone" is honoured, so android:visibility="invisible" leaves the view visible
            // here, unlike Android.
            if ((string)e.Attribute(AndroidNs + "visibility") == "gone") view.Visibility = ViewStates.Gone;
            foreach (var child in e.Elements()) ((ViewGroup)view).AddView(Build(context, child));
            return view;
        }

        public void InflateMenu(int menuRes, IMenu menu)
        {
            foreach (var item in Load("menu", menuRes).Elements("item"))
            {
                var id = (string)item.Attribute(AndroidNs + "id");
                int itemId = id == null ? 0 : Id("Id", id.Substring(id.IndexOf('/') + 1));
                // Group and order are always 0 here, and an item's icon, showAsAction and nested
                // menu are not read, unlike Android's MenuInflater.
                menu.Add(0, itemId, 0, Text((string)item.Attribute(AndroidNs + "title")));
            }
        }
    }

    static class ViewFactory
    {
        static readonly Dictionary<string, Type> types = typeof(View).Assembly.GetTypes()
            .Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract)
            .GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());

        public static View Create(string tag, Context context)
        {
            // Only the assembly that holds View is searched, by simple class name, so a custom
            // view class of the app throws here where Android would create it.
            var name = tag.Substring(tag.LastIndexOf('.') + 1);
            if (!types.TryGetValue(name, out var type)) throw new InvalidOperationException("Error inflating class " + tag);
            var view = (View)Activator.CreateInstance(type);
            view.Context = context;
            return view;
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources System = new Resources();
        public virtual Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        public string GetString(int id) => Android.Host.Emulator.Resources.GetString(id);

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}

namespace Android.Content.Res
{
    /// <summary>The app's bundled files: its Assets folder, copied beside the app's assembly.</summary>
    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager App = new AssetManager();
        public System.IO.Stream Open(string fileName)
        {
            var path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Android.Host.Emulator.Resources.Folder), "Assets", fileName);
            return System.IO.File.Exists(path) ? System.IO.File.OpenRead(path) : throw new System.IO.FileNotFoundException(fileName);
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Density is 1 here unless a caller sets it, where Android reports the device's own
        /// density.
        /// </summary>
        public float Density { get; set; } = 1f;
    }
}
