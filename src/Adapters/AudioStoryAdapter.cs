/*
 * Lists stories in a ListView and plays the chosen one through a bound media player service.
 * Tapping a row's play button checks the connection type against the user's mobile-data and
 * roaming settings. It then starts an asynchronous lookup to a REST endpoint, and the completion
 * handler turns the returned bytes into a stream URL that it hands to the service to play. The
 * service reports back through StatusChanged, Playing, Buffering and OnStoryCompletion, and these
 * restyle whichever visible row matches intPosition. Shared state includes that index, the
 * URLDownloadInProgress guard, the pause and fallback flags, and the one WebClient, MediaPlayer
 * and progress dialog created on the first GetView call. The ListView must be assigned through
 * StoryList, and binder must be set, before any of these callbacks run.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Views;
using Android.Widget;
using Java.Lang;


using com.mibevo.skbh.Classes;
using com.mibevo.skbh.Services;
using System;
using System.Collections.Generic;
using System.Json;
using System.Net;
using System.Net.Http;
using System.Text;


namespace com.mibevo.skbh.Adapters
{
    public class AudioStoryAdapter : BaseAdapter<Story> , SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Every playback request and state query goes through binder.GetMediaPlayerService(). The
        /// three-argument constructor leaves this null, so it has to be assigned before a play,
        /// stop or status path runs.
        /// </summary>
        public MediaPlayerServiceBinder binder;

        /// <summary>
        /// Listener for the loading dialog. Cancelling the spinner, by back key or otherwise, goes
        /// to OnBackPressed, which cancels the pending lookup and stops the service if it is
        /// playing.
        /// </summary>
        public class ProgressDialogCancel : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            private Context _context;
            private readonly AudioStoryAdapter _adapter;

            public ProgressDialogCancel(Context context, AudioStoryAdapter adapter)
            {
                _context = context;
                _adapter = adapter;
            }

            public void OnCancel(IDialogInterface dialog)
            {
                _adapter.OnBackPressed();
            }
        }

        #region Member Variables

        private Context objContext;
        private IList<com.mibevo.skbh.Classes.Story> lstStory;

        private MediaPlayer player;
        private WebClient mClient;
        private Uri mUri;

        /// <summary>
        /// Index into lstStory of the story being played or looked up. StoryRow, skip handling,
        /// completion handling and resume-on-same-row checks all compare against or move this
        /// value.
        /// </summary>
        private int intPosition;
        private ProgressDialog objProgress;
        private View StoryView;
        private ViewGroup objVG;
        private ListView lsvStory;
        private ItemListType objListType;
        /// <summary>
        /// Story ID of the most recent PlayStory request. The download handler gives it to the
        /// service, and the fallback retry reuses it.
        /// </summary>
        private int StoryID;

        private TextView Currentposition;
        private TextView duration;

        /// <summary>
        /// Set on the first failed lookup or playback start. From then on PlayStory builds its
        /// request from strFallbackURL instead of strURL.
        /// </summary>
        private bool blnUseFallbackURL;
        /// <summary>
        /// Guard so that skip and completion events start at most one lookup at a time. It is set
        /// before NextStory, PreviousStory or StoryCompleted runs.
        /// </summary>
        private bool URLDownloadInProgress;
        /// <summary>
        /// Set when the service reports paused. It lets the next playing state count as a resume,
        /// which only swaps the icon, and not as a new story, which marks the row and hides the
        /// spinner.
        /// </summary>
        private bool blnPause;

        /// <summary>
        /// Chooses the action CheckConnection takes. OpenTextStory skips the network check, while
        /// PlayStory and OpenPlayStory depend on the connection type.
        /// </summary>
        private enum CallType
        {
            PlayStory = 1,
            OpenPlayStory = 2,
            OpenTextStory = 3,
            PausedStory = 4
        }

        /// <summary>
        /// Lookup base addresses. PlayStory appends the decimal story ID, so story 42 requests the
        /// base address followed by "42".
        /// </summary>
        private string strURL = "http://stories.example/RestServiceImpl.svc/getFullURL/";
        private string strFallbackURL = "http://fallback.example/RestServiceImpl.svc/getFullURL/";

        #endregion

        /// <summary>
        /// Write-only. StoryRow, ResetPlayButton and the seek handler index into this view, so it
        /// must be set before any playback callback arrives.
        /// </summary>
        public ListView StoryList
        {
            set 
            {
                lsvStory = value; 
            }
        }
        #region Constructors
        /// <summary>
        /// The list is kept as passed and indexed directly by every row and handler, so positions
        /// and counts always refer to this same list.
        /// </summary>
        public AudioStoryAdapter(Context context, IList<com.mibevo.skbh.Classes.Story> StoryList, ItemListType listType, MediaPlayerServiceBinder Binder)
        {
            this.lstStory = StoryList;
            this.objContext = context;
            this.objListType = listType;
            this.binder = Binder;
        }

        /// <summary>
        /// Leaves binder unset. Playback, stop and status handlers dereference it, so it must be
        /// assigned through the public field before they run.
        /// </summary>
        public AudioStoryAdapter(Context context, IList<com.mibevo.skbh.Classes.Story> StoryList, ItemListType listType) 
        {
            this.lstStory = StoryList;
            this.objContext = context;
            this.objListType = listType;

        }
        #endregion

        #region Override Methods
        public override com.mibevo.skbh.Classes.Story this[int position]
        {
            get { return lstStory[position]; }
        }
        public override int Count
        {
            get { return lstStory.Count; }
        }

        /// <summary>
        /// Returns the story's own ID and not its position, so two lists holding the same story
        /// give it the same item ID.
        /// </summary>
        public override long GetItemId(int position)
        {
            return lstStory[position].StoryID;
        }
        #endregion


        /// <summary>
        /// The first call also makes the MediaPlayer, progress dialog and WebClient that every row
        /// shares. Click handlers are removed before they are added, so a recycled convertView keeps
        /// one handler each.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            this.StoryView = convertView;
            this.objVG = parent;

            AppMode Mode = StaticProperties.Mode;
            
            if (StoryView == null)
            {
                StoryView = LayoutInflater.From(objContext).Inflate(Resource.Layout.item_music, null, false);
            }
            
            // One player per adapter, created lazily and kept across calls.
            player = player ?? new MediaPlayer();

            // The dialog is created once, but its settings and a fresh cancel listener are
            // reapplied on every GetView call.
            objProgress = objProgress ?? new ProgressDialog(objContext);
            objProgress.SetCancelable(true);
            objProgress.SetCanceledOnTouchOutside(false);
            objProgress.SetMessage("Loading story.....");
            objProgress.SetProgressStyle(ProgressDialogStyle.Spinner);
            objProgress.Progress = 0;
            objProgress.Max = 100;
            objProgress.SetOnCancelListener(new ProgressDialogCancel(objContext, this));

            ImageView imgvStop = (ImageView)StoryView.FindViewById(Resource.Id.imgvStop);
            imgvStop.Click -= ImgvStop_Click;
            imgvStop.Click += ImgvStop_Click;

            RelativeLayout rlButtonsHolder = (RelativeLayout)StoryView.FindViewById(Resource.Id.rlButtonsHolder);
            // Controls are hidden on every bind. SetStory shows them again only for the row at
            // intPosition, so a recycled view does not keep another story's controls.
            rlButtonsHolder.Visibility = ViewStates.Gone;

            //1. Story Name
            TextView txtStoryName = (TextView)StoryView.FindViewById(Resource.Id.txtItemName);
            StaticProperties.SetFont(txtStoryName);
            // The name shown follows the app-wide text language, while the story ID tag below
            // stays the same in either language.
            if (AppInfo.TextLanguage == TextLanguage.Hindi)
            {
                txtStoryName.Text = lstStory[position].StoryNameHindi;
            }
            else
            {
                txtStoryName.Text = lstStory[position].StoryName;
            }
            

            //2. Folder Name / Album Name

            TextView txtFolder = (TextView)StoryView.FindViewById(Resource.Id.txtFolderName);
            StaticProperties.SetFont(txtFolder);
            // In the all-stories list the album line is hidden. In other lists it shows the album
            // name in the current text language.
            if (objListType == ItemListType.AllStories)
            {
                txtFolder.Visibility = ViewStates.Gone;
            }
            else if (AppInfo.TextLanguage == TextLanguage.Hindi)
            {
                txtFolder.Text = lstStory[position].AlbumNameHindi;
            }
            else 
            {
                txtFolder.Text = lstStory[position].AlbumName;
            }


            //3. Play / Story Text
            txtStoryName.SetTag(Resource.String.StoryID, lstStory[position].StoryID);
            txtStoryName.SetTag(Resource.String.Position, position);
            txtStoryName.Click -= TxtName_Click;
            txtStoryName.Click += TxtName_Click;

            ImageView imgvStoryText;

            ImageView imgvPlay = (ImageView)StoryView.FindViewById(Resource.Id.imgvPlay);
            imgvStoryText = (ImageView)StoryView.FindViewById(Resource.Id.imgvStoryText);
            
            TextView txtStorySize = (TextView)StoryView.FindViewById(Resource.Id.txtStorySize);
            TextView txtDuration = (TextView)StoryView.FindViewById(Resource.Id.txtDuration);

            if (Mode == AppMode.Online)
            {
                imgvPlay.SetTag(Resource.String.StoryID, lstStory[position].StoryID);
                // PlayStatus 0 means the row shows Play, and 1 means this row's story is current
                // and shows Pause. Playpause_Click branches on it, and ResetPlayButton resets it
                // to 0.
                imgvPlay.SetTag(Resource.String.PlayStatus, 0);
                // The drawable ID is fetched by field name through reflection from the generated
                // Resource.Drawable class.
                imgvPlay.SetImageResource((int)typeof(Resource.Drawable).GetField("Play_Small").GetValue(null));
                StoryView.SetBackgroundColor(Color.ParseColor("#fff3e5"));
                imgvPlay.SetTag(Resource.String.Position, position);
                imgvPlay.Click -= Playpause_Click;
                imgvPlay.Click += Playpause_Click;

                imgvStoryText.SetTag(Resource.String.StoryID, lstStory[position].StoryID);
                imgvStoryText.Click -= ImgvStoryText_Click;
                imgvStoryText.Click += ImgvStoryText_Click;

                txtStorySize.Text = "Size: " + lstStory[position].FileSize + " MB";
                txtDuration.Text = "Duration: " + lstStory[position].FileDuration + " Minutes";
                
            }
            else
            {
                // Offline, rows show only the name. Tapping the name then opens the text story
                // through TxtName_Click.
                imgvPlay.Visibility = ViewStates.Gone;
                imgvStoryText.Visibility = ViewStates.Gone;
                txtStorySize.Visibility = ViewStates.Gone;
                txtDuration.Visibility = ViewStates.Gone;
                
            }

            // The shared client's handler is detached before being attached, so repeated GetView
            // calls leave exactly one completion handler and each lookup completes once.
            mClient = mClient ?? new WebClient();
            mClient.DownloadDataCompleted -= MClient_DownloadDataCompleted;
            mClient.DownloadDataCompleted += MClient_DownloadDataCompleted;

            SeekBar seek = (SeekBar)StoryView.FindViewById(Resource.Id.seekBar_holder);
            // The adapter listens to every row's seek bar. OnProgressChanged acts only on user
            // drags.
            seek.SetOnSeekBarChangeListener(this);

            return StoryView;
        }


        /// <summary>
        /// The row view of the story at intPosition. GetChildAt counts visible children, not
        /// adapter positions, so the index is taken from the first visible row; null while the
        /// row is scrolled out of view.
        /// </summary>
        private View StoryRow()
        {
            // For example, intPosition 7 with first visible position 5 reads child 2. At
            // intPosition 3 the index is -2, and GetChildAt returns null.
            return lsvStory.GetChildAt(intPosition - lsvStory.FirstVisiblePosition);
        }

        /// <summary>
        /// Called while the service buffers. The buffered amount goes into the secondary progress
        /// on the scale Playing set, which is the duration as Max.
        /// </summary>
        public void Buffering()
        {
            if (StoryRow() == null)
                return;
            ProgressBar seek = (ProgressBar)StoryRow().FindViewById(Resource.Id.seekBar_holder);
            seek.SecondaryProgress = binder.GetMediaPlayerService().Buffered;
        }

        /// <summary>
        /// Called repeatedly during playback. Max is reset on each call, so a new story's duration
        /// replaces the previous one without a separate reset.
        /// </summary>
        public void Playing()
        {      
            if (StoryRow() == null)
                return;
            SeekBar seek = (SeekBar)StoryRow().FindViewById(Resource.Id.seekBar_holder);
            TextView currentposition = StoryRow().FindViewById<TextView>(Resource.Id.position);
            TextView duration = StoryRow().FindViewById<TextView>(Resource.Id.duration);

            // Position and Duration are read as milliseconds, matching GetFormattedTime and the
            // seek bar scale.
            currentposition.Text = GetFormattedTime(binder.GetMediaPlayerService().Position);
            duration.Text = GetFormattedTime(binder.GetMediaPlayerService().Duration);
            seek.Max = binder.GetMediaPlayerService().Duration;
            seek.Progress = binder.GetMediaPlayerService().Position;
            
        }

        /// <summary>
        /// Formats milliseconds as m:ss, or h:mm:ss when the hour part is nonzero. 125000 gives
        /// "2:05", and 3725000 gives "1:02:05".
        /// </summary>
        private string GetFormattedTime(int value)
        {
            TimeSpan ts = TimeSpan.FromMilliseconds(value);
            if (ts.Hours > 0)
            {
                return System.String.Format("{0}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
            }
            else
            {
                return System.String.Format("{0}:{1:00}", ts.Minutes, ts.Seconds);
            }
        }


        /// <summary>
        /// Called by the service, possibly off the UI thread, so all row work is posted through the
        /// Activity. objContext must therefore be an Activity.
        /// </summary>
        public void StatusChanged()
        {
            ((Activity)this.objContext).RunOnUiThread(() =>
            {
                if(binder.GetMediaPlayerService().mediaPlayer != null)
                {
                    // The state read here decides the branch. Each branch handles one
                    // PlaybackStateCompat value, and other states change nothing.
                    int state = binder.GetMediaPlayerService().mediaControllerCompat.PlaybackState.State;

                    if (state == Android.Support.V4.Media.Session.PlaybackStateCompat.StatePaused)
                    {
                        int resourcePlay = (int)typeof(Resource.Drawable).GetField("Play_Small").GetValue(null);

                        ImageView imgPlay = (ImageView)StoryRow()?.FindViewById(Resource.Id.imgvPlay);
                        imgPlay?.SetTag(Resource.String.PlayStatus, 0);
                        imgPlay?.SetImageResource(resourcePlay);

                        blnPause = true;
                    }
                    else if (state == Android.Support.V4.Media.Session.PlaybackStateCompat.StatePlaying)
                    {
                        // After a pause only the icon and tag return to Pause. The row highlight
                        // and controls were never cleared by the pause.
                        if (blnPause == true)
                        {
                            blnPause = false;
                            ImageView imgPlay = (ImageView)StoryRow()?.FindViewById(Resource.Id.imgvPlay);
                            imgPlay?.SetTag(Resource.String.PlayStatus, 1);
                            int resourcePause = (int)typeof(Resource.Drawable).GetField("Pause_Small").GetValue(null);
                            imgPlay?.SetImageResource(resourcePause);
                        }
                        else
                        {
                            // A playing state with no pause before it is a newly started story.
                            // This ends the lookup guard, marks the row at intPosition and closes
                            // the loading spinner.
                            URLDownloadInProgress = false;
                            SetStory();
                            objProgress.Hide();
                        }

                    }
                    else if (state == Android.Support.V4.Media.Session.PlaybackStateCompat.StateSkippingToNext)
                    {
                        // Skip requests are ignored while a lookup is still running, so repeated
                        // skip states start only one download. The guard is cleared by the
                        // download callback, by Playing, by Stopped, by PreviousStory when
                        // already at the first story, or by a network notice that starts no
                        // lookup. At the last story nothing changes.
                        if (URLDownloadInProgress == false && intPosition + 1 < lstStory.Count)
                        {
                            URLDownloadInProgress = true;
                            NextStory();
                        }
                    }
                    else if (state == Android.Support.V4.Media.Session.PlaybackStateCompat.StateSkippingToPrevious)
                    {
                        // Unlike the skip-next branch, no bound check happens here. PreviousStory
                        // itself clears the guard when already at index 0.
                        if (URLDownloadInProgress == false)
                        {
                            URLDownloadInProgress = true;
                            PreviousStory();
                        }
                    }
                    else if (state == Android.Support.V4.Media.Session.PlaybackStateCompat.StateStopped)
                    {
                        // Stop from the service, whether from the notification or from
                        // ImgvStop_Click, resets every visible row and closes any spinner still
                        // showing.
                        URLDownloadInProgress = false;
                        ResetPlayButton();
                        objProgress.Hide();
                    }
                }
            });
        }
        
        /// <summary>
        /// Resets only the current row's controls. The service is stopped only when it reports
        /// playing.
        /// </summary>
        private async void ImgvStop_Click(object sender, EventArgs e)
        {
            // The row comes from intPosition and not from the sender, so the current story's row
            // is reset.
            ImageView imgClose = StoryRow().FindViewById<ImageView>(Resource.Id.imgvStop);
            ImageView imgPlay = StoryRow().FindViewById<ImageView>(Resource.Id.imgvPlay);

            imgClose.Visibility = ViewStates.Gone;
            StoryRow().SetBackgroundColor(Color.ParseColor("#fff3e5"));

            RelativeLayout rlButtonsHolder = StoryRow().FindViewById<RelativeLayout>(Resource.Id.rlButtonsHolder);
            rlButtonsHolder.Visibility = ViewStates.Gone;

            int resourcePlay = (int)typeof(Resource.Drawable).GetField("Play_Small").GetValue(null);
            imgPlay.SetImageResource(resourcePlay);
            imgPlay.SetTag(Resource.String.PlayStatus, 0);

            if (binder.GetMediaPlayerService().mediaPlayer != null)
            {
                if (binder.GetMediaPlayerService().MediaPlayerState == Android.Support.V4.Media.Session.PlaybackStateCompat.StatePlaying)
                {
                    await binder.GetMediaPlayerService().Stop();
                }
            }
        }

        /// <summary>
        /// Called by the service when a story ends. The guard means only one advance happens even
        /// if completion is reported more than once before the next lookup finishes.
        /// </summary>
        public void OnStoryCompletion()
        {
            if (URLDownloadInProgress == false)
            {
                URLDownloadInProgress = true;
                StoryCompleted();
            }
        }

        /// <summary>
        /// With status 0, the paused story is resumed when its own row is tapped. Anything else
        /// starts a new lookup for the tapped row. With status 1 the tag is cleared before
        /// pausing, and the icon is updated later by StatusChanged.
        /// </summary>
        private async void Playpause_Click(object sender, EventArgs e)
        {
            ImageView imgPlay = sender as ImageView;
            if (((int)imgPlay.GetTag(Resource.String.PlayStatus)) == 0)
            {
                // Resuming needs three things together: a player exists, it is paused, and the
                // tapped row is the paused story. For example, pausing row 2 and tapping row 5
                // starts a new lookup for row 5.
                if (binder.GetMediaPlayerService().mediaPlayer != null && binder.GetMediaPlayerService().MediaPlayerState == Android.Support.V4.Media.Session.PlaybackStateCompat.StatePaused && ((int)imgPlay.GetTag(Resource.String.Position)) == intPosition)
                {
                    await binder.GetMediaPlayerService().Play();
                }
                else
                {
                    // intPosition moves to the tapped row before the lookup, so StatusChanged
                    // later marks this row and skips step from it.
                    intPosition = ((int)imgPlay.GetTag(Resource.String.Position));
                    CheckConnection(lstStory[intPosition].StoryID, intPosition, CallType.PlayStory);
                }
            }
            else
            {

                if (binder.GetMediaPlayerService().MediaPlayerState == Android.Support.V4.Media.Session.PlaybackStateCompat.StatePlaying)
                {
                    // The tag is reset first, so a second tap before the paused state arrives
                    // takes the play branch.
                    imgPlay.SetTag(Resource.String.PlayStatus, 0);

                    if (binder.GetMediaPlayerService().mediaPlayer != null)
                    {
                        if (binder.GetMediaPlayerService().MediaPlayerState == Android.Support.V4.Media.Session.PlaybackStateCompat.StatePlaying)
                        {
                            await binder.GetMediaPlayerService().Pause();
                        }
                    }
                }
            }
        }
       
        
        private void Connect()
        {
            HttpClient httpClnt = new HttpClient();
        }

        /// <summary>
        /// Works on the adapter's own MediaPlayer and not the service. With 5 stories it moves
        /// index 3 to 4 and starts that lookup, and at index 4 it releases the player instead.
        /// </summary>
        private void Player_Completion(object sender, EventArgs e)
        {
            if (intPosition >= 0 && intPosition < lstStory.Count - 1)
            {
                intPosition = intPosition + 1;
                ResetPlayButton();
                StoryRow().SetBackgroundColor(Color.ParseColor("#f4d1a8"));

                int resourcePause = (int)typeof(Resource.Drawable).GetField("Pause_Small").GetValue(null);
                ImageView imgPlay = (ImageView)StoryRow().FindViewById(Resource.Id.imgvPlay);
                imgPlay.SetImageResource(resourcePause);

                CheckConnection(lstStory[intPosition].StoryID, intPosition, CallType.PlayStory);
            }
            else
            {
                player.Release();
            }
        }

        /// <summary>
        /// At index 0 there is nothing earlier to play. No lookup starts, so the guard set by
        /// StatusChanged is cleared here.
        /// </summary>
        private void PreviousStory()
        {
            if (intPosition - 1 >= 0)
            {
                intPosition = intPosition - 1;

                CheckConnection(lstStory[intPosition].StoryID, intPosition, CallType.PlayStory);
            }
            else
            {
                URLDownloadInProgress = false;
            }
        }

        /// <summary>
        /// Does no bound check. Both callers confirm that intPosition + 1 is below the list count
        /// before calling.
        /// </summary>
        private void NextStory()
        {    
            intPosition = intPosition + 1;
            CheckConnection(lstStory[intPosition].StoryID, intPosition, CallType.PlayStory);
        }

        /// <summary>
        /// At the last story the rows are only reset, and no further story is requested.
        /// </summary>
        private void StoryCompleted()
        {
            if (intPosition + 1 < lstStory.Count)
            {
                NextStory();
            }
            else
            {
                ResetPlayButton();
            }
        }
        
        /// <summary>
        /// Marks the row at intPosition as current. All rows are reset first, so only one row shows
        /// Pause and the controls at a time. A row out of view is not marked.
        /// </summary>
        private void SetStory()
        {   
            ResetPlayButton();
            if (StoryRow() == null)
                return;
            StoryRow().SetBackgroundColor(Color.ParseColor("#f4d1a8"));

            int resourcePause = (int)typeof(Resource.Drawable).GetField("Pause_Small").GetValue(null);
            ImageView imgPlay = (ImageView)StoryRow().FindViewById(Resource.Id.imgvPlay);
            imgPlay.SetImageResource(resourcePause);
            imgPlay.SetTag(Resource.String.PlayStatus, 1);

            RelativeLayout rlButtonsHolder = StoryRow().FindViewById<RelativeLayout>(Resource.Id.rlButtonsHolder);
            rlButtonsHolder.Visibility = ViewStates.Visible;
            ImageView imgClose = StoryRow().FindViewById(Resource.Id.imgvStop) as ImageView;
            imgClose.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Online, the name is not a play control and only shows a hint. Offline, it opens the
        /// story text without a network check.
        /// </summary>
        private void TxtName_Click(object sender, EventArgs e) 
        {
            int storyID = ((int)((TextView)sender).GetTag(Resource.String.StoryID));
            int Position = ((int)((TextView)sender).GetTag(Resource.String.Position));
                      
            AppMode Mode = StaticProperties.Mode;

            if (Mode == AppMode.Online)
            {
                Toast.MakeText(objContext, "Click on Play button to listen the story.", ToastLength.Short).Show();
            }           
            else
            {
                CheckConnection(storyID, Position, CallType.OpenTextStory);
            }
        }

        /// <summary>
        /// Passes every story ID in list order along with the tapped position, so the player screen
        /// can step through the same list.
        /// </summary>
        private void OpenPlayStory(int StoryID, int Position)
        {
            Intent intent = new Intent(objContext, typeof(PlayerActivity));
            intent.PutExtra("StoryID", StoryID);
            intent.PutExtra("Position", Position);
            intent.PutExtra("IDs", CreateListArray());
            objContext.StartActivity(intent);
        }

        /// <summary>
        /// Story ID and name come from the sender's tags. The boolean from AddPlayListItem chooses
        /// between the success and the failure toast.
        /// </summary>
        private void ImgvAddToPlayList_Click(object sender, EventArgs e)
        {
            int storyID = ((int)((ImageView)sender).GetTag(Resource.String.StoryID));
            string storyName = ((ImageView)sender).GetTag(Resource.String.StoryName).ToString();
           
            DBHelper dbHelper = new DBHelper(objContext);
            
            if (dbHelper.AddPlayListItem(storyID, (int)ItemType.Story))
            {
                Toast.MakeText(objContext, storyName + " added to PlayList.", ToastLength.Long).Show();
            }
            else
            {
                Toast.MakeText(objContext, storyName + " could not be added to PlayList. Please try again", ToastLength.Long).Show();
            }
        }

        private void ImgvStoryText_Click(object sender, EventArgs e)
        {
            int StoryID = ((int)((ImageView)sender).GetTag(Resource.String.StoryID));
            // Position is passed as 0 because the text-story path does not use it.
            CheckConnection(StoryID, 0, CallType.OpenTextStory);
        }

        /// <summary>
        /// Stops the service first when it is playing, then opens the text screen. If the service's
        /// player is null, reading IsPlaying throws, the catch drops it and the screen still opens.
        /// </summary>
        private async void OpenTextStory(int StoryID)
        {
            Intent intent = new Intent(objContext, typeof(StoryActivity));
            intent.PutExtra("StoryID", StoryID);

            try
            {
                if (binder.GetMediaPlayerService().mediaPlayer.IsPlaying == true)
                {
                    if (binder.GetMediaPlayerService().mediaPlayer != null)
                    {
                        if (binder.GetMediaPlayerService().MediaPlayerState == Android.Support.V4.Media.Session.PlaybackStateCompat.StatePlaying)
                        {
                            await binder.GetMediaPlayerService().Stop();
                        }
                    }
                    ResetPlayButton();
                }
            }
            catch (System.Exception ex)
            { }

            objContext.StartActivity(intent);
        }

        private void ImgvAddToFav_Click(object sender, EventArgs e)
        {
            int storyID = ((int)((ImageView)sender).GetTag(Resource.String.StoryID));
            string storyName = ((ImageView)sender).GetTag(Resource.String.StoryName).ToString();
            PlayList objList = new PlayList();
            if (objList.AddToFav(storyID))
            {
                Toast.MakeText(objContext, storyName + " added to Fav.", ToastLength.Long).Show();
            }
            else
            {
                Toast.MakeText(objContext, storyName + " could not be added to Fav. Please try again.", ToastLength.Long).Show();
            }
        }

        /// <summary>
        /// Uses the adapter's own MediaPlayer and a Stop icon instead of the service. PlayStatus 0
        /// starts a lookup for this row, and 1 stops the local player if it is playing.
        /// </summary>
        private void ImgvStoryPlay_Click(object sender, EventArgs e)
        {
            ImageView imgPlay = sender as ImageView;

            if (((int)imgPlay.GetTag(Resource.String.PlayStatus)) == 0)
            {
                // Every visible row is reset before this one is marked, so only the tapped row
                // shows the stop icon and highlight.
                ResetPlayButton();

                int resourceStop = (int)typeof(Resource.Drawable).GetField("Stop_Small").GetValue(null);
                imgPlay.SetImageResource(resourceStop);
                imgPlay.SetTag(Resource.String.PlayStatus, 1);

                int StoryID = ((int)imgPlay.GetTag(Resource.String.StoryID));
                intPosition = ((int)imgPlay.GetTag(Resource.String.Position));

                StoryRow().SetBackgroundColor(Color.ParseColor("#f4d1a8"));
                CheckConnection(StoryID, intPosition, CallType.PlayStory);
            }
            else
            {
                if (player.IsPlaying)
                {
                    int resourcePlay = (int)typeof(Resource.Drawable).GetField("Play_Small").GetValue(null);
                    imgPlay.SetImageResource(resourcePlay);
                    imgPlay.SetTag(Resource.String.PlayStatus, 0);
                    StoryRow().SetBackgroundColor(Color.ParseColor("#fff3e5"));
                    player.Stop();
                }
            }
        }

        /// <summary>
        /// Text stories open with no check. Otherwise Wi-Fi proceeds at once, while mobile data and
        /// roaming proceed only when the matching setting allows. Every other outcome shows a
        /// dialog and starts nothing.
        /// </summary>
        private void CheckConnection(int StoryID, int Position, CallType callType)
        {
            if (callType == CallType.OpenTextStory)
            {
                OpenTextStory(StoryID);
            }
            else
            {
                Connectivity.ConnectionStatus objInfo = Connectivity.VerifyConnection(objContext);

                if (objInfo == Connectivity.ConnectionStatus.WiFi)
                {
                    if (callType == CallType.PlayStory)
                    {
                        PlayStory(StoryID);
                    }
                    else if (callType == CallType.OpenPlayStory)
                    {
                        CallOpenPlayStory(StoryID, Position);
                    }
                }
                else if (objInfo == Connectivity.ConnectionStatus.Mobile)
                {
                    if (StaticProperties.ConnectWithMobileData == true)
                    {
                        if (callType == CallType.OpenPlayStory)
                        {
                            CallOpenPlayStory(StoryID, Position);
                        }
                        else if (callType == CallType.PlayStory)
                        {
                            PlayStory(StoryID);
                        }
                    }
                    else
                    {
                        ShowMessage(StoryID, Position, callType, objContext, "Data Network", "As per current settings, we cannot use mobile internet. You can change your settings at Preference page any time.", "Ok", "", false, objInfo);
                    }
                }
                else if (objInfo == Connectivity.ConnectionStatus.SomeIssue)
                {
                    ShowMessage(StoryID, Position, callType, objContext, "No Internet", "Please check your internet connection.", "Ok", "", false, objInfo);
                }
                else if (objInfo == Connectivity.ConnectionStatus.NoConnection)
                {
                    ShowMessage(StoryID, Position, callType, objContext, "No Internet", "Please check your internet connection.", "Ok", "", false, objInfo);
                }
                else if (objInfo == Connectivity.ConnectionStatus.Roaming)
                {
                    if (StaticProperties.ConnectWhileRoaming == true)
                    {
                        if (callType == CallType.OpenPlayStory)
                        {
                            CallOpenPlayStory(StoryID, Position);
                        }
                        else if (callType == CallType.PlayStory)
                        {
                            PlayStory(StoryID);
                        }
                    }
                    else
                    {
                        if (StaticProperties.ConnectWhileRoaming == false)
                        {
                            ShowMessage(StoryID, Position, callType, objContext, "Roaming", "As per current settings, we cannot use mobile internet. You can change your settings at Preference page any time.", "Ok", "", false, objInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops the service if it is playing and resets the rows before opening the player screen.
        /// As in OpenTextStory, a null player makes IsPlaying throw, and the catch lets the screen
        /// open anyway.
        /// </summary>
        private async void CallOpenPlayStory(int StoryID, int Position)
        {
            try
            {
                if (binder.GetMediaPlayerService().mediaPlayer.IsPlaying == true)
                {
                    ResetPlayButton();

                    if (binder.GetMediaPlayerService().mediaPlayer != null)
                    {
                        if (binder.GetMediaPlayerService().MediaPlayerState == Android.Support.V4.Media.Session.PlaybackStateCompat.StatePlaying)
                        {
                            await binder.GetMediaPlayerService().Stop();
                        }
                    }

                }
            }
            catch (System.Exception ex)
            { }

            OpenPlayStory(StoryID, Position);
        }

        /// <summary>
        /// No lookup follows a message, so the skip guard is cleared first. Every call in this file
        /// passes "Ok" and an empty negative text, so the dialog gets one button that only closes
        /// it.
        /// </summary>
        private void ShowMessage(int StoryID, int Position, CallType callType, Context context, string Title, string Message, string PositiveText, string NegativeText, bool Cancelable, Connectivity.ConnectionStatus objInfo)
        {
            URLDownloadInProgress = false;
            AlertDialog.Builder Builder = new AlertDialog.Builder(context);

            Builder.SetTitle(Title);
            Builder.SetMessage(Message);
            Builder.SetCancelable(Cancelable);

            if (PositiveText == ("Ok"))
            {
                Builder.SetPositiveButton(PositiveText, (c, e) => { });
            }
            else if (PositiveText == "Yes")
            {
                // A "Yes" answer stores the setting for this connection kind and then retries.
                // With play it stores false, and with open-player it stores true.
                if (callType == CallType.PlayStory)
                {
                    Builder.SetPositiveButton(PositiveText, (c, e) =>
                    {
                        SetStaticProperties(objInfo, false);
                        PlayStory(StoryID);
                    });
                }
                else if (callType == CallType.OpenPlayStory)
                {
                    Builder.SetPositiveButton(PositiveText, (c, e) =>
                    {
                        SetStaticProperties(objInfo, true);
                        OpenPlayStory(StoryID, Position);
                    });
                }
                else if (callType == CallType.OpenTextStory)
                {
                    Builder.SetPositiveButton(PositiveText, (c, e) =>
                    {
                        OpenTextStory(StoryID);
                    });
                }
            }

            // An empty negative text adds no second button.
            if (NegativeText != string.Empty)
            {
                if (callType == CallType.OpenPlayStory)
                {
                    Builder.SetNegativeButton(NegativeText, (c, e) =>
                    {
                        SetStaticProperties(objInfo, false);
                        OpenTextStory(StoryID);
                    });
                }
                else if (callType == CallType.PlayStory)
                {
                    Builder.SetNegativeButton(NegativeText, (c, e) =>
                    {
                        SetStaticProperties(objInfo, false);
                    });
                }
                else
                {
                    Builder.SetNegativeButton(NegativeText, (c, e) => { });
                }
            }
            Builder.Show();
        }

        /// <summary>
        /// Writes the answer into the setting that matches the connection kind. Statuses other than
        /// mobile and roaming change nothing.
        /// </summary>
        private void SetStaticProperties(Connectivity.ConnectionStatus status, bool action)
        {
            if (status == Connectivity.ConnectionStatus.Mobile)
            {
                StaticProperties.ConnectWithMobileData = action;
            }
            else if (status == Connectivity.ConnectionStatus.Roaming)
            {
                StaticProperties.ConnectWhileRoaming = action;
            }
        }

        private void ShowMessagePlayStory()
        {
        }
        
        /// <summary>
        /// Copies story IDs in list order. Stories with IDs 4, 9 and 2 give [4, 9, 2].
        /// </summary>
        private int[] CreateListArray() 
        {
            int[] ListArray = new int[lstStory.Count];

            for (int i = 0; i < lstStory.Count; i++)
            {
                ListArray[i] = lstStory[i].StoryID;
            }

            return ListArray;
        }

        /// <summary>
        /// Clearing blnPause makes the next playing state count as a new story. The result arrives
        /// in MClient_DownloadDataCompleted, and the spinner stays up until StatusChanged or a
        /// cancel closes it.
        /// </summary>
        private void PlayStory(int storyID)
        {
            if (blnUseFallbackURL)
                mUri = new Uri(strFallbackURL + storyID.ToString());
            else
                mUri = new Uri(strURL + storyID.ToString());

            StoryID = storyID;
            blnPause = false;
            // WebClient runs one asynchronous operation at a time, and the URLDownloadInProgress
            // guard keeps skip and completion events from starting overlapping lookups.
            mClient.DownloadDataAsync(mUri);
            objProgress.Show();
        }
        
        public void CancelOperation()
        { 
            
        }

        /// <summary>
        /// The reset comes first so that any failure below, including a retry, starts from a
        /// cleared skip guard. If the lookup or the start of playback throws, the first failure
        /// switches to the fallback server once and retries the same story. A second failure only
        /// shows a toast. Because the flag is never set back here, later stories keep using the
        /// fallback server.
        /// A cancelled lookup ends at the reset.
        /// </summary>
        private async void MClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            URLDownloadInProgress = false;
            if (e.Cancelled)
                return;
            try
            {
                MediaPlayerService player = binder.GetMediaPlayerService();
                // Reading e.Result when the download failed throws, so network errors also reach
                // the fallback branch below, along with errors from Play.
                player.StoryURL = (GetURL(e.Result));
                player.StoryID = StoryID;

                await player.Play();
            }
            catch (System.Exception)
            {
                if (blnUseFallbackURL == false)
                {
                    blnUseFallbackURL = true;
                    PlayStory(StoryID);
                }
                else
                {
                    Toast.MakeText(objContext, "There is some problem with communication channel. Please try again.", ToastLength.Long).Show();
                }
            }
        }

        /// <summary>
        /// Turns the response body into a playable address. Each pair of backslashes becomes "/",
        /// spaces become "%20", and double quotes are removed. For example, a quoted body a\\b
        /// c.mp3 becomes a/b%20c.mp3.
        /// </summary>
        private string GetURL(byte[] result)
        {
            return Encoding.UTF8.GetString(result).Replace("\\\\", "/").Replace(" ", "%20").Replace("\"", "");
        }

        /// <summary>
        /// Only rows currently attached to the list are reset. Rows scrolled out of view get
        /// cleared controls when GetView binds them again.
        /// </summary>
        private void ResetPlayButton()
        {
            for (int i = 0; i < lsvStory.ChildCount; i++)
            {
                ViewGroup ViewInner = (ViewGroup)lsvStory.GetChildAt(i);
                ImageView imgPlay = ViewInner.FindViewById<ImageView>(Resource.Id.imgvPlay);
                int status = ((int)imgPlay.GetTag(Resource.String.PlayStatus));

                int resourcePlay = (int)typeof(Resource.Drawable).GetField("Play_Small").GetValue(null);
                imgPlay.SetImageResource(resourcePlay);
                imgPlay.SetTag(Resource.String.PlayStatus, 0);

                ViewInner.SetBackgroundColor(Color.ParseColor("#fff3e5"));

                RelativeLayout rlButtonsHolder = ViewInner.FindViewById<RelativeLayout>(Resource.Id.rlButtonsHolder);
                rlButtonsHolder.Visibility = ViewStates.Gone;

                ImageView imgClose = ViewInner.FindViewById<ImageView>(Resource.Id.imgvStop);
                imgClose.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Cancelling the client makes the download handler see Cancelled and return after clearing
        /// the guard. Errors from the cancel or the stop are caught and dropped.
        /// </summary>
        public async void OnBackPressed()
        {
            try
            {
                mClient.CancelAsync();
                if (binder.GetMediaPlayerService().mediaPlayer != null)
                {
                    if (binder.GetMediaPlayerService().MediaPlayerState == Android.Support.V4.Media.Session.PlaybackStateCompat.StatePlaying)
                    {
                        await binder.GetMediaPlayerService().Stop();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Only drags by the user seek. Updates from Playing pass fromUser false, so they do not
        /// feed back into the service.
        /// </summary>
        public async void OnProgressChanged(Android.Widget.SeekBar seekBar, int progress, bool fromUser)
        {
            if (fromUser)
            {
                // The value is read from the current story's row and not from the seekBar
                // argument, so the seek target follows intPosition.
                SeekBar seek = (SeekBar)StoryRow().FindViewById(Resource.Id.seekBar_holder);
                await binder.GetMediaPlayerService().Seek(seek.Progress);
            }
        }

        public void OnStartTrackingTouch(Android.Widget.SeekBar seekBar)
        {
        }

        public void OnStopTrackingTouch(Android.Widget.SeekBar seekBar)
        {
        }
    }
}
