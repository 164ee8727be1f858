// Stand-in for Android.Widget and Android.Webkit: text, buttons, images, progress and seek bars, lists
// and spinners that build one row view per adapter row, radio groups, toasts and the web view.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";
        /// <summary>As on Android, setting null shows (and reads back) an empty text.</summary>
        public virtual string Text { get => text; set => text = value ?? ""; }
        /// <summary>
        /// Ignored here, so the text colour is never kept.
        /// </summary>
        public virtual void SetTextColor(Color color) { }
        public Android.Graphics.Typeface Typeface { get; set; }
        internal override string Describe() => base.Describe() + (string.IsNullOrEmpty(Text) ? "" : " \"" + Text + "\"");
    }

    public class EditText : TextView { }
    public class Button : TextView { }

    public abstract class CompoundButton : Button
    {
        public virtual bool Checked { get; set; }
        protected override void OnClicked() => Checked = !Checked;
        internal override string Describe() => base.Describe() + (Checked ? " [x]" : " [ ]");
    }

    public class RadioButton : CompoundButton
    {
        public override bool Checked
        {
            get => base.Checked;
            set
            {
                base.Checked = value;
                if (value && Parent is RadioGroup group)
                    foreach (var other in group.ChildViews.OfType<RadioButton>().Where(r => r != this)) other.Checked = false;
            }
        }
        protected override void OnClicked() => Checked = true;
    }

    public class ToggleButton : CompoundButton { }
    public class CheckBox : CompoundButton { }

    public class ImageView : View
    {
        /// <summary>What the view shows: "res:NAME", "bitmap", "url:ADDRESS", or null.</summary>
        public string Image { get; set; }
        public virtual void SetImageResource(int resId) => Image = "res:" + (Emulator.Resources.Name(resId) ?? resId.ToString());
        public virtual void SetImageBitmap(Bitmap bm) => Image = bm == null ? null : "bitmap";
        public virtual void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable) => Image = drawable == null ? null : "drawable";
        internal override string Describe() => base.Describe() + (Image == null ? "" : " <" + Image + ">");
    }

    public class ImageButton : ImageView { }

    public class ProgressBar : View
    {
        int progress;
        public virtual int Max { get; set; } = 100;
        public virtual int Progress
        {
            get => progress;
            // The listener is told of every set, even when the value is unchanged, where Android
            // stays silent.
            set { progress = Math.Max(0, Math.Min(value, Max)); ProgressChanged(false); }
        }
        public virtual int SecondaryProgress { get; set; }
        internal virtual void ProgressChanged(bool fromUser) { }
        internal override string Describe() => base.Describe() + $" {Progress}/{Max}";
    }

    public abstract class AbsSeekBar : ProgressBar { }

    public class SeekBar : AbsSeekBar
    {
        IOnSeekBarChangeListener listener;
        public void SetOnSeekBarChangeListener(IOnSeekBarChangeListener l) => listener = l;
        internal override void ProgressChanged(bool fromUser) => listener?.OnProgressChanged(this, Progress, fromUser);

        /// <summary>The user drags the thumb to a value.</summary>
        public void UserSeek(int value)
        {
            // This throws on a hidden or disabled bar, which Android's own touch handling would
            // simply leave unmoved.
            if (!IsShown || !Enabled) throw new InvalidOperationException($"seek bar {Describe()} is not shown or not enabled");
            listener?.OnStartTrackingTouch(this);
            SetSilently(value);
            listener?.OnProgressChanged(this, Progress, true);
            listener?.OnStopTrackingTouch(this);
        }
        void SetSilently(int value) { var l = listener; listener = null; Progress = value; listener = l; }

        public interface IOnSeekBarChangeListener
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);
            void OnStartTrackingTouch(SeekBar seekBar);
            void OnStopTrackingTouch(SeekBar seekBar);
        }
    }

    public interface IAdapter { int Count { get; } }
    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal readonly List<AdapterView> Observers = new List<AdapterView>();
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual void NotifyDataSetChanged() { foreach (var o in Observers.ToList()) o.Rebuild(); }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public abstract class AdapterView : ViewGroup
    {
        IAdapter adapter;
        public event EventHandler<ItemClickEventArgs> ItemClick;
        /// <summary>Every row is shown, none scrolled out of view.</summary>
        public virtual int FirstVisiblePosition => 0;

        internal IAdapter RawAdapter
        {
            get => adapter;
            set
            {
                (adapter as BaseAdapter)?.Observers.Remove(this);
                adapter = value;
                (adapter as BaseAdapter)?.Observers.Add(this);
                RemoveAllViews(); // a new adapter gets no rows of the old one to reuse, as on Android
                Rebuild();
            }
        }

        /// <summary>One child view per adapter row, each made by the adapter's GetView with the old
        /// row view of that position handed back for reuse, as a list recycles its rows.</summary>
        internal void Rebuild()
        {
            var old = Children.ToList();
            RemoveAllViews();
            if (adapter is BaseAdapter a)
                for (int i = 0; i < a.Count; i++) AddView(a.GetView(i, i < old.Count ? old[i] : null, this));
        }

        public void PerformItemClick(int position)
        {
            // This throws for a position that has no row. Android's performItemClick takes the
            // row's view and id as well and does not check the position this way.
            if (GetChildAt(position) == null) throw new ArgumentOutOfRangeException(nameof(position), $"{Describe()} has no row {position}");
            ItemClick?.Invoke(this, new ItemClickEventArgs(position));
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        public virtual void SetSelector(int resID) { }
        public virtual ChoiceMode ChoiceMode { get; set; }
    }

    public class ListView : AbsListView
    {
        public IListAdapter Adapter { get => (IListAdapter)RawAdapter; set => RawAdapter = value; }
    }

    public abstract class AbsSpinner : AdapterView
    {
        int selected;
        public ISpinnerAdapter Adapter { get => (ISpinnerAdapter)RawAdapter; set { RawAdapter = value; selected = 0; } }
        public virtual int SelectedItemPosition => Adapter == null || Adapter.Count == 0 ? -1 : selected;
        public void SetSelection(int position)
        {
            if (position < 0 || Adapter == null || position >= Adapter.Count) throw new ArgumentOutOfRangeException(nameof(position));
            selected = position;
        }
        internal override string Describe() => base.Describe() + $" selected {SelectedItemPosition}";
    }

    public class Spinner : AbsSpinner { }
    public class LinearLayout : ViewGroup { }
    public class RelativeLayout : ViewGroup { }
    public class FrameLayout : ViewGroup { }

    public class RadioGroup : LinearLayout
    {
        public virtual int CheckedRadioButtonId => ChildViews.OfType<RadioButton>().FirstOrDefault(r => r.Checked)?.Id ?? -1;
    }

    public enum ChoiceMode { Single = 1 }

    public class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string text) { this.text = text; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        /// <summary>
        /// Shows nothing here; the text goes to the emulator's log instead.
        /// </summary>
        public virtual void Show() => Emulator.Log("toast: " + text);
    }

    public enum ToastLength { Short = 0, Long = 1 }
}

namespace Android.Webkit
{
    /// <summary>Keeps what it was asked to load.</summary>
    public class WebView : Android.Views.View
    {
        public string Url { get; private set; }
        public string Data { get; private set; }
        public WebSettings Settings { get; } = new WebSettings();
        public void LoadData(string data, string mimeType, string encoding) { Data = data; Url = null; }
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) { Data = data; Url = baseUrl; }
        internal override string Describe() => base.Describe() + (Url != null ? " url " + Url : "") + (Data != null ? " \"" + Data + "\"" : "");
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
    }
}

namespace Android.Graphics
{
    public class Typeface : Java.Lang.Object
    {
        /// <summary>
        /// The family and style are ignored here, so every typeface is the same plain object.
        /// </summary>
        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface();
    }
    public enum TypefaceStyle { Normal = 0 }
}
