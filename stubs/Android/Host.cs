// The host of the Android stand-in: starts the app's launcher activity on a data folder, keeps the back
// stack, the dialogs and the bound services, and drives the UI as a user of the device would.
// Tests and the device program (stubs/Device) use it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    public static class Emulator
    {
        static readonly List<Activity> stack = new List<Activity>();
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly Dictionary<Type, (Service service, IBinder binder, List<IServiceConnection> connections)> services =
            new Dictionary<Type, (Service, IBinder, List<IServiceConnection>)>();
        static readonly Dictionary<IServiceConnection, Context> bindings = new Dictionary<IServiceConnection, Context>();

        public static string DataDir { get; private set; }
        public static Looper Looper { get; private set; } = new Looper();
        public static ResourceTable Resources { get; private set; }
        public static Application Application { get; private set; }
        /// <summary>The device's network: wifi, mobile, roaming or none.</summary>
        public static string Network { get; set; } = "wifi";
        public static List<string> Events { get; } = new List<string>();
        /// <summary>Where events are printed as they happen (the device program sets it).</summary>
        public static Action<string> Output { get; set; }
        public static bool Exited { get; private set; }

        public static Activity Current => stack.LastOrDefault();
        public static IReadOnlyList<Activity> Stack => stack;
        public static Dialog Dialog => dialogs.LastOrDefault();

        public static void Log(string text)
        {
            lock (Events) Events.Add(text);
            Output?.Invoke(text);
        }

        /// <summary>Starts the app: its launcher activity on the given data folder (the app's private
        /// storage, made if missing), and runs the UI until it is idle.</summary>
        public static void Start(Type launcher, string dataDir)
        {
            if (stack.Count > 0 || services.Count > 0) Shutdown();
            Android.Database.Sqlite.SQLiteDatabase.CloseAllFiles();
            DataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(DataDir);
            Environment.SetEnvironmentVariable("HOME", DataDir); // the app's files folder (SpecialFolder.Personal)
            Looper = new Looper();
            Resources = new ResourceTable(launcher.Assembly);
            Application = new Application();
            Network = "wifi";
            Exited = false;
            pendingLaunches = 0;
            lock (Events) Events.Clear();
            Do(() => Launch(new Intent(Application, launcher) { Action = Intent.ActionMain }, null, -1));
        }

        /// <summary>Starts the app whose [Activity(MainLauncher = true)] class is in that assembly.</summary>
        public static void Start(System.Reflection.Assembly app, string dataDir) =>
            Start(app.GetTypes().First(t => t.GetCustomAttributes(typeof(ActivityAttribute), false)
                .Cast<ActivityAttribute>().Any(a => a.MainLauncher)), dataDir);

        /// <summary>Starts an activity of the app from outside it (as another app or a shortcut would).</summary>
        public static void StartActivity(Intent intent) => Do(() => Launch(intent, null, -1));

        /// <summary>Ends the app's process as far as the host holds it: every activity and service is destroyed.</summary>
        public static void Shutdown()
        {
            Do(() =>
            {
                while (stack.Count > 0) Finish(stack[stack.Count - 1]);
                foreach (var s in services.Values.ToList()) s.service.OnDestroy();
                services.Clear();
                bindings.Clear();
                dialogs.Clear();
            });
            Android.Database.Sqlite.SQLiteDatabase.CloseAllFiles();
        }

        /// <summary>Runs an action on the UI thread, then the UI until it is idle.</summary>
        public static void Do(Action action)
        {
            Looper.Enqueue(action);
            Looper.RunUntilIdle();
        }

        public static void Wait(double seconds) => Looper.RunFor(seconds);

        static int pendingLaunches;

        internal static void StartActivity(Intent intent, Activity caller, int requestCode)
        {
            // An intent for another app is handed to the system at once, even if this process ends right after.
            if (intent.Component == null) Log("external intent: " + intent);
            pendingLaunches++;
            Looper.Enqueue(() => { pendingLaunches--; Launch(intent, caller, requestCode); });
        }

        static void Launch(Intent intent, Activity caller, int requestCode)
        {
            var top = Current;
            Activity activity;
            if (intent.Component == null)
            {
                activity = new ExternalActivity();
            }
            else
            {
                activity = (Activity)Activator.CreateInstance(intent.Component);
                Log("activity started: " + intent.Component.Name + intent.Extras?.Describe());
            }
            activity.Intent = intent;
            if (requestCode >= 0) { activity.ResultTarget = caller; activity.RequestCode = requestCode; }
            top?.Pause();
            stack.Add(activity);
            activity.Create(null);
            if (!activity.IsFinishing) { activity.Start(); activity.Resume(); }
            if (top != null && stack.Contains(top))
            {
                top.Stop();
                if (ActivityAttributeOf(top.GetType())?.NoHistory == true) Finish(top);
            }
        }

        internal static void Finish(Activity activity)
        {
            if (!stack.Contains(activity)) return;
            bool wasTop = Current == activity;
            activity.IsFinishing = true;
            stack.Remove(activity);
            if (wasTop) activity.Pause();
            activity.Stop();
            activity.Destroy();
            // As Android does for a destroyed activity's leaked ServiceConnection: it is unbound.
            foreach (var c in bindings.Where(b => b.Value == activity).Select(b => b.Key).ToList()) UnbindService(c);
            foreach (var d in dialogs.Where(d => d.OwnerActivity == activity).ToList()) dialogs.Remove(d);
            Log("activity finished: " + activity.GetType().Name);
            if (activity.ResultTarget != null && stack.Contains(activity.ResultTarget))
                activity.ResultTarget.ActivityResult(activity.RequestCode, Result.Canceled, null);
            if (stack.Count == 0 && pendingLaunches == 0) { Exited = true; Log("exit"); }
            else if (wasTop && Current != null) { Current.Restart(); Current.Start(); Current.Resume(); }
        }

        internal static void FinishAll()
        {
            while (stack.Count > 0) Finish(stack[stack.Count - 1]);
        }

        static ActivityAttribute ActivityAttributeOf(Type type) =>
            (ActivityAttribute)type.GetCustomAttributes(typeof(ActivityAttribute), false).FirstOrDefault();

        internal static void ShowDialog(Dialog dialog)
        {
            dialog.OwnerActivity = Current;
            dialogs.Add(dialog);
            Log("dialog: " + dialog);
        }

        internal static void DismissDialog(Dialog dialog) => dialogs.Remove(dialog);

        internal static bool BindService(Intent intent, IServiceConnection connection, Context owner = null)
        {
            bindings[connection] = owner;
            var type = intent.Component;
            if (!services.TryGetValue(type, out var entry))
            {
                var service = (Service)Activator.CreateInstance(type);
                service.OnCreate();
                entry = services[type] = (service, service.OnBind(intent), new List<IServiceConnection>());
            }
            entry.connections.Add(connection);
            Looper.Enqueue(() => connection.OnServiceConnected(new ComponentName(), entry.binder));
            return true;
        }

        internal static void UnbindService(IServiceConnection connection)
        {
            bindings.Remove(connection);
            foreach (var pair in services.ToList())
            {
                if (!pair.Value.connections.Remove(connection) || pair.Value.connections.Count > 0) continue;
                pair.Value.service.OnDestroy();
                services.Remove(pair.Key);
            }
        }

        // ---- the user's side ----

        /// <summary>The view with that id name on the current screen; with a row, the one inside that
        /// row of the list that holds it. Without a row, views outside list rows come first.</summary>
        public static View Find(string idName, int? row = null)
        {
            int id = Resources.FindId(idName) ?? throw new ArgumentException("no id " + idName);
            var root = Current?.ContentView ?? throw new InvalidOperationException("no screen");
            var lists = Walk(root).OfType<AdapterView>().ToList();
            if (row != null)
                return lists.Select(l => l.GetChildAt(row.Value)?.FindViewById(id)).FirstOrDefault(v => v != null)
                    ?? throw new ArgumentException($"no {idName} in row {row}");
            return Walk(root).FirstOrDefault(v => v.Id == id)
                ?? lists.SelectMany(l => l.ChildViews).Select(r => r.FindViewById(id)).FirstOrDefault(v => v != null)
                ?? throw new ArgumentException("no view " + idName + " on " + Current.GetType().Name);
        }

        /// <summary>The views of a tree, list rows left out.</summary>
        static IEnumerable<View> Walk(View view)
        {
            yield return view;
            if (view is ViewGroup g && !(view is AdapterView))
                foreach (var c in g.ChildViews) foreach (var v in Walk(c)) yield return v;
        }

        public static void Tap(string idName, int? row = null) => Do(() => Find(idName, row).PerformClick());
        public static void Item(string listIdName, int row) => Do(() => ((AdapterView)Find(listIdName)).PerformItemClick(row));
        public static void Type(string idName, string text) => Do(() => ((TextView)Find(idName)).Text = text);
        public static void Select(string idName, int position) => Do(() => ((AbsSpinner)Find(idName)).SetSelection(position));
        public static void Check(string idName) => Do(() => ((CompoundButton)Find(idName)).PerformClick());
        public static void Seek(string idName, int value, int? row = null) => Do(() => ((SeekBar)Find(idName, row)).UserSeek(value));

        public static Menu OptionsMenu()
        {
            var menu = new Menu();
            Do(() => Current.OnCreateOptionsMenu(menu));
            return menu;
        }

        public static void Option(string title)
        {
            var item = OptionsMenu().All.FirstOrDefault(i => i.Title == title) ?? throw new ArgumentException("no option " + title);
            Do(() => Current.OnOptionsItemSelected(item));
        }

        public static Menu Drawer => Walk(Current.ContentView).OfType<Android.Support.Design.Widget.NavigationView>().FirstOrDefault()?.Menu as Menu;

        public static void Nav(int itemId) => Do(() =>
            (Walk(Current.ContentView).OfType<Android.Support.Design.Widget.NavigationView>().FirstOrDefault()
                ?? throw new InvalidOperationException("no drawer on " + Current.GetType().Name)).Select(itemId));

        public static void DialogButton(string text) => Do(() => (Dialog ?? throw new InvalidOperationException("no dialog")).Press(text));

        public static void Cancel() => Do(() =>
        {
            var d = Dialog ?? throw new InvalidOperationException("no dialog");
            if (d.Cancelable) d.Cancel();
        });

        /// <summary>The back key: a shown dialog is cancelled if it can be, else the screen goes back.</summary>
        public static void Back() => Do(() =>
        {
            if (Dialog != null) { if (Dialog.Cancelable) Dialog.Cancel(); }
            else Current?.OnBackPressed();
        });

        public static void Media(string action) => Do(() => Android.Support.V4.Media.Session.MediaSessionCompat.DispatchMediaButton(action));

        public static void SetNetwork(string kind)
        {
            if (!new[] { "wifi", "mobile", "roaming", "none" }.Contains(kind)) throw new ArgumentException("network wifi|mobile|roaming|none");
            Network = kind;
        }

        /// <summary>The current screen as text: the activity, its title, its shown views and list rows, a dialog.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            var top = Current;
            if (top == null) return Exited ? "(the app has ended)" : "(no screen)";
            sb.AppendLine(top is ExternalActivity ? "external: " + top.Intent : $"{top.GetType().Name} \"{top.Title}\"");
            if (top.ContentView != null) Print(sb, top.ContentView, "  ");
            if (Dialog != null) sb.AppendLine("dialog: " + Dialog);
            return sb.ToString();
        }

        static void Print(StringBuilder sb, View view, string indent)
        {
            if (!view.IsShown) return;
            if (view is AbsSpinner spinner)
            {
                var chosen = spinner.GetChildAt(spinner.SelectedItemPosition);
                sb.AppendLine($"{indent}{view.Describe()} of {spinner.ChildCount}: " + (chosen == null ? "" : string.Join(" | ", Flatten(chosen).Select(v => v.Describe()))));
                return;
            }
            if (view is AdapterView list)
            {
                sb.AppendLine($"{indent}{view.Describe()} ({list.ChildCount} rows)");
                for (int i = 0; i < list.ChildCount; i++)
                    sb.AppendLine($"{indent}  [{i}] " + string.Join(" | ", Flatten(list.GetChildAt(i)).Select(v => v.Describe())));
                return;
            }
            if (view.Id != -1 || (view is TextView t && !string.IsNullOrEmpty(t.Text))) sb.AppendLine(indent + view.Describe());
            if (view is ViewGroup g) foreach (var c in g.ChildViews) Print(sb, c, indent + (view.Id != -1 ? "  " : ""));
        }

        static IEnumerable<View> Flatten(View view)
        {
            if (!view.IsShown) yield break;
            if (view.Id != -1 || (view is TextView t && !string.IsNullOrEmpty(t.Text)) || (view is ImageView i && i.Image != null)) yield return view;
            if (view is ViewGroup g && !(view is AdapterView))
                foreach (var c in g.ChildViews) foreach (var v in Flatten(c)) yield return v;
        }

        /// <summary>What an app outside this one shows: the browser, the store, YouTube's player, a share target.</summary>
        sealed class ExternalActivity : Activity { }
    }
}
