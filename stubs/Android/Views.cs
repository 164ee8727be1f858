// Stand-in for Android.Views: views with ids, text, visibility, tags and clicks; inflaters; menus.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        readonly Dictionary<int, Java.Lang.Object> tags = new Dictionary<int, Java.Lang.Object>();
        public int Id { get; set; } = -1;
        public Context Context { get; internal set; }
        public ViewGroup Parent { get; internal set; }
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public Android.Graphics.Color? Background { get; private set; }

        public event EventHandler Click;

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public virtual View FindViewById(int id) => id != -1 && Id == id ? this : null;
        public virtual void SetBackgroundColor(Android.Graphics.Color color) => Background = color;
        public virtual void SetTag(int key, Java.Lang.Object tag) => tags[key] = tag;
        public virtual Java.Lang.Object GetTag(int key) => tags.TryGetValue(key, out var t) ? t : null;

        /// <summary>A tap, as the user makes it: nothing happens on a view that is not shown or is disabled.</summary>
        public virtual bool PerformClick()
        {
            // This throws on a hidden or disabled view, unlike Android's performClick, which still
            // calls the click listener.
            if (!IsShown || !Enabled) throw new InvalidOperationException($"view {Describe()} is not shown or not enabled");
            OnClicked();
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }
        protected virtual void OnClicked() { }

        /// <summary>
        /// A visible view with no parent counts as shown here, while Android returns false for a
        /// view that is not attached.
        /// </summary>
        public bool IsShown => Visibility == ViewStates.Visible && (Parent == null || Parent.IsShown);
        public string IdName => Id == -1 ? null : Emulator.Resources?.Name(Id);
        internal virtual string Describe() => (IdName ?? GetType().Name) + (Visibility != ViewStates.Visible ? " (" + Visibility.ToString().ToLower() + ")" : "") + (Enabled ? "" : " (disabled)");
    }

    public abstract class ViewGroup : View
    {
        protected readonly List<View> Children = new List<View>();
        public virtual void AddView(View child) { child.Parent = this; Children.Add(child); }
        public virtual void RemoveAllViews() { foreach (var c in Children) c.Parent = null; Children.Clear(); }
        public virtual View GetChildAt(int index) => index >= 0 && index < Children.Count ? Children[index] : null;
        public virtual int ChildCount => Children.Count;
        public override View FindViewById(int id) =>
            id == -1 ? null : Id == id ? this : Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
        internal IEnumerable<View> ChildViews => Children;
    }

    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        LayoutInflater(Context context) { this.context = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public virtual View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot) =>
            Emulator.Resources.InflateLayout(context, resource, attachToRoot ? root : null);
    }

    public class MenuInflater : Java.Lang.Object
    {
        /// <summary>
        /// The context is ignored here.
        /// </summary>
        public MenuInflater(Context context) { }
        public virtual void Inflate(int menuRes, IMenu menu) => Emulator.Resources.InflateMenu(menuRes, menu);
    }

    public interface IMenu
    {
        IMenuItem Add(string title);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        ISubMenu AddSubMenu(int groupId, int itemId, int order, string title);
        IMenuItem FindItem(int id);
    }

    public interface ISubMenu : IMenu { }

    public interface IMenuItem
    {
        IMenuItem SetIcon(int iconRes);
        void SetShowAsAction(ShowAsAction actionEnum);
        Java.Lang.ICharSequence TitleFormatted { get; }
        string Title { get; }
        int ItemId { get; }
    }

    [Flags] public enum ShowAsAction { IfRoom = 1, Always = 2 }
}

namespace Android.Host
{
    using Android.Views;

    /// <summary>A menu as the options menu and the navigation drawer hold it.</summary>
    public class Menu : Java.Lang.Object, ISubMenu
    {
        readonly List<MenuItem> items = new List<MenuItem>();
        public IMenuItem Add(string title) => Add(0, 0, 0, title);
        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            // As Android's MenuBuilder: items stand by their order, equal orders as added.
            var item = new MenuItem(itemId, title) { Order = order };
            items.Insert(items.FindLastIndex(i => i.Order <= order) + 1, item);
            return item;
        }
        public ISubMenu AddSubMenu(int groupId, int itemId, int order, string title)
        {
            var item = (MenuItem)Add(groupId, itemId, order, title);
            item.Sub = new Menu();
            return item.Sub;
        }
        public IMenuItem FindItem(int id) => All.FirstOrDefault(i => i.ItemId == id);
        /// <summary>The items and, depth first, those of their sub-menus.</summary>
        public IEnumerable<MenuItem> All => items.SelectMany(i => new[] { i }.Concat(i.Sub?.All ?? Enumerable.Empty<MenuItem>()));
    }

    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        internal Menu Sub;
        public MenuItem(int itemId, string title) { ItemId = itemId; Title = title; }
        public int Icon { get; private set; }
        public int Order { get; internal set; }
        public IMenuItem SetIcon(int iconRes) { Icon = iconRes; return this; }
        /// <summary>
        /// Ignored here, unlike Android, which places the item in the action bar.
        /// </summary>
        public void SetShowAsAction(ShowAsAction actionEnum) { }
        public Java.Lang.ICharSequence TitleFormatted => new Java.Lang.String(Title);
        public string Title { get; }
        public int ItemId { get; }
        public override string ToString() => Title;
    }
}
