using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Support.V4.Media.Session;

namespace com.mibevo.skbh.Services
{
    /// <summary>
    /// Bound service that streams one story at a time. The state lives in a media session, which
    /// also takes the device's media buttons; skips are only reported as states, since the screens
    /// hold the story lists.
    /// </summary>
    [Service]
    public class MediaPlayerService : Service
    {
        public MediaPlayer mediaPlayer;
        public MediaControllerCompat mediaControllerCompat;
        private MediaSessionCompat mediaSessionCompat;
        private IBinder binder;
        private Handler PlayingHandler;
        private Action PlayingHandlerRunnable;
        private string strLoadedURL;
        private int intBuffered;

        public event StatusChangedEventHandler StatusChanged;
        public event CoverReloadedEventHandler CoverReloaded;
        public event PlayingEventHandler Playing;
        public event BufferingEventHandler Buffering;
        public event StoryCompleted OnStoryCompletion;

        public string StoryURL { get; set; }
        public int StoryID { get; set; }
        public SourceActivityType SourceActivity { get; set; }

        /// <summary>
        /// A PlaybackStateCompat state; StateNone until the first one is set.
        /// </summary>
        public int MediaPlayerState
        {
            get
            {
                return (mediaControllerCompat.PlaybackState != null ? mediaControllerCompat.PlaybackState.State : PlaybackStateCompat.StateNone);
            }
        }

        public int Position
        {
            get { return (mediaPlayer == null ? 0 : mediaPlayer.CurrentPosition); }
        }

        /// <summary>
        /// Known only once the story is prepared, that is while playing or paused.
        /// </summary>
        public int Duration
        {
            get
            {
                if (mediaPlayer == null || (MediaPlayerState != PlaybackStateCompat.StatePlaying && MediaPlayerState != PlaybackStateCompat.StatePaused))
                    return 0;
                return mediaPlayer.Duration;
            }
        }

        public int Buffered
        {
            get { return (mediaPlayer == null ? 0 : intBuffered); }
        }

        public override void OnCreate()
        {
            base.OnCreate();
            binder = new MediaPlayerServiceBinder(this);

            mediaSessionCompat = new MediaSessionCompat(ApplicationContext, "StoryPlayer");
            mediaSessionCompat.SetFlags(MediaSessionCompat.FlagHandlesMediaButtons | MediaSessionCompat.FlagHandlesTransportControls);
            mediaSessionCompat.SetCallback(new MediaSessionCallback(this));
            mediaSessionCompat.Active = true;
            mediaControllerCompat = new MediaControllerCompat(ApplicationContext, mediaSessionCompat.SessionToken);

            // Reports the position once a second while a story plays.
            PlayingHandler = new Handler();
            PlayingHandlerRunnable = () =>
            {
                if (mediaPlayer != null && mediaPlayer.IsPlaying)
                    Playing?.Invoke(this, EventArgs.Empty);
                PlayingHandler.PostDelayed(PlayingHandlerRunnable, 1000);
            };
            PlayingHandler.PostDelayed(PlayingHandlerRunnable, 1000);
        }

        public override IBinder OnBind(Intent intent)
        {
            return binder;
        }

        /// <summary>
        /// Takes every handler whose target is the given object off the events. A lambda that uses
        /// only its class's members targets the object it was made in, as the forwarders of a
        /// screen's service connection do; the screen removes them when it is destroyed.
        /// </summary>
        public void RemoveHandlers(object objOwner)
        {
            StatusChanged = (StatusChangedEventHandler)Without(StatusChanged, objOwner);
            CoverReloaded = (CoverReloadedEventHandler)Without(CoverReloaded, objOwner);
            Playing = (PlayingEventHandler)Without(Playing, objOwner);
            Buffering = (BufferingEventHandler)Without(Buffering, objOwner);
            OnStoryCompletion = (StoryCompleted)Without(OnStoryCompletion, objOwner);
        }

        private static Delegate Without(Delegate objHandlers, object objOwner)
        {
            foreach (Delegate objHandler in objHandlers?.GetInvocationList() ?? new Delegate[0])
            {
                if (objHandler.Target == objOwner)
                    objHandlers = Delegate.Remove(objHandlers, objHandler);
            }
            return objHandlers;
        }

        public override void OnDestroy()
        {
            PlayingHandler.RemoveCallbacks(PlayingHandlerRunnable);
            if (mediaPlayer != null)
            {
                mediaPlayer.Release();
                mediaPlayer = null;
            }
            mediaSessionCompat.Release();
            base.OnDestroy();
        }

        private void InitializePlayer()
        {
            mediaPlayer = new MediaPlayer();
            mediaPlayer.SetAudioStreamType(Stream.Music);

            mediaPlayer.Prepared += (sender, args) =>
            {
                mediaPlayer.Start();
                UpdatePlaybackState(PlaybackStateCompat.StatePlaying);
            };
            mediaPlayer.Completion += (sender, args) =>
            {
                OnStoryCompletion?.Invoke();
            };
            mediaPlayer.BufferingUpdate += (sender, args) =>
            {
                intBuffered = Duration * args.Percent / 100;
                Buffering?.Invoke(this, EventArgs.Empty);
            };
            mediaPlayer.Error += (sender, args) =>
            {
                UpdatePlaybackState(PlaybackStateCompat.StateStopped);
            };
        }

        /// <summary>
        /// Resumes the paused story when StoryURL is still the one loaded; otherwise loads StoryURL
        /// and starts it once prepared. A source that cannot be set stops and throws.
        /// </summary>
        public Task Play()
        {
            if (mediaPlayer != null && MediaPlayerState == PlaybackStateCompat.StatePaused && strLoadedURL == StoryURL)
            {
                mediaPlayer.Start();
                UpdatePlaybackState(PlaybackStateCompat.StatePlaying);
                return Task.CompletedTask;
            }

            if (mediaPlayer == null)
                InitializePlayer();

            try
            {
                mediaPlayer.Reset();
                intBuffered = 0;
                mediaPlayer.SetDataSource(ApplicationContext, Android.Net.Uri.Parse(StoryURL));
                strLoadedURL = StoryURL;
                UpdatePlaybackState(PlaybackStateCompat.StateConnecting);
                mediaPlayer.PrepareAsync();
                CoverReloaded?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception)
            {
                mediaPlayer.Reset();
                UpdatePlaybackState(PlaybackStateCompat.StateStopped);
                throw;
            }
            return Task.CompletedTask;
        }

        public Task Pause()
        {
            if (mediaPlayer != null)
            {
                if (mediaPlayer.IsPlaying)
                    mediaPlayer.Pause();
                UpdatePlaybackState(PlaybackStateCompat.StatePaused);
            }
            return Task.CompletedTask;
        }

        public Task Stop()
        {
            if (mediaPlayer != null)
            {
                if (mediaPlayer.IsPlaying)
                    mediaPlayer.Stop();
                mediaPlayer.Reset();
                UpdatePlaybackState(PlaybackStateCompat.StateStopped);
            }
            return Task.CompletedTask;
        }

        public Task Seek(int position)
        {
            if (mediaPlayer != null)
                mediaPlayer.SeekTo(position);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Stores the state with the actions the media buttons may take, then tells the screens
        /// unless told not to.
        /// </summary>
        private void UpdatePlaybackState(int state, bool blnNotify = true)
        {
            if (mediaPlayer == null)
                return;

            PlaybackStateCompat.Builder stateBuilder = new PlaybackStateCompat.Builder()
                .SetActions(PlaybackStateCompat.ActionPause | PlaybackStateCompat.ActionPlay | PlaybackStateCompat.ActionPlayPause |
                            PlaybackStateCompat.ActionSkipToNext | PlaybackStateCompat.ActionSkipToPrevious | PlaybackStateCompat.ActionStop | PlaybackStateCompat.ActionSeekTo)
                .SetState(state, Position, 1.0f);
            mediaSessionCompat.SetPlaybackState(stateBuilder.Build());

            if (blnNotify)
                StatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Tells the screens of a skip; the one holding the list looks up the story there, if there
        /// is one. Meanwhile the current story plays on, so the state it had is set back quietly.
        /// </summary>
        private void ReportSkip(int state)
        {
            int intState = MediaPlayerState;
            UpdatePlaybackState(state);
            if (MediaPlayerState == state)
                UpdatePlaybackState(intState, false);
        }

        /// <summary>
        /// The device's media buttons.
        /// </summary>
        private class MediaSessionCallback : MediaSessionCompat.Callback
        {
            private readonly MediaPlayerService objService;

            public MediaSessionCallback(MediaPlayerService service)
            {
                objService = service;
            }

            public override async void OnPlay()
            {
                await objService.Play();
            }

            public override async void OnPause()
            {
                await objService.Pause();
            }

            public override void OnSkipToNext()
            {
                objService.ReportSkip(PlaybackStateCompat.StateSkippingToNext);
            }

            public override void OnSkipToPrevious()
            {
                objService.ReportSkip(PlaybackStateCompat.StateSkippingToPrevious);
            }
        }
    }

    public class MediaPlayerServiceBinder : Binder
    {
        private readonly MediaPlayerService objService;

        public MediaPlayerServiceBinder(MediaPlayerService service)
        {
            objService = service;
        }

        public MediaPlayerService GetMediaPlayerService()
        {
            return objService;
        }
    }
}
