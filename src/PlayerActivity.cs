/*
 * Plays a sequence of stories through a bound media player service and shows the current story's
 * title, album, progress and controls. The launching intent supplies an array of story IDs and a
 * start position. SetPos moves within that array, shows the story's details and checks the
 * network, after which PlayStory asks a web service for the story's audio location;
 * MClient_DownloadDataCompleted then hands that location to the service to play. The connection
 * class forwards service events onto this activity's own events, and the handlers here update the
 * seek bar, time labels and play toggle from them. When a story finishes, the next one in the
 * array starts, and leaving the screen cancels the lookup and stops playback.
 */
using System;
using Android.Support.V7.App;
using Android.OS;
using Android.Content;
using Android.App;
using Android.Media;
using Android.Views;
using Android.Widget;
using Android.Net;
using System.Net;
using com.mibevo.skbh.Classes;
using System.Timers;
using Android.Graphics;
using com.mibevo.skbh.Services;
using Android.Support.V4.Media.Session;
using Android.Support.V4.Media;
using com.mibevo.skbh.Adapters;
using Android.Animation;

namespace com.mibevo.skbh
{
    [Activity(Label = "The Indian Story Teller", MainLauncher = false, LaunchMode = Android.Content.PM.LaunchMode.SingleTop, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PlayerActivity : AppCompatActivity, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Background colours as ARGB ints; unchecked is needed because these values exceed
        /// int.MaxValue when read as unsigned.
        /// </summary>
        static int RED = unchecked((int)0xFFFF8080);
        static int YELLOW = unchecked((int)0xFFFFCC80);
        static int BLUE = unchecked((int)0xFF8080FF);

        private bool isBound;
        private MediaPlayerServiceBinder binder;
        private MediaPlayerServiceConnection mediaPlayerServiceConnection;
        private Intent mediaPlayerServiceIntent;

        private ImageButton imgPrev;
        private ImageButton imgNext;
        private ToggleButton playpause;

        /// <summary>
        /// Story IDs in play order; intPosition is the index of the current one and intStoryID the
        /// ID at that index, and SetPos keeps the three in step.
        /// </summary>
        private int[] intIDs;
        private int intPosition;
        private int intStoryID;

        private WebClient mClient;
        private System.Uri mUri;
        private ProgressDialog objProgress;
        /// <summary>
        /// Set when a story completes. While it is set, a paused state from the service does not
        /// clear the play toggle in PlayerActivity_StatusChanged; a successful start of a new story
        /// clears it.
        /// </summary>
        private bool blnPause;
        /// <summary>
        /// Origin 1 makes OnBackPressed reopen StoryListActivity for intAlbumID.
        /// </summary>
        private int intOrigin;
        private int intAlbumID;
        private SeekBar seekbar;

        /// <summary>
        /// These are raised only through the forwarders that MediaPlayerServiceConnection
        /// subscribes on the service, so none fires before the service is connected.
        /// </summary>
        public event StatusChangedEventHandler StatusChanged;
        public event CoverReloadedEventHandler CoverReloaded;
        public event PlayingEventHandler Playing;
        public event BufferingEventHandler Buffering;
        public event Services.StoryCompleted OnStoryCompletion;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Player);

            var intent = Intent;
            if (intent.Extras != null)
            {
                intIDs = intent.Extras.GetIntArray("IDs");
                intPosition = intent.Extras.GetInt("Position");
                intStoryID = intent.Extras.GetInt("StoryID");

                intOrigin = intent.Extras.GetInt("Origin");
                intAlbumID = intent.Extras.GetInt("AlbumID");
            }

            objProgress = new ProgressDialog(this);
            objProgress.SetCancelable(true);
            objProgress.SetCanceledOnTouchOutside(false);
            objProgress.SetMessage("Loading story.....");
            objProgress.SetProgressStyle(ProgressDialogStyle.Spinner);
            objProgress.Progress = 0;
            objProgress.Max = 100;
            // Cancelling the dialog with the back key (touches outside are ignored) runs
            // OnBackPressed, which cancels the pending lookup and leaves the screen.
            objProgress.SetOnCancelListener(new ProgressDialogCancel(this, this));

            Android.Support.V7.Widget.Toolbar toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.story_detail_toolbar);
            SetSupportActionBar(toolbar);

            mClient = new WebClient();
            mClient.DownloadDataCompleted += MClient_DownloadDataCompleted;

            try
            {
                // This runs before imgPrev and imgNext are looked up; with 0, SetPos skips its
                // button-enabling branches and only loads the current story. If loading throws,
                // the screen is left with a toast.
                SetPos(0);
            }
            catch
            {
                Toast.MakeText(this, "An error occurred. Please try again.", ToastLength.Short).Show();
                OnBackPressed();
            }

            imgPrev = FindViewById<ImageButton>(Resource.Id.btnImgPrev);
            imgPrev.Click += (object sender, EventArgs args) =>
            {
                SetPos(-1);
            };

            playpause = FindViewById<ToggleButton>(Resource.Id.btnImgPlay);
            playpause.Click += Playpause_Click;

            imgNext = FindViewById<ImageButton>(Resource.Id.btnImgNext);
            imgNext.Click += (object sender, EventArgs args) =>
            {
                SetPos(1);
            };

            // These set the button states for the starting position, and SetPos keeps them updated
            // afterwards. For example, with 3 IDs at position 2, next is disabled and previous
            // stays enabled.
            if (intPosition == 0)
            {
                imgPrev.Enabled = false;
            }
            if (intPosition == intIDs.Length - 1 || intIDs.Length == 1)
            {
                imgNext.Enabled = false;
            }

            // Binds the service once; the binder used throughout is set only when
            // OnServiceConnected runs.
            if (mediaPlayerServiceConnection == null)
                InitilizeMedia();

            TextView position = FindViewById<TextView>(Resource.Id.position);
            TextView duration = FindViewById<TextView>(Resource.Id.duration);

            seekbar = FindViewById<SeekBar>(Resource.Id.seekBar);

            // The same values go to GetFormattedTime, which reads them as milliseconds, so the
            // seek bar's range and position are in milliseconds too.
            this.Playing += (sender, e) =>
            {
                seekbar.Max = this.binder.GetMediaPlayerService().Duration;
                seekbar.Progress = this.binder.GetMediaPlayerService().Position;
                position.Text = GetFormattedTime(this.binder.GetMediaPlayerService().Position);
                duration.Text = GetFormattedTime(this.binder.GetMediaPlayerService().Duration);
            };

            this.Buffering += (sender, e) =>
            {
                // Secondary progress shows the buffered amount on the same scale as the Max set by
                // the Playing handler.
                seekbar.SecondaryProgress = this.binder.GetMediaPlayerService().Buffered;
            };

            seekbar.SetOnSeekBarChangeListener(this);

            TextView txvText = FindViewById<TextView>(Resource.Id.textDetail);
            TextView txvCategory = FindViewById<TextView>(Resource.Id.categoryDetail);

            StatusChanged += PlayerActivity_StatusChanged;
            OnStoryCompletion += PlayerActivity_OnStoryCompletion;

            var imageBackground = FindViewById<ImageView>(Resource.Id.backGroundImage);
            // Cycles the background through red, blue and yellow over 10 seconds, then back in
            // reverse, without end; ArgbEvaluator blends the colours per channel rather than as
            // plain ints.
            var bkgAnimation = ObjectAnimator.OfInt(imageBackground, "backgroundColor",new int[] { RED, BLUE, YELLOW  });
            bkgAnimation.SetDuration(10000);
            bkgAnimation.SetEvaluator(new ArgbEvaluator());
            bkgAnimation.RepeatCount = ValueAnimator.Infinite;
            bkgAnimation.RepeatMode = ValueAnimatorRepeatMode.Reverse;
            bkgAnimation.Start();
        }

        private void PlayerActivity_StatusChanged(object sender, EventArgs e)
        {
            // The state is read and the views are changed inside RunOnUiThread, so this handler
            // can be raised from any thread.
            RunOnUiThread(() =>
            {
                int MPSState = binder.GetMediaPlayerService().mediaControllerCompat.PlaybackState.State;
                // A paused session state clears the toggle only when the player itself is also
                // paused and blnPause is not set. Skip states from the session move one story
                // through SetPos.
                if ( !blnPause && MPSState == Android.Support.V4.Media.Session.PlaybackStateCompat.StatePaused)
                {
                    if (binder.GetMediaPlayerService().mediaPlayer != null && binder.GetMediaPlayerService().MediaPlayerState == PlaybackStateCompat.StatePaused)
                        playpause.Checked = false;
                }
                else if (MPSState == Android.Support.V4.Media.Session.PlaybackStateCompat.StatePlaying)
                {
                    if (binder.GetMediaPlayerService().mediaPlayer != null && binder.GetMediaPlayerService().MediaPlayerState == PlaybackStateCompat.StatePlaying)
                        playpause.Checked = true;
                }
                else if (MPSState == Android.Support.V4.Media.Session.PlaybackStateCompat.StateSkippingToNext)
                {
                    SetPos(1);
                }
                else if (MPSState == Android.Support.V4.Media.Session.PlaybackStateCompat.StateSkippingToPrevious)
                {
                    SetPos(-1);
                }
            });
        }

        private void PlayerActivity_OnStoryCompletion()
        {
            StoryCompleted();
        }

        private void Playpause_Click(object sender, EventArgs e)
        {
            PlayPause();
        }

        /// <summary>
        /// Toggles according to the player's own state. When there is no player, or it is neither
        /// playing nor paused, SetPos(0) fetches and starts the current story again.
        /// </summary>
        private async void PlayPause()
        {
            if (binder.GetMediaPlayerService().mediaPlayer != null && binder.GetMediaPlayerService().MediaPlayerState == PlaybackStateCompat.StatePlaying)
            {
                await binder.GetMediaPlayerService().Pause();
            }
            else if (binder.GetMediaPlayerService().mediaPlayer != null && binder.GetMediaPlayerService().MediaPlayerState == PlaybackStateCompat.StatePaused)
            {
                await binder.GetMediaPlayerService().Play();
            }
            else
            {
                SetPos(0);
            }
        }

        protected override async void OnDestroy()
        {
            // Stops playback only if it is running, then hands the connection to RemoveHandlers
            // and unbinds before the base teardown.
            if (binder != null && binder.GetMediaPlayerService().mediaPlayer != null && binder.GetMediaPlayerService().MediaPlayerState == PlaybackStateCompat.StatePlaying)
            {
                await binder.GetMediaPlayerService().Stop();
            }
            if (binder != null)
                binder.GetMediaPlayerService().RemoveHandlers(mediaPlayerServiceConnection);
            if (mediaPlayerServiceConnection != null)
                UnbindService(mediaPlayerServiceConnection);
            base.OnDestroy();
        }

        /// <summary>
        /// The response body is the story's location; a failure, including an error stored in
        /// e.Result, hides the progress dialog and, unless the lookup was cancelled, is told.
        /// </summary>
        private async void MClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                string strURL = GetURL(e.Result);

                Services.MediaPlayerService objMediaPlayerService = binder.GetMediaPlayerService();

                // The service is given both StoryURL and StoryID before Play is awaited.
                objMediaPlayerService.StoryURL = strURL;
                objMediaPlayerService.StoryID = intStoryID;

                await objMediaPlayerService.Play();

                // The toggle and dialog are updated only after Play completes; blnPause is reset
                // so that later paused states clear the toggle again.
                blnPause = false;
                playpause.Checked = true;
                objProgress.Hide();
            }
            catch (Exception)
            {
                objProgress.Hide();
                if (!e.Cancelled)
                    Toast.MakeText(this, "There is some problem with communication channel. Please try again.", ToastLength.Long).Show();
            }
        }

        private void ImgNext_Click(object sender, EventArgs e)
        {
            blnPause = false;
            playpause.Checked = false;
            SetPos(1);
        }

        private void ImgPrev_Click(object sender, EventArgs e)
        {
            blnPause = false;
            playpause.Checked = false;
            SetPos(-1);
        }

        private void ImgPlay_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves by Val (-1 back, 1 forward, 0 reload) within intIDs, first setting the buttons for
        /// the position it is about to reach. With 5 IDs at position 3 and Val 1, previous is
        /// enabled, next is disabled because 3 &gt;= 3, and the position becomes 4. With Val -1 at
        /// position 1, previous is disabled and the position becomes 0. A step past either end
        /// changes neither the position nor the story, but the button updates still run.
        /// </summary>
        private void SetPos(int Val)
        {
            if (Val == -1)
            {
                if (intIDs.Length > 1)
                {
                    imgNext.Enabled = true;
                }
                if (intPosition <= 1)
                {
                    imgPrev.Enabled = false;
                }
                else
                {
                    imgPrev.Enabled = true;
                }
            }
            else if (Val == 1)
            {
                if (intIDs.Length > 1)
                {
                    imgPrev.Enabled = true;
                }
                if (intPosition >= intIDs.Length - 2)
                {
                    imgNext.Enabled = false;
                }
                else
                {
                    imgNext.Enabled = true;
                }
            }

            // Only this guarded block moves the position, which keeps intPosition within 0 to
            // intIDs.Length - 1. Each move shows the details and then starts the network check
            // that leads to playback.
            if (((Val == 1 && intPosition < intIDs.Length - 1) || (Val == -1 && intPosition >= 1) || Val == 0))
            {
                intPosition = intPosition + Val;
                intStoryID = intIDs[intPosition];
                ShowStoryDetails(intStoryID);
                CheckConnection(intStoryID);
            }
        }

        private string GetURL(byte[] result)
        {
            string str = System.Text.Encoding.UTF8.GetString(result);
            // Turns the service's reply into a fetchable address: doubled backslashes become
            // slashes, each ".." is replaced with the host prefix, spaces are encoded as %20, and
            // quote marks are dropped.
            return str.Replace("\\\\", "/").Replace("..", "http://www.audiohost.example").Replace(" ", "%20").Replace("\"", "");
        }

        /// <summary>
        /// The dialog is shown after the request starts; it is hidden when the lookup ends, and
        /// cancelling it leaves the screen via OnBackPressed.
        /// </summary>
        private void PlayStory(int StoryID)
        {
            // The story ID is appended as the last path segment of the lookup address.
            mUri = new System.Uri("http://www.audiohost.example/restserviceimpl.svc/getURL/" + StoryID.ToString());
            mClient.DownloadDataAsync(mUri);
            objProgress.Show();
        }

        private void Player_Completion(object sender, EventArgs e)
        {
            StoryCompleted();
        }

        /// <summary>
        /// Clears the toggle first. The next story starts if one remains; otherwise playback is
        /// stopped if it is still running. With 4 IDs, positions 0 to 2 advance and position 3
        /// stops.
        /// </summary>
        private async void StoryCompleted()
        {
            blnPause = true;
            playpause.Checked = false;

            if (intPosition >= 0 && intPosition < intIDs.Length - 1)
            {
                SetPos(1);
            }
            else
            {
                if (binder.GetMediaPlayerService().mediaPlayer != null
                    && binder.GetMediaPlayerService().MediaPlayerState == PlaybackStateCompat.StatePlaying)
                {
                    await binder.GetMediaPlayerService().Stop();
                }
            }
        }

        public override async void OnBackPressed()
        {
            // The pending lookup is cancelled, and since e.Cancelled is then set, its completion
            // handler shows no error toast.
            mClient.CancelAsync();
            if (binder != null && binder.GetMediaPlayerService().mediaPlayer != null
                && binder.GetMediaPlayerService().MediaPlayerState == PlaybackStateCompat.StatePlaying)
            {
                await binder.GetMediaPlayerService().Stop();
            }

            // Only Origin 1 reopens the story list with the saved album; the base call still
            // finishes this screen afterwards.
            if (intOrigin == 1)
            {
                Intent newWindow = new Intent(this, typeof(StoryListActivity));
                newWindow.PutExtra("AlbumID", intAlbumID);
                StartActivity(newWindow);
            }

            base.OnBackPressed();
        }

        private void ShowStoryDetails(int StoryID)
        {
            var objStory = new Story();
            objStory.StoryID = StoryID;
            objStory.StoryContext = this;
            objStory.FillDetails();

            TextView txvText = FindViewById<TextView>(Resource.Id.textDetail);
            StaticProperties.SetFont(txvText);

            TextView txvCategory = FindViewById<TextView>(Resource.Id.categoryDetail);
            StaticProperties.SetFont(txvCategory);

            // Both the title and the album name follow AppInfo.TextLanguage and use the Hindi
            // fields when it is Hindi.
            if (AppInfo.TextLanguage == StaticProperties.Language.Hindi)
                txvText.Text = objStory.StoryNameHindi;
            else
                txvText.Text = objStory.StoryName;

            if (AppInfo.TextLanguage == StaticProperties.Language.Hindi)
                txvCategory.Text = objStory.AlbumNameHindi;
            else
                txvCategory.Text = objStory.AlbumName;
        }

        private void CheckConnection(int StoryID)
        {
            // Only WiFi plays unconditionally. Mobile data and roaming play when their
            // StaticProperties setting allows it, and the other listed cases show an information
            // dialog instead. A status not listed here does nothing, so no story loads.
            var connectionStatus = Adapters.Connectivity.VerifyConnection(this);
            if (connectionStatus == Adapters.Connectivity.ConnectionStatus.WiFi)
            {
                PlayStory(StoryID);
            }
            else if (connectionStatus == Adapters.Connectivity.ConnectionStatus.Mobile)
            {
                if (StaticProperties.ConnectWithMobileData)
                {
                    PlayStory(StoryID);
                }
                else
                {
                    ShowMessage(StoryID, "Data Network", "As per current settings, we cannot use mobile internet. You can change your settings at Preference page any time.", "Ok", "", false, connectionStatus);
                }
            }
            else if (connectionStatus == Adapters.Connectivity.ConnectionStatus.SomeIssue)
            {
                ShowMessage(StoryID, "No Internet", "Please check your internet connection.", "Ok", "", false, connectionStatus);
            }
            else if (connectionStatus == Adapters.Connectivity.ConnectionStatus.NoConnection)
            {
                ShowMessage(StoryID, "No Internet", "Please check your internet connection.", "Ok", "", false, connectionStatus);
            }
            else if (connectionStatus == Adapters.Connectivity.ConnectionStatus.Roaming)
            {
                if (StaticProperties.ConnectWhileRoaming)
                {
                    PlayStory(StoryID);
                }
                else
                {
                    if (!StaticProperties.ConnectWhileRoaming)
                        ShowMessage(StoryID, "No Internet", "As per current settings, we cannot use mobile internet while roaming. You can change your settings at Preference page any time.", "Ok", "", false, connectionStatus);
                }
            }
        }

        private void ShowMessage(int StoryID, string Title, string Message, string PositiveText, string NegativeText, bool Cancelable, Adapters.Connectivity.ConnectionStatus objInfo)
        {
            var dlg = new Android.App.AlertDialog.Builder(this);
            dlg.SetTitle(Title);
            dlg.SetMessage(Message);
            dlg.SetCancelable(Cancelable);

            // Only "Ok" and "Yes" get a positive button. "Ok" just closes the dialog, while "Yes"
            // calls SetStaticProperties with false for objInfo and then plays the story.
            if (PositiveText == "Ok")
            {
                dlg.SetPositiveButton(PositiveText, (c, e) => { });
            }
            else if (PositiveText == "Yes")
            {
                dlg.SetPositiveButton(PositiveText, (c, e) => { SetStaticProperties(objInfo, false); PlayStory(StoryID); });
            }

            // A non-empty negative label also calls SetStaticProperties with false; an empty label
            // gets a handler that does nothing.
            if (NegativeText != string.Empty)
            {
                dlg.SetNegativeButton(NegativeText, (c, e) => { SetStaticProperties(objInfo, false); });
            }
            else
            {
                dlg.SetNegativeButton(NegativeText, (c, e) => { });
            }

            dlg.Show();
        }

        private void SetStaticProperties(Adapters.Connectivity.ConnectionStatus status, bool action)
        {
            // Only mobile and roaming map to a setting; any other status leaves StaticProperties
            // unchanged.
            if (status == Adapters.Connectivity.ConnectionStatus.Mobile)
                StaticProperties.ConnectWithMobileData = action;
            else if (status == Adapters.Connectivity.ConnectionStatus.Roaming)
                StaticProperties.ConnectWhileRoaming = action;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_main, menu);

            // Video builds add two display options beside the menu_main items.
            if (AppInfo.AppType == Classes.AppType.Video)
            {
                menu.Add("Full Screen Video").SetIcon(Resource.Drawable.fullscreen_media).SetShowAsAction(ShowAsAction.IfRoom);
                menu.Add("Over The Screen Video").SetIcon(Resource.Drawable.over_popup_media).SetShowAsAction(ShowAsAction.IfRoom);

            }

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // StaticProperties.MenuOption receives the item's title text and picks the action from
            // it.
            StaticProperties.MenuOption(item.TitleFormatted.ToString(), this);
            return base.OnOptionsItemSelected(item);
        }

        private string GetFormattedTime(int value)
        {
            // Hours appear only when non-zero: 3,725,000 ms gives 1:02:05, and 65,000 ms gives
            // 1:05.
            TimeSpan time = TimeSpan.FromMilliseconds(value);

            if (time.Hours > 0)
                return string.Format("{0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);

            return string.Format("{0}:{1:00}", time.Minutes, time.Seconds);
        }

        private void InitilizeMedia()
        {
            // The service intent uses the application context, and AutoCreate starts the service
            // if it is not already running.
            mediaPlayerServiceIntent = new Intent(ApplicationContext, typeof(Services.MediaPlayerService));
            mediaPlayerServiceConnection = new MediaPlayerServiceConnection(this);

            BindService(mediaPlayerServiceIntent, mediaPlayerServiceConnection, Bind.AutoCreate);
        }

        /// <summary>
        /// Links the service binder back to the activity it was created for.
        /// </summary>
        private class MediaPlayerServiceConnection : Java.Lang.Object, IServiceConnection
        {
            PlayerActivity instance;
            public MediaPlayerServiceConnection(PlayerActivity activity)
            {
                this.instance = activity;
            }
            /// <summary>
            /// Each connection subscribes fresh forwarders to the service events; OnDestroy takes
            /// them off again.
            /// </summary>
            public void OnServiceConnected(ComponentName name, Android.OS.IBinder service)
            {
                var binder = service as MediaPlayerServiceBinder;
                if (binder != null)
                {
                    instance.binder = binder;
                    instance.isBound = true;
                    binder.GetMediaPlayerService().SourceActivity = SourceActivityType.Player;

                    // Each forwarder checks for subscribers when the service raises the event, so
                    // handlers added to the activity later are still reached.
                    binder.GetMediaPlayerService().CoverReloaded += (sender, e) =>
                    {
                        if (instance.CoverReloaded != null)
                            instance.CoverReloaded(sender, e);
                    };

                    binder.GetMediaPlayerService().StatusChanged += (sender, e) =>
                    {
                        if (instance.StatusChanged != null)
                            instance.StatusChanged(sender, e);
                    };

                    binder.GetMediaPlayerService().Playing += (sender, e) =>
                    {
                        if (instance.Playing != null)
                            instance.Playing(sender, e);
                    };

                    binder.GetMediaPlayerService().Buffering += (sender, e) =>
                    {
                        if (instance.Buffering != null)
                            instance.Buffering(sender, e);
                    };

                    binder.GetMediaPlayerService().OnStoryCompletion += () =>
                    {
                        if (instance.OnStoryCompletion != null)
                            instance.OnStoryCompletion();
                    };
                }
            }

            public void OnServiceDisconnected(ComponentName name)
            {
                instance.isBound = false;
            }
        }

        public async void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
        {
            // Programmatic Progress updates from the Playing handler also reach this callback,
            // with fromUser false, so only drags by the user seek; the value is read from the
            // seekbar field.
            if (fromUser)
                await binder.GetMediaPlayerService().Seek(seekbar.Progress);
        }

        public async void OnStartTrackingTouch(SeekBar seekBar)
        {
        }

        public async void OnStopTrackingTouch(SeekBar seekBar)
        {
        }

        public class ProgressDialogCancel : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            Context _context;
            private readonly Activity _activity;

            public ProgressDialogCancel(Context context, Activity activity)
            {
                _context = context;
                _activity = activity;
            }

            /// <summary>
            /// Cancelling the progress dialog acts like the back key, which cancels the lookup and
            /// leaves the screen.
            /// </summary>
            public void OnCancel(IDialogInterface dialog)
            {
                _activity.OnBackPressed();
            }
        }


    }
}
