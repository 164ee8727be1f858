// Stand-in for Android.Media.MediaPlayer (a device's audio output, plain) and the support library's media
// session (Android.Support.V4.Media.Session). The player fetches its data source (HTTP through the
// http_proxy setting), reads the duration from the WAV header, and keeps Android's state machine: a call
// in a wrong state puts it in the Error state and raises Error, except on a player never used (ignored)
// and after Release (IllegalStateException). Its position is the time it has spent started;
// Prepared / BufferingUpdate / Completion / Error come on the UI queue.
// The media buttons of the device reach the most recently activated session's callback.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Host;

namespace Android.Media
{
    /// <summary>
    /// Simulates playback with timers instead of audio. PrepareAsync downloads the source on a
    /// worker and posts the outcome to the UI looper. Start schedules a delayed check that raises
    /// Completion once the elapsed time reaches the duration. The preparing and playing counters
    /// let Stop, Pause, Reset or Release discard callbacks already queued. Sessions sit in a static
    /// list so device buttons reach the latest active one.
    /// </summary>
    public enum Stream { Music = 3 }

    public class MediaPlayer : Java.Lang.Object
    {
        enum State { Idle, Initialized, Preparing, Prepared, Started, Paused, Stopped, Completed, Error, End }

        State state = State.Idle;
        bool used;              // false until Reset: a fresh player ignores calls in a wrong state
        string source;
        int duration;
        long position;          // ms played before the current start
        long startedAt;         // Stopwatch timestamp of the current start
        int preparing, playing; // tokens that invalidate a pending prepare / completion
        Looper looper;

        public event EventHandler Prepared;
        public event EventHandler Completion;
        public event EventHandler<BufferingUpdateEventArgs> BufferingUpdate;
        public event EventHandler<ErrorEventArgs> Error;

        public class BufferingUpdateEventArgs : EventArgs
        {
            public BufferingUpdateEventArgs(int percent) { Percent = percent; }
            public int Percent { get; }
        }

        /// <summary>
        /// These args carry no what or extra codes and no Handled flag here, and an error never
        /// leads to Completion; on Android an error left unhandled is followed by onCompletion.
        /// </summary>
        public class ErrorEventArgs : EventArgs { }

        static Exception IllegalState(string what) => new Java.Lang.RuntimeException("IllegalStateException: MediaPlayer." + what);
        void Alive(string what) { if (state == State.End) throw IllegalState(what + " called after release()"); }
        Looper Ui => looper ??= Emulator.Looper;

        /// <summary>A call in a wrong state: ignored on a fresh player, otherwise an error.</summary>
        bool Wrong(params State[] valid)
        {
            if (Array.IndexOf(valid, state) >= 0) return false;
            if (state == State.Idle && !used) return true;
            if (state != State.Error) { state = State.Error; playing++; preparing++; Ui.Enqueue(() => Error?.Invoke(this, new ErrorEventArgs())); }
            return true;
        }

        // ---- data source and preparing ----

        public virtual void SetDataSource(Context context, Android.Net.Uri uri)
        {
            Alive("setDataSource");
            if (state != State.Idle) throw IllegalState("setDataSource called in state " + state);
            source = uri.ToString();
            state = State.Initialized;
        }

        public virtual void PrepareAsync()
        {
            Alive("prepareAsync");
            if (state != State.Initialized && state != State.Stopped) throw IllegalState("prepareAsync called in state " + state);
            state = State.Preparing;
            int token = ++preparing;
            var ui = Ui;
            var url = source;
            ui.OperationStarted();
            Task.Run(async () =>
            {
                int ms = 0;
                bool failed = false;
                try { ms = WavDuration(await DeviceFetch.Get(url).ConfigureAwait(false)); }
                catch (Exception) { failed = true; }
                ui.Enqueue(() =>
                {
                    try
                    {
                        if (token != preparing || state != State.Preparing) return;
                        if (failed) { state = State.Error; Error?.Invoke(this, new ErrorEventArgs()); return; }
                        duration = ms;
                        position = 0;
                        state = State.Prepared;
                        // Buffering is reported once, at 100 percent, after Prepared; Android
                        // reports progress repeatedly while a network stream buffers.
                        ui.Enqueue(() => { if (token == preparing && state != State.Error && state != State.End) BufferingUpdate?.Invoke(this, new BufferingUpdateEventArgs(100)); });
                        Prepared?.Invoke(this, EventArgs.Empty);
                    }
                    finally { ui.OperationCompleted(); }
                });
            });
        }

        /// <summary>The duration in ms of a RIFF/WAVE file: data bytes / byte rate.</summary>
        static int WavDuration(byte[] b)
        {
            // Any source that is not RIFF/WAVE with a fmt chunk before its data chunk ends the
            // prepare in Error here, where Android would decode other formats.
            if (b.Length < 12 || Ascii(b, 0) != "RIFF" || Ascii(b, 8) != "WAVE") throw new InvalidDataException("not a WAV file");
            long byteRate = 0;
            for (int at = 12; at + 8 <= b.Length;)
            {
                string id = Ascii(b, at);
                long size = BitConverter.ToUInt32(b, at + 4);
                if (id == "fmt " && at + 20 <= b.Length) byteRate = BitConverter.ToUInt32(b, at + 16);
                if (id == "data")
                {
                    if (byteRate == 0) break;
                    size = Math.Min(size, b.Length - at - 8);
                    return (int)(size * 1000 / byteRate);
                }
                at += 8 + (int)size + (int)(size & 1);
            }
            throw new InvalidDataException("WAV file without format or data");
        }

        static string Ascii(byte[] b, int at) => System.Text.Encoding.ASCII.GetString(b, at, 4);

        // ---- playback ----

        long Elapsed => (Stopwatch.GetTimestamp() - startedAt) * 1000 / Stopwatch.Frequency;
        long Now => state == State.Started ? Math.Min(duration, position + Elapsed) : state == State.Completed ? duration : position;

        public virtual bool IsPlaying { get { Alive("isPlaying"); return state == State.Started; } }

        public virtual int CurrentPosition
        {
            get
            {
                Alive("getCurrentPosition");
                if (state == State.Error) return 0;
                return (int)Now;
            }
        }

        public virtual int Duration
        {
            get
            {
                Alive("getDuration");
                if (Wrong(State.Prepared, State.Started, State.Paused, State.Stopped, State.Completed)) return 0;
                return duration;
            }
        }

        public virtual void Start()
        {
            Alive("start");
            if (Wrong(State.Prepared, State.Started, State.Paused, State.Completed) || state == State.Started) return;
            if (state == State.Completed) position = 0;
            state = State.Started;
            startedAt = Stopwatch.GetTimestamp();
            ScheduleCompletion();
        }

        void ScheduleCompletion()
        {
            int token = ++playing;
            var ui = Ui;
            void Check()
            {
                if (token != playing || state != State.Started) return;
                long left = duration - Now;
                if (left > 0) { ui.PostDelayed(Check, (int)Math.Min(left, int.MaxValue)); return; }
                position = duration;
                state = State.Completed;
                playing++;
                Completion?.Invoke(this, EventArgs.Empty);
            }
            ui.PostDelayed(Check, (int)Math.Min(Math.Max(0, duration - Now), int.MaxValue));
        }

        public virtual void Pause()
        {
            Alive("pause");
            if (Wrong(State.Started, State.Paused, State.Completed) || state != State.Started) return;
            position = Now;
            state = State.Paused;
            playing++;
        }

        public virtual void Stop()
        {
            Alive("stop");
            if (state == State.Preparing) { preparing++; state = State.Stopped; return; }
            if (Wrong(State.Prepared, State.Started, State.Paused, State.Stopped, State.Completed)) return;
            position = Now;
            state = State.Stopped;
            playing++;
        }

        public virtual void SeekTo(int msec)
        {
            Alive("seekTo");
            if (Wrong(State.Prepared, State.Started, State.Paused, State.Completed)) return;
            // The seek takes effect at once and there is no seek-complete event here; Android
            // seeks asynchronously and reports onSeekComplete.
            position = Math.Max(0, Math.Min(msec, duration));
            if (state == State.Completed) state = State.Paused;
            if (state == State.Started) { startedAt = Stopwatch.GetTimestamp(); ScheduleCompletion(); }
        }

        public virtual void Reset()
        {
            Alive("reset");
            preparing++; playing++;
            state = State.Idle;
            used = true;
            source = null;
            duration = 0;
            position = 0;
        }

        public virtual void Release()
        {
            preparing++; playing++;
            state = State.End;
        }

        /// <summary>
        /// The stream type is ignored here; Android routes the player's audio by it.
        /// </summary>
        public virtual void SetAudioStreamType(Stream streamtype) { }
    }
}

namespace Android.Support.V4.Media.Session
{
    public class PlaybackStateCompat : Java.Lang.Object
    {
        public const int StateNone = 0, StateStopped = 1, StatePaused = 2, StatePlaying = 3, StateConnecting = 8,
            StateSkippingToPrevious = 9, StateSkippingToNext = 10;
        public const long ActionStop = 1, ActionPause = 2, ActionPlay = 4, ActionSkipToPrevious = 16,
            ActionSkipToNext = 32, ActionSeekTo = 256, ActionPlayPause = 512;

        PlaybackStateCompat() { }

        public int State { get; private set; }
        public long Actions { get; private set; }

        public class Builder : Java.Lang.Object
        {
            int state; long actions;

            /// <summary>
            /// Position and playback speed are dropped here; Android's PlaybackStateCompat keeps
            /// both and reports them.
            /// </summary>
            public Builder SetState(int state, long position, float playbackSpeed)
            {
                this.state = state;
                return this;
            }

            public Builder SetActions(long capabilities) { actions = capabilities; return this; }

            public PlaybackStateCompat Build() => new PlaybackStateCompat { State = state, Actions = actions };
        }
    }

    public class MediaSessionCompat : Java.Lang.Object
    {
        public const int FlagHandlesMediaButtons = 1, FlagHandlesTransportControls = 2;

        /// <summary>Active sessions, the most recently activated last.</summary>
        static readonly List<MediaSessionCompat> active = new List<MediaSessionCompat>();

        Callback callback;
        Looper looper;
        bool released;

        public MediaSessionCompat(Context context, string tag)
        {
            SessionToken = new Token(this);
        }

        public Token SessionToken { get; }
        internal PlaybackStateCompat PlaybackState { get; private set; }

        public void SetCallback(Callback callback)
        {
            this.callback = callback;
            looper = Emulator.Looper; // Android calls back on the handler of the thread that set the callback
        }

        public void SetFlags(int flags) { }
        public void SetPlaybackState(PlaybackStateCompat state) => PlaybackState = state;

        public bool Active
        {
            set
            {
                if (released) return;
                lock (active)
                {
                    active.Remove(this);
                    if (value) active.Add(this);
                }
            }
        }

        public void Release()
        {
            Active = false;
            released = true;
            callback = null;
        }

        /// <summary>A media button of the device (play, pause, next, previous), delivered as Android does,
        /// later on the session's handler (the UI queue), to the most recently activated session, whose
        /// playback state must list the action.</summary>
        public static void DispatchMediaButton(string action)
        {
            MediaSessionCompat session;
            lock (active) session = active.Count > 0 ? active[active.Count - 1] : null;
            var target = session?.callback;
            if (target == null) return;
            long actions = session.PlaybackState?.Actions ?? 0;
            Action<Callback> call = action?.ToLowerInvariant() switch
            {
                "play" when (actions & PlaybackStateCompat.ActionPlay) != 0 => c => c.OnPlay(),
                "pause" when (actions & PlaybackStateCompat.ActionPause) != 0 => c => c.OnPause(),
                "next" when (actions & PlaybackStateCompat.ActionSkipToNext) != 0 => c => c.OnSkipToNext(),
                "previous" when (actions & PlaybackStateCompat.ActionSkipToPrevious) != 0 => c => c.OnSkipToPrevious(),
                _ => null,
            };
            if (call != null) session.looper.Enqueue(() => { if (!session.released && session.callback == target) call(target); });
        }

        public sealed class Token : Java.Lang.Object
        {
            internal Token(MediaSessionCompat session) { Session = session; }
            internal MediaSessionCompat Session { get; }
        }

        public abstract class Callback : Java.Lang.Object
        {
            public virtual void OnPlay() { }
            public virtual void OnPause() { }
            public virtual void OnSkipToNext() { }
            public virtual void OnSkipToPrevious() { }
        }
    }

    public class MediaControllerCompat : Java.Lang.Object
    {
        readonly MediaSessionCompat session;

        public MediaControllerCompat(Context context, MediaSessionCompat.Token sessionToken) { session = sessionToken.Session; }

        /// <summary>The session's current state; null until the session sets one.</summary>
        public virtual PlaybackStateCompat PlaybackState => session.PlaybackState;
    }
}
