// Stand-in for Android.Media.MediaPlayer (a device's audio output, plain) and the support library's media
// session (Android.Support.V4.Media.Session). The player fetches its data source (HTTP through the
// http_proxy setting, or a local file), reads the duration from the WAV header, and keeps Android's state
// machine: a call in a wrong state puts it in the Error state and raises Error (-38, 0), except on a
// player never used (ignored) and after Release (IllegalStateException). Its position is the time it has
// spent started; Prepared / BufferingUpdate / SeekComplete / Completion / Error come on the UI queue.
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
    public enum Stream { VoiceCall = 0, System = 1, Ring = 2, Music = 3, Alarm = 4, Notification = 5 }

    public enum MediaError { Unknown = 1, ServerDied = 100, NotValidForProgressivePlayback = 200, TimedOut = -110, Io = -1004, Malformed = -1007, Unsupported = -1010 }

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
        public event EventHandler SeekComplete;
        public event EventHandler<BufferingUpdateEventArgs> BufferingUpdate;
        public event EventHandler<ErrorEventArgs> Error;

        public class BufferingUpdateEventArgs : EventArgs
        {
            public BufferingUpdateEventArgs(MediaPlayer mp, int percent) { Mp = mp; Percent = percent; }
            public MediaPlayer Mp { get; }
            public int Percent { get; }
        }

        public class ErrorEventArgs : EventArgs
        {
            public ErrorEventArgs(bool handled, MediaPlayer mp, MediaError what, int extra) { Handled = handled; Mp = mp; What = what; Extra = extra; }
            public bool Handled { get; set; }
            public MediaPlayer Mp { get; }
            public MediaError What { get; }
            public int Extra { get; }
        }

        public MediaPlayer() { }

        /// <summary>The data source (for the host's display).</summary>
        public string DataSource => source;

        static Exception IllegalState(string what) => new Java.Lang.RuntimeException("IllegalStateException: MediaPlayer." + what);
        void Alive(string what) { if (state == State.End) throw IllegalState(what + " called after release()"); }
        Looper Ui => looper ??= Emulator.Looper;

        /// <summary>A call in a wrong state: ignored on a fresh player, otherwise error (-38, 0).</summary>
        bool Wrong(params State[] valid)
        {
            if (Array.IndexOf(valid, state) >= 0) return false;
            if (state == State.Idle && !used) return true;
            if (state != State.Error) { state = State.Error; playing++; preparing++; Post(() => RaiseError((MediaError)(-38), 0)); }
            return true;
        }

        void Post(Action action) => Ui.Enqueue(action);

        void RaiseError(MediaError what, int extra)
        {
            var e = new ErrorEventArgs(true, this, what, extra);
            var handler = Error;
            handler?.Invoke(this, e);
            if (handler == null || !e.Handled) Completion?.Invoke(this, EventArgs.Empty);
        }

        // ---- data source and preparing ----

        public virtual void SetDataSource(string path)
        {
            Alive("setDataSource");
            if (state != State.Idle) throw IllegalState("setDataSource called in state " + state);
            if (!IsNetwork(path) && !File.Exists(LocalPath(path))) throw new FileNotFoundException(path + ": open failed: ENOENT (No such file or directory)");
            source = path;
            state = State.Initialized;
        }

        public virtual void SetDataSource(Context context, Android.Net.Uri uri) => SetDataSource(uri.ToString());
        public virtual Task SetDataSourceAsync(Context context, Android.Net.Uri uri) => Task.Run(() => SetDataSource(context, uri));
        public virtual Task SetDataSourceAsync(string path) => Task.Run(() => SetDataSource(path));

        static bool IsNetwork(string path) => path.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || path.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
        static string LocalPath(string path) => path.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(path).LocalPath : path;

        void CheckPrepare(string what)
        {
            Alive(what);
            if (state != State.Initialized && state != State.Stopped) throw IllegalState(what + " called in state " + state);
        }

        void Ready(int ms)
        {
            duration = ms;
            position = 0;
            state = State.Prepared;
            if (IsNetwork(source))
            {
                int token = preparing;
                Post(() => { if (token == preparing && state != State.Error && state != State.End) BufferingUpdate?.Invoke(this, new BufferingUpdateEventArgs(this, 100)); });
            }
        }

        /// <summary>Fetches the source now (blocking, as Android's prepare does for a stream).</summary>
        public virtual void Prepare()
        {
            CheckPrepare("prepare");
            int ms;
            try { ms = WavDuration(DeviceFetch.Get(source).GetAwaiter().GetResult()); }
            catch (Exception e) { throw new IOException("Prepare failed.: status=0x1 (" + e.Message + ")", e); }
            Ready(ms);
        }

        public virtual void PrepareAsync()
        {
            CheckPrepare("prepareAsync");
            state = State.Preparing;
            int token = ++preparing;
            var ui = Ui;
            var url = source;
            ui.OperationStarted();
            Task.Run(async () =>
            {
                int ms = 0;
                MediaError? failure = null;
                try { ms = WavDuration(await DeviceFetch.Get(url).ConfigureAwait(false)); }
                catch (InvalidDataException) { failure = MediaError.Unsupported; }
                catch (Exception) { failure = MediaError.Io; }
                ui.Enqueue(() =>
                {
                    try
                    {
                        if (token != preparing || state != State.Preparing) return;
                        if (failure != null) { state = State.Error; RaiseError(MediaError.Unknown, (int)failure); return; }
                        Ready(ms);
                        Prepared?.Invoke(this, EventArgs.Empty);
                    }
                    finally { ui.OperationCompleted(); }
                });
            });
        }

        /// <summary>The duration in ms of a RIFF/WAVE file: data bytes / byte rate.</summary>
        static int WavDuration(byte[] b)
        {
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
            position = Math.Max(0, Math.Min(msec, duration));
            if (state == State.Completed) state = State.Paused;
            if (state == State.Started) { startedAt = Stopwatch.GetTimestamp(); ScheduleCompletion(); }
            int token = preparing;
            Post(() => { if (token == preparing && state != State.End) SeekComplete?.Invoke(this, EventArgs.Empty); });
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

        public virtual void SetAudioStreamType(Stream streamtype) { }
        public virtual void SetVolume(float leftVolume, float rightVolume) { }
    }
}

namespace Android.Support.V4.Media.Session
{
    public class PlaybackStateCompat : Java.Lang.Object
    {
        public const int StateNone = 0, StateStopped = 1, StatePaused = 2, StatePlaying = 3, StateFastForwarding = 4,
            StateRewinding = 5, StateBuffering = 6, StateError = 7, StateConnecting = 8, StateSkippingToPrevious = 9,
            StateSkippingToNext = 10;
        public const long ActionStop = 1, ActionPause = 2, ActionPlay = 4, ActionRewind = 8, ActionSkipToPrevious = 16,
            ActionSkipToNext = 32, ActionFastForward = 64, ActionSeekTo = 256, ActionPlayPause = 512;

        PlaybackStateCompat() { }

        public int State { get; private set; }
        public long Position { get; private set; }
        public float PlaybackSpeed { get; private set; }
        public long Actions { get; private set; }
        public long LastPositionUpdateTime { get; private set; }

        public override string ToString() => $"PlaybackState {{state={State}, position={Position}, speed={PlaybackSpeed}, actions={Actions}}}";

        public class Builder : Java.Lang.Object
        {
            int state; long position, actions, updateTime; float speed;

            public Builder() { }
            public Builder(PlaybackStateCompat source)
            {
                state = source.State; position = source.Position; speed = source.PlaybackSpeed;
                actions = source.Actions; updateTime = source.LastPositionUpdateTime;
            }

            public Builder SetState(int state, long position, float playbackSpeed) =>
                SetState(state, position, playbackSpeed, Environment.TickCount64);

            public Builder SetState(int state, long position, float playbackSpeed, long updateTime)
            {
                this.state = state; this.position = position; speed = playbackSpeed; this.updateTime = updateTime;
                return this;
            }

            public Builder SetActions(long capabilities) { actions = capabilities; return this; }

            public PlaybackStateCompat Build() => new PlaybackStateCompat
            { State = state, Position = position, PlaybackSpeed = speed, Actions = actions, LastPositionUpdateTime = updateTime };
        }
    }

    public class MediaSessionCompat : Java.Lang.Object
    {
        public const int FlagHandlesMediaButtons = 1, FlagHandlesTransportControls = 2;

        /// <summary>Active sessions, the most recently activated last.</summary>
        static readonly List<MediaSessionCompat> active = new List<MediaSessionCompat>();

        Callback callback;
        Looper looper;
        bool isActive, released;
        MediaControllerCompat controller;

        public MediaSessionCompat(Context context, string tag)
        {
            Tag = tag;
            SessionToken = new Token(this);
        }

        public string Tag { get; }
        public int Flags { get; private set; }
        public Token SessionToken { get; }
        public MediaControllerCompat Controller => controller ??= new MediaControllerCompat(null, this);
        internal PlaybackStateCompat PlaybackState { get; private set; }

        public void SetCallback(Callback callback)
        {
            this.callback = callback;
            looper = Emulator.Looper; // Android calls back on the handler of the thread that set the callback
        }

        public void SetFlags(int flags) => Flags = flags;
        public void SetPlaybackState(PlaybackStateCompat state) => PlaybackState = state;

        public bool Active
        {
            get => isActive;
            set
            {
                if (released) return;
                isActive = value;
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

        /// <summary>Runs a callback method on the session's handler (the UI queue), later, as Android does.</summary>
        internal void Deliver(Action<Callback> call)
        {
            var target = callback;
            if (target == null || released) return;
            (looper ?? Emulator.Looper).Enqueue(() => { if (!released && callback == target) call(target); });
        }

        /// <summary>A media button of the device (play, pause, playpause, next, previous, stop), delivered
        /// as Android does to the most recently activated session, whose playback state must list the action.
        /// Returns false when no session took it.</summary>
        public static bool DispatchMediaButton(string action)
        {
            MediaSessionCompat session;
            lock (active) session = active.Count > 0 ? active[active.Count - 1] : null;
            if (session == null || session.callback == null) return false;
            long actions = session.PlaybackState?.Actions ?? 0;
            bool playing = session.PlaybackState?.State == PlaybackStateCompat.StatePlaying;
            switch (action?.ToLowerInvariant())
            {
                case "play" when (actions & PlaybackStateCompat.ActionPlay) != 0: session.Deliver(c => c.OnPlay()); return true;
                case "pause" when (actions & PlaybackStateCompat.ActionPause) != 0: session.Deliver(c => c.OnPause()); return true;
                case "next" when (actions & PlaybackStateCompat.ActionSkipToNext) != 0: session.Deliver(c => c.OnSkipToNext()); return true;
                case "previous" when (actions & PlaybackStateCompat.ActionSkipToPrevious) != 0: session.Deliver(c => c.OnSkipToPrevious()); return true;
                case "stop" when (actions & PlaybackStateCompat.ActionStop) != 0: session.Deliver(c => c.OnStop()); return true;
                case "playpause" when playing && (actions & (PlaybackStateCompat.ActionPause | PlaybackStateCompat.ActionPlayPause)) != 0:
                    session.Deliver(c => c.OnPause()); return true;
                case "playpause" when !playing && (actions & (PlaybackStateCompat.ActionPlay | PlaybackStateCompat.ActionPlayPause)) != 0:
                    session.Deliver(c => c.OnPlay()); return true;
                default: return false;
            }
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
            public virtual void OnStop() { }
            public virtual void OnSeekTo(long pos) { }
            public virtual void OnFastForward() { }
            public virtual void OnRewind() { }
        }
    }

    public class MediaControllerCompat : Java.Lang.Object
    {
        readonly MediaSessionCompat session;
        TransportControls controls;

        public MediaControllerCompat(Context context, MediaSessionCompat session) { this.session = session ?? throw new ArgumentNullException(nameof(session)); }
        public MediaControllerCompat(Context context, MediaSessionCompat.Token sessionToken) : this(context, sessionToken?.Session) { }

        /// <summary>The session's current state; null until the session sets one.</summary>
        public virtual PlaybackStateCompat PlaybackState => session.PlaybackState;
        public virtual TransportControls GetTransportControls() => controls ??= new TransportControls(session);

        public class TransportControls : Java.Lang.Object
        {
            readonly MediaSessionCompat session;
            internal TransportControls(MediaSessionCompat session) { this.session = session; }
            public virtual void Play() => session.Deliver(c => c.OnPlay());
            public virtual void Pause() => session.Deliver(c => c.OnPause());
            public virtual void Stop() => session.Deliver(c => c.OnStop());
            public virtual void SkipToNext() => session.Deliver(c => c.OnSkipToNext());
            public virtual void SkipToPrevious() => session.Deliver(c => c.OnSkipToPrevious());
            public virtual void SeekTo(long pos) => session.Deliver(c => c.OnSeekTo(pos));
            public virtual void FastForward() => session.Deliver(c => c.OnFastForward());
            public virtual void Rewind() => session.Deliver(c => c.OnRewind());
        }
    }
}
