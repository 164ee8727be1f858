// Stand-in for Android.App, Android.OS and Android.Content of Xamarin.Android: contexts, activities with
// their lifecycle and back stack (kept by Android.Host.Emulator), services, intents, bundles, dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Views;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        /// <summary>
        /// Only the connectivity service is returned here. Every other name gives null, while
        /// Android returns many other system services.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) =>
            name == ConnectivityService ? new Android.Net.ConnectivityManager() : null;
        public virtual void StartActivity(Intent intent) => Emulator.StartActivity(intent, this as Android.App.Activity, -1);
        public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.System;
        public virtual Android.Content.Res.AssetManager Assets => Android.Content.Res.AssetManager.App;
        public virtual Context ApplicationContext => Emulator.Application;
        /// <summary>
        /// The flags argument is ignored in this stub. On Android, a bind without AutoCreate does
        /// not create the service.
        /// </summary>
        public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags) => Emulator.BindService(service, conn, this);
        public virtual void UnbindService(IServiceConnection conn) => Emulator.UnbindService(conn);
        public string GetString(int resId) => Emulator.Resources.GetString(resId);
        public virtual string PackageName => Emulator.Resources.PackageName;
    }

    public class ContextWrapper : Context { }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ExtraText = "android.intent.extra.TEXT";

        public Type Component { get; }
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; private set; }
        readonly Bundle extras = new Bundle();

        public Intent(Context packageContext, Type type) { Component = type; }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

        public virtual Intent PutExtra(string name, string value) { extras.Put(name, value); return this; }
        public virtual Intent PutExtra(string name, int value) { extras.Put(name, value); return this; }
        public virtual Intent PutExtra(string name, bool value) { extras.Put(name, value); return this; }
        public virtual Intent PutExtra(string name, int[] value) { extras.Put(name, value); return this; }
        /// <summary>
        /// The flags are ignored and not stored, while Android adds them to the intent.
        /// </summary>
        public virtual Intent AddFlags(ActivityFlags flags) => this;
        /// <summary>
        /// On Android, SetType also clears any Data that was set earlier. This stub keeps Data.
        /// </summary>
        public virtual Intent SetType(string type) { Type = type; return this; }
        /// <summary>Null when nothing was put, as on Android.</summary>
        public virtual Bundle Extras => extras.IsEmpty ? null : extras;
        /// <summary>
        /// If the key exists with a value that is not an int, this stub returns 0, while Android
        /// returns defaultValue. GetBooleanExtra likewise returns false instead of the default.
        /// </summary>
        public int GetIntExtra(string name, int defaultValue) => extras.ContainsKey(name) ? extras.GetInt(name) : defaultValue;
        public string GetStringExtra(string name) => extras.GetString(name);
        public bool GetBooleanExtra(string name, bool defaultValue) => extras.ContainsKey(name) ? extras.GetBoolean(name) : defaultValue;

        /// <summary>
        /// This stub returns the target itself. Android returns a new chooser intent that wraps the
        /// target and its title.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => target;

        public override string ToString() =>
            string.Join(" ", new[] { Action, Data?.ToString(), Type }.Where(s => s != null)) + extras.Describe();
    }

    [Flags] public enum ActivityFlags { NewTask = 268435456 }
    [Flags] public enum Bind { AutoCreate = 1 }

    public interface IServiceConnection
    {
        void OnServiceConnected(ComponentName name, IBinder service);
    }

    public sealed class ComponentName : Java.Lang.Object { }

    public interface IDialogInterface { void Dismiss(); void Cancel(); }
    public interface IDialogInterfaceOnCancelListener { void OnCancel(IDialogInterface dialog); }
    public class DialogClickEventArgs : EventArgs { }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Portrait = 1 }
    public enum LaunchMode { Standard = 0, SingleTop = 1 }
}

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal bool IsEmpty => values.Count == 0;
        internal void Put(string key, object value) => values[key] = value;
        public int GetInt(string key) => GetInt(key, 0);
        public int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;
        public bool GetBoolean(string key) => values.TryGetValue(key, out var v) && v is bool b && b;
        public int[] GetIntArray(string key) => values.TryGetValue(key, out var v) ? v as int[] : null;
        public bool ContainsKey(string key) => values.ContainsKey(key);
        internal string Describe() => values.Count == 0 ? "" : " {" + string.Join(", ", values.Select(kv =>
            kv.Key + "=" + (kv.Value is int[] a ? "[" + string.Join(",", a) + "]" : kv.Value))) + "}";
    }

    public interface IBinder { }
    public class Binder : Java.Lang.Object, IBinder { }

    /// <summary>Posts work to the UI queue (the thread's looper), later or after a delay; callbacks can be removed.</summary>
    public class Handler : Java.Lang.Object
    {
        readonly List<Action> pending = new List<Action>();
        public bool PostDelayed(Action action, long delayMillis)
        {
            pending.Add(action);
            Emulator.Looper.PostDelayed(() => { if (pending.Remove(action)) action(); }, (int)delayMillis);
            return true;
        }
        public void RemoveCallbacks(Action action) => pending.RemoveAll(a => a == action);
    }
}

namespace Android.App
{
    public enum Result { Canceled = 0 }

    public class Application : ContextWrapper
    {
        public static Context Context => Emulator.Application;
    }

    public class Activity : ContextWrapper
    {
        internal View ContentView;
        internal Activity ResultTarget;
        internal int RequestCode = -1;
        string title;

        public virtual Intent Intent { get; set; }
        public bool IsFinishing { get; internal set; }
        public string Title
        {
            get => title ?? Emulator.Resources.Text((GetType().GetCustomAttributes(typeof(ActivityAttribute), false).FirstOrDefault() as ActivityAttribute)?.Label) ?? GetType().Name;
            set { title = value; }
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnRestart() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        internal void Create(Bundle b) => OnCreate(b);
        internal void Start() => OnStart();
        internal void Resume() => OnResume();
        internal void Pause() => OnPause();
        internal void Stop() => OnStop();
        internal void Restart() => OnRestart();
        internal void Destroy() => OnDestroy();
        internal void ActivityResult(int requestCode, Result result, Intent data) => OnActivityResult(requestCode, result, data);

        public virtual void SetContentView(int layoutResID) => ContentView = Emulator.Resources.InflateLayout(this, layoutResID, null);
        public T FindViewById<T>(int id) where T : View => (T)ContentView?.FindViewById(id);
        public View FindViewById(int id) => ContentView?.FindViewById(id);
        public virtual MenuInflater MenuInflater => new MenuInflater(this);
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public void RunOnUiThread(Action action)
        {
            if (Emulator.Looper.IsCurrent) action(); else Emulator.Looper.Enqueue(action);
        }
        public virtual void StartActivityForResult(Intent intent, int requestCode) => Emulator.StartActivity(intent, this, requestCode);
        public virtual void Finish() => Emulator.Finish(this);
        public virtual void FinishAffinity() => Emulator.FinishAll();
    }

    public abstract class Service : ContextWrapper
    {
        public virtual void OnCreate() { }
        public abstract IBinder OnBind(Intent intent);
        public virtual void OnDestroy() { }
    }

    public class Fragment : Java.Lang.Object
    {
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        protected readonly Context Context;
        internal string TitleText, MessageText;
        internal bool Cancelable = true;
        internal IDialogInterfaceOnCancelListener CancelListener;
        internal readonly List<(string text, EventHandler<DialogClickEventArgs> handler)> Buttons =
            new List<(string, EventHandler<DialogClickEventArgs>)>();
        public bool IsShowing { get; private set; }
        internal Activity OwnerActivity;

        public Dialog(Context context) { Context = context; }
        public virtual void SetCancelable(bool flag) => Cancelable = flag;
        /// <summary>
        /// Empty in this stub, so touching outside never cancels the dialog. On Android it does
        /// when this is set to true.
        /// </summary>
        public virtual void SetCanceledOnTouchOutside(bool cancel) { }
        public virtual void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => CancelListener = listener;
        public void SetTitle(string title) => TitleText = title;
        public virtual void Show()
        {
            if (IsShowing) return;
            IsShowing = true;
            Emulator.ShowDialog(this);
        }
        /// <summary>
        /// Hide dismisses the dialog in this stub. On Android, Hide only hides the dialog, which
        /// can be shown again without being dismissed.
        /// </summary>
        public virtual void Hide() => Dismiss();
        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            Emulator.DismissDialog(this);
        }
        public virtual void Cancel()
        {
            Dismiss();
            CancelListener?.OnCancel(this);
        }
        internal void Press(string button)
        {
            var b = Buttons.FirstOrDefault(x => string.Equals(x.text, button, StringComparison.OrdinalIgnoreCase));
            if (b.text == null) throw new InvalidOperationException("the dialog has no button " + button);
            Dismiss();
            b.handler?.Invoke(this, new DialogClickEventArgs());
        }
        public override string ToString() => string.Join(" | ", new[] { TitleText, MessageText }.Where(s => !string.IsNullOrEmpty(s)))
            + (Buttons.Count > 0 ? " [" + string.Join("] [", Buttons.Select(b => b.text)) + "]" : "");
    }

    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }
        public void SetMessage(string message) => MessageText = message;
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => Buttons.Add((text, handler));

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); }
            public Builder SetTitle(string title) { dialog.TitleText = title; return this; }
            public Builder SetMessage(string message) { dialog.MessageText = message; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.Cancelable = cancelable; return this; }
            /// <summary>
            /// Each call adds another button in this stub. On Android there is one positive slot
            /// and one negative slot, and a later call replaces the earlier one.
            /// </summary>
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons.Add((text, handler)); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons.Add((text, handler)); return this; }
            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { dialog.CancelListener = listener; return this; }
            /// <summary>
            /// This stub returns the same dialog on every call, while Android creates a new dialog
            /// each time.
            /// </summary>
            public virtual AlertDialog Create() => dialog;
            public virtual AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        /// <summary>
        /// The style is ignored, and the stub has no spinner or bar to change.
        /// </summary>
        public virtual void SetProgressStyle(ProgressDialogStyle style) { }
        public virtual int Progress { get; set; }
        public virtual int Max { get; set; }
    }
    public enum ProgressDialogStyle { Spinner = 0 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public Type ParentActivity { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) { Name = name; }
        public string Name { get; }
        public string Value { get; set; }
    }
}
