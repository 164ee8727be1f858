// Stand-in for the Android support libraries the app uses (AppCompat, the drawer, the navigation view),
// Android.Net (the device's network, set by the host) and Android.Animation.
using System;
using Android.Host;

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.App.Activity
    {
        /// <summary>
        /// Does nothing here, unlike AppCompat, which installs the toolbar as the action bar.
        /// </summary>
        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar) { }
    }

    public class ActionBarDrawerToggle : Java.Lang.Object, Android.Support.V4.Widget.DrawerLayout.IDrawerListener
    {
        public ActionBarDrawerToggle(Android.App.Activity activity, Android.Support.V4.Widget.DrawerLayout drawerLayout,
            Android.Support.V7.Widget.Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            activity.GetString(openDrawerContentDescRes);
            activity.GetString(closeDrawerContentDescRes);
        }
        public virtual void SyncState() { }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : Android.Views.ViewGroup { }
}

namespace Android.Support.V4.Widget
{
    public class DrawerLayout : Android.Views.ViewGroup
    {
        public virtual void SetDrawerListener(IDrawerListener l) { }
        /// <summary>
        /// Does nothing here, so the drawer has no open or closed state.
        /// </summary>
        public virtual void CloseDrawers() { }
        public interface IDrawerListener { }
    }
}

namespace Android.Support.Design.Widget
{
    public class NavigationView : Android.Widget.FrameLayout
    {
        public Android.Views.IMenu Menu { get; } = new Android.Host.Menu();
        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        /// <summary>The user picks an item of the drawer.</summary>
        public void Select(int itemId)
        {
            var item = Menu.FindItem(itemId) ?? throw new ArgumentException($"the drawer has no item {itemId}");
            NavigationItemSelected?.Invoke(this, new NavigationItemSelectedEventArgs(item));
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(Android.Views.IMenuItem item) { MenuItem = item; }
            public Android.Views.IMenuItem MenuItem { get; }
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) { this.text = text; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => text;
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>Null when the device has no network.</summary>
        public virtual NetworkInfo ActiveNetworkInfo => Emulator.Network == "none" ? null : new NetworkInfo(Emulator.Network);
    }

    public class NetworkInfo : Java.Lang.Object
    {
        readonly string kind;
        internal NetworkInfo(string kind) { this.kind = kind; }
        /// <summary>
        /// Always true here; Android reports the network's real state.
        /// </summary>
        public virtual bool IsConnected => true;
        public virtual bool IsRoaming => kind == "roaming";
        public virtual ConnectivityType Type => kind == "wifi" ? ConnectivityType.Wifi : ConnectivityType.Mobile;
    }

    public enum ConnectivityType { Mobile = 0, Wifi = 1 }
}

namespace Android.Animation
{
    public abstract class Animator : Java.Lang.Object
    {
        /// <summary>
        /// Does nothing here, so animations never run and never change their target.
        /// </summary>
        public virtual void Start() { }
    }
    public class ValueAnimator : Animator
    {
        public const int Infinite = -1;
        public virtual int RepeatCount { get; set; }
        public virtual ValueAnimatorRepeatMode RepeatMode { get; set; }
        public virtual void SetEvaluator(ITypeEvaluator value) { }
    }
    public sealed class ObjectAnimator : ValueAnimator
    {
        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values) => new ObjectAnimator();
        public ObjectAnimator SetDuration(long duration) => this;
    }
    public interface ITypeEvaluator { }
    public class ArgbEvaluator : Java.Lang.Object, ITypeEvaluator { }
    public enum ValueAnimatorRepeatMode { Reverse = 2 }
}
