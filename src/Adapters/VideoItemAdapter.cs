/*
 * Binds AppYoutubeItem entries to list rows showing title, optional subtitle, channel name,
 * duration and, when WithImages is set, a thumbnail; featured items get a label and their own
 * background. Tapping the title or thumbnail plays the video in the YouTube standalone player
 * launched from the hosting VideoItemListActivity, then logs the view through
 * AppYoutubeItem.VideoClicked, and a failure in playing shows an error dialog. Tapping the channel
 * name opens a channel page built from StaticProperties.ChannelURL and the item's channel ID.
 * Position, video ID and channel ID travel as view tags, so the handlers need no per-row state.
 */
namespace com.mibevo.skbh.Adapters
{
    using System;
    using System.Collections.Generic;

    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.Views;
    using Android.Widget;
    using com.mibevo.skbh.Classes;
    using Koush;


    public class VideoItemAdapter : BaseAdapter<AppYoutubeItem>
    {
        private Context objContext = null;
        private IList<AppYoutubeItem> lstItem = null;
        private string strAlbumName;
        /// <summary>
        /// Reassigned on every GetView call; it only refers to the row bound last.
        /// </summary>
        private View StoryView;
        private ViewGroup objVG;

        private ListView lsvItem;
        /// <summary>
        /// Read on every bind, so a change applies to rows bound afterwards.
        /// </summary>
        public bool WithImages { get; set; }
        /// <summary>
        /// Write-only; it only stores the given ListView.
        /// </summary>
        public ListView ItemList
        {
            set { lsvItem = value; }
        }

        /// <summary>
        /// Rebuilt on every GetView, so Play's playlist follows lstItem as it was at the last bind.
        /// </summary>
        private IList<string> lstVideoIDs;

        public VideoItemAdapter(Context context, IList<AppYoutubeItem> ItemList, string AlbumName, bool withImages)
        {
            lstItem = ItemList;
            objContext = context;
            strAlbumName = AlbumName;
            WithImages = withImages;
        }


        #region Overrides
        public override AppYoutubeItem this[int position]
        {
            get { return lstItem[position]; }
        }

        public override int Count
        {
            // A null list counts as empty, giving 0 rows.
            get { if (lstItem != null) return lstItem.Count; else return 0; }
        }

        public override long GetItemId(int position)
        {
            // The row id is the item's ItemID, not its position.
            return lstItem[position].ItemID;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            StoryView = convertView;
            objVG = parent;

            if (StoryView == null)  // if it's not recycled, initialize some attributes
            {

                StoryView = LayoutInflater.From(objContext).Inflate(Resource.Layout.list_item_items, null, false);
            }
            
            TextView txtSubTitle;
            TextView txtNewOrFeatured = StoryView.FindViewById<TextView>(Resource.Id.txtNewOrFeatured);
            // Both branches set label visibility and background, so a recycled featured row is
            // reset for a plain item.
            if (lstItem[position].Featured)
            {
                txtNewOrFeatured.Visibility = ViewStates.Visible;
                StoryView.SetBackgroundColor(Color.ParseColor("#e3ebf7"));
            }
            else
            {
                txtNewOrFeatured.Visibility = ViewStates.Gone;
                StoryView.SetBackgroundColor(Color.ParseColor("#ffffff"));
            }
            
            // Rebuilt for each bound row: with 50 items, every GetView copies 50 IDs.
            lstVideoIDs = GetVideoIDs();

            TextView txtTitle;
            txtTitle = StoryView.FindViewById<TextView>(Resource.Id.txtTitle);

            string strTitle = lstItem[position].ItemTitle;

            string strThumb = lstItem[position].MediumThumbnail;

            txtTitle.Text = strTitle;

            txtSubTitle = StoryView.FindViewById<TextView>(Resource.Id.txtSubTitle);
            if (!string.IsNullOrEmpty(lstItem[position].SubTitle))
            {
                txtSubTitle.Text = lstItem[position].SubTitle;
                txtSubTitle.Visibility = ViewStates.Visible;
            }
            else
            {
                // Made Invisible, not Gone, so row height stays the same.
                txtSubTitle.Visibility = ViewStates.Invisible;
            }
            TextView txtChannel;
            txtChannel = StoryView.FindViewById<TextView>(Resource.Id.txtChannel);
            txtChannel.Text = lstItem[position].ChannelTitle;
            // A null channel ID here makes TxtChannel_Click return without opening anything.
            txtChannel.SetTag(Resource.String.ChannelID, lstItem[position].ChannelID);
            txtChannel.Click -= TxtChannel_Click;
            txtChannel.Click += TxtChannel_Click;

            TextView txtDuration;
            txtDuration = StoryView.FindViewById<TextView>(Resource.Id.txtDuration);
            txtDuration.Text = lstItem[position].Duration;

            // The thumbnail is bound and wired only when WithImages is true.
            if (WithImages)
            {

                ImageView imgvThumb = StoryView.FindViewById<ImageView>(Resource.Id.imgvThumb);
                UrlImageViewHelper.SetUrlDrawable(imgvThumb, strThumb);
                imgvThumb.SetTag(Resource.String.AlbumItemPosition, position);
                imgvThumb.SetTag(Resource.String.VideoID, lstItem[position].VideoID);
                imgvThumb.Click -= ImgvThumb_Click;
                imgvThumb.Click += ImgvThumb_Click;
            }
         
            txtTitle.SetTag(Resource.String.AlbumItemPosition, position);
            txtTitle.SetTag(Resource.String.VideoID, lstItem[position].VideoID); //important to keep track of selected item
            txtTitle.Click -= TxtName_Click;
            txtTitle.Click += TxtName_Click;

            return StoryView;  // return the View we've just initialized to the Adapter
        }

        private void TxtChannel_Click(object sender, EventArgs e)
        {
            string ChannelID = (string)((TextView)sender).GetTag(Resource.String.ChannelID);
            // The featured video ad's row has no channel to open.
            if (ChannelID == null)
                return;
            Intent mIntent = null;
            string strChannelTitle = string.Empty;
            // The YouTube channel base is used only when ChannelURL is exactly empty, and it is
            // saved back for later taps. For ID "abc" the result is that base followed by "abc".
            if (StaticProperties.ChannelURL == string.Empty)
            {
                StaticProperties.ChannelURL = "https://www.youtube.com/channel/";
            }
            Android.Net.Uri uri = Android.Net.Uri.Parse(StaticProperties.ChannelURL + ChannelID);
            mIntent = new Intent(Intent.ActionView, uri);
            // NewTask is needed because the start goes through the application context.
            mIntent.AddFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(mIntent);            
        }

        private void ImgvThumb_Click(object sender, EventArgs e)
        {
            int Position = (int)((ImageView)sender).GetTag(Resource.String.AlbumItemPosition);
            string strVideoID = ((ImageView)sender).GetTag(Resource.String.VideoID).ToString();
            OnClick(strVideoID, Position);
        }

        #endregion

        private void Play(string id, int Position)
        {
            bool autoplay = true;
            // objContext must be a VideoItemListActivity; otherwise the cast throws, and OnClick
            // turns that into the error dialog.
            VideoItemListActivity activity = (VideoItemListActivity)objContext;
            Intent intent = null;
            // With YouTubeLoadList on, the whole list is passed as a playlist starting at the
            // tapped index, so tapping row 3 starts at lstVideoIDs[3]; otherwise only that video
            // is sent. Both start at 0 ms, and lightbox mode is used when FullScreen is off.
            if (AppInfo.YouTubeLoadList)
            {
                intent = Google.YouTube.Player.YouTubeStandalonePlayer.CreateVideosIntent(activity, Drivers.YoutubeAPI, lstVideoIDs, Position, 0, autoplay, !StaticProperties.FullScreen);
            }
            else
            {
                intent = Google.YouTube.Player.YouTubeStandalonePlayer.CreateVideoIntent(activity, Drivers.YoutubeAPI, id, 0, autoplay, !StaticProperties.FullScreen);
            }
            Toast.MakeText(objContext, "Loading...........", ToastLength.Long).Show();
            // Request code 1 routes the player's result to the activity's result handler.
            activity.StartActivityForResult(intent, 1);
        }

        private void TxtName_Click(object sender, EventArgs e)
        {
            int Position = (int)((TextView)sender).GetTag(Resource.String.AlbumItemPosition);
            string strVideoID = ((TextView)sender).GetTag(Resource.String.VideoID).ToString();
            OnClick(strVideoID, Position);
        }

        /// <summary>
        /// VideoClicked runs only after Play returns without throwing. It swallows its own errors,
        /// so only a Play failure shows the dialog.
        /// </summary>
        private void OnClick(string VideoID, int Position)
        {
            try
            {
                Play(VideoID, Position);
                VideoClicked(Position);
            }
            catch (Exception)
            {
                ShowMessage();
            }
        }
       
        /// <summary>
        /// Errors while building or showing the dialog are swallowed, so it cannot raise a second
        /// failure.
        /// </summary>
        private void ShowMessage()
        {
            try
            {
                AlertDialog alert = new AlertDialog.Builder(objContext).Create();
                alert.SetTitle("Error");
                alert.SetMessage("Something went wrong. Please try again.");
                alert.SetButton("OK", (c, ev) => { });
                alert.Show();
            }
            catch (Exception) { }
            finally
            {
            }
        }

        /// <summary>
        /// Collects one video ID per item in list order, so list indexes match row positions for
        /// the playlist. Clearing the local in finally does not affect the list already chosen as
        /// the return value.
        /// </summary>
        private IList<string> GetVideoIDs()
        {
            IList<string> lstVideoIDs = null;
            try
            {
                lstVideoIDs = new List<string>();
                foreach (AppYoutubeItem item in lstItem)
                {
                    lstVideoIDs.Add(item.VideoID);
                }

                return lstVideoIDs;
            }
            catch (Exception)
            { return lstVideoIDs; }
            finally
            {
                lstVideoIDs = null;
            }
        }
        private void VideoClicked(int Position)
        {
            try
            {
                // A temporary item carrying only the context is created to log the click for the
                // row's ItemID.
                AppYoutubeItem objYouTubeItem = new AppYoutubeItem() { ItemContext = objContext };
                objYouTubeItem.VideoClicked(lstItem[Position].ItemID);
            }
            catch (Exception) { }
            finally { }

        }
    }
}
