/*
 * Binds YouTube video items to rows showing the title, an optional subtitle, view count, channel
 * title, duration and a featured label. When WithImages is set, a row also shows a thumbnail
 * loaded from the item's medium thumbnail URL. Each tappable view stores what its handler needs as
 * tags: the title and thumbnail hold the video ID and position, and the channel title holds the
 * channel ID. Taps on the title or thumbnail open the video's YouTube watch address, and taps on
 * the channel title open the channel address. Each is opened through a view intent started from
 * the application context, so any app that handles the address can open it.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;

using Android.Media;
using Android.Net;
using System.IO;

using Koush;
using Google.YouTube.Player;

using com.mibevo.skbh.Classes;


namespace com.mibevo.skbh.Adapters
{
    public class VideoItemListAdapter : BaseAdapter<AppYoutubeItem>
    {
        Context objContext;
        IList<AppYoutubeItem> lstItem;

        string strAlbumName;
        /// <summary>
        /// Reassigned on every GetView call, so they hold only the last row bound and its parent.
        /// </summary>
        View StoryView;
        ViewGroup objVG;

        ListView lsvItem;
        /// <summary>
        /// Public and settable after construction; GetView reads it on each bind, so a change takes
        /// effect as rows are redrawn.
        /// </summary>
        public bool WithImages { get; set; }
        IList<string> lstVideoIDs;

        public ListView ItemList
        {
            set { lsvItem = value; }
        }

        public VideoItemListAdapter(Context context, IList<AppYoutubeItem> ItemList, string AlbumName, bool withImages)
        {
            lstItem = ItemList;
            objContext = context;
            strAlbumName = AlbumName;
            WithImages = withImages;
        }

        public override AppYoutubeItem this[int position] { get { return lstItem[position]; } }

        /// <summary>
        /// Treats a null item list as empty, so the list shows no rows instead of failing. The
        /// indexer and GetView index lstItem without a check because the list view only asks for
        /// positions below Count.
        /// </summary>
        public override int Count {
            get { 
                if(lstItem != null)
                    return lstItem.Count;
            
                return 0;
            } 
        }

        public override long GetItemId(int position) { return lstItem[position].ItemID; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            StoryView = convertView;
            objVG = parent;
            if (StoryView == null)
                StoryView = LayoutInflater.From(objContext).Inflate(Resource.Layout.videoitemrow, null);

            TextView txt;
            TextView txtFeatured = StoryView.FindViewById<TextView>(Resource.Id.txtFeatured);
            // Both branches set the label's visibility and the background, so a recycled row that
            // last showed a featured item does not keep its label or tint.
            if (lstItem[position].Featured)
            {
                txtFeatured.Visibility = ViewStates.Visible;
                StoryView.SetBackgroundColor(Color.ParseColor("#e3ebf7"));
            }
            else
            {
                txtFeatured.Visibility = ViewStates.Gone;
                StoryView.SetBackgroundColor(Color.ParseColor("#ffffff"));
            }
            // Rebuilds the full list of video IDs on every row bind; for example, 20 items mean a
            // new 20-entry list for each row drawn.
            lstVideoIDs = GetVideoIDs();
            TextView txtName = StoryView.FindViewById<TextView>(Resource.Id.txtName);
            string strThumb = lstItem[position].MediumThumbnail;
            txtName.Text = lstItem[position].ItemTitle;

            txt = StoryView.FindViewById<TextView>(Resource.Id.txtLocation);
            // An empty or null subtitle hides the view, so the row has no blank line. The visible
            // state is set again when a subtitle exists because the view may be recycled.
            if (!string.IsNullOrEmpty(lstItem[position].SubTitle))
            {
                txt.Text = lstItem[position].SubTitle;
                txt.Visibility = ViewStates.Visible;
            }
            else
            {
                txt.Visibility = ViewStates.Gone;
            }

            ImageView imgv = StoryView.FindViewById<ImageView>(Resource.Id.imgvPlays);
            imgv.SetImageResource(Resource.Drawable.plays);
            txt = StoryView.FindViewById<TextView>(Resource.Id.txtPlays);
            txt.Text = lstItem[position].ViewCount.ToString();

            TextView txtChannelTitle = StoryView.FindViewById<TextView>(Resource.Id.txtChannelID);
            txtChannelTitle.Text = lstItem[position].ChannelTitle;
            // The channel ID goes in a tag so TxtChannel_Click can build the channel address from
            // the sender alone.
            txtChannelTitle.SetTag(Resource.String.YouTubeChannelIDTagKey, lstItem[position].ChannelID);
            txtChannelTitle.Click -= TxtChannel_Click;
            txtChannelTitle.Click += TxtChannel_Click;

            txt = StoryView.FindViewById<TextView>(Resource.Id.txtDuration);
            txt.Text = lstItem[position].Duration;

            if (WithImages)
            {
                ImageView imgvThumb = StoryView.FindViewById<ImageView>(Resource.Id.imgvImage);
                UrlImageViewHelper.SetUrlDrawable(imgvThumb, lstItem[position].MediumThumbnail);
                imgvThumb.SetTag(Resource.String.position, position);
                imgvThumb.SetTag(Resource.String.YouTubeVideoIDTagKey, lstItem[position].VideoID);
                imgvThumb.Click -= ImgvThumb_Click;
                imgvThumb.Click += ImgvThumb_Click;
            }

            txtName.SetTag(Resource.String.position, position);
            txtName.SetTag(Resource.String.YouTubeVideoIDTagKey, lstItem[position].VideoID);
            txtName.Click -= TxtName_Click;
            txtName.Click += TxtName_Click;

            return StoryView;
        }

        /// <summary>
        /// Builds the address from StaticProperties.ChannelURL followed by the channel ID. An empty
        /// ChannelURL is first replaced with the YouTube channel base address, and because it is a
        /// shared static, that default then stays set for later taps.
        /// </summary>
        void TxtChannel_Click(object sender, EventArgs e)
        {
            string channelID = (sender as TextView).GetTag(Resource.String.YouTubeChannelIDTagKey).ToString();
            Intent intent = null;
            if (StaticProperties.ChannelURL == string.Empty)
            {
                StaticProperties.ChannelURL = "https://www.youtube.com/channel/";
            }
            Android.Net.Uri uri = Android.Net.Uri.Parse(StaticProperties.ChannelURL + channelID);
            intent = new Intent(Intent.ActionView, uri);
            // NewTask is required because the intent is started from Application.Context rather
            // than from an Activity. Android refuses to start an activity from a non-activity
            // context without it.
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
        }

        /// <summary>
        /// Opens the tagged video ID as a YouTube watch address; the result depends only on the ID.
        /// </summary>
        void ImgvThumb_Click(object sender, EventArgs e)
        {
            int Position = (int)(sender as ImageView).GetTag(Resource.String.position);
            string strVideoID = (sender as ImageView).GetTag(Resource.String.YouTubeVideoIDTagKey).ToString();

            Intent intent = null;
            Android.Net.Uri uri = Android.Net.Uri.Parse("https://www.youtube.com/watch?v=" + strVideoID);
            intent = new Intent(Intent.ActionView, uri);
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
        }

        private void Play(string id, int Position)
        {
            bool autoplay = true;
            Activity activity = (VideoItemListActivity)objContext;

            Toast.MakeText(objContext, "Loading...........", ToastLength.Long).Show();

            Intent playerIntent = YouTubeStandalonePlayer.CreateVideoIntent(activity, Drivers.YoutubeAPI, id, 0, autoplay, !StaticProperties.FullScreen);
            activity.StartActivityForResult(playerIntent, 1);
        }

        /// <summary>
        /// Behaves like ImgvThumb_Click, so tapping the title or the thumbnail opens the same watch
        /// address.
        /// </summary>
        void TxtName_Click(object sender, EventArgs e)
        {
            int Position = (int)(sender as TextView).GetTag(Resource.String.position);
            string strVideoID = (sender as TextView).GetTag(Resource.String.YouTubeVideoIDTagKey).ToString();

            Intent intent = null;
            Android.Net.Uri uri = Android.Net.Uri.Parse("https://www.youtube.com/watch?v=" + strVideoID);
            intent = new Intent(Intent.ActionView, uri);
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
        }

        void OnClick(string VideoID, int Position)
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

        void ShowMessage()
        {
            try
            {
                AlertDialog alert = new AlertDialog.Builder(objContext).Create();
                alert.SetTitle("Error");
                alert.SetMessage("Something went wrong. Please try again.");
                alert.SetButton("OK", (c, ev) =>
                {

                });
                alert.Show();
            }
            catch (Exception)
            {
            }
            finally
            {

            }
        }

        /// <summary>
        /// Copies each item's VideoID into a new list in item order. The list is created before the
        /// loop, so if lstItem is null the exception is caught and an empty list is returned.
        /// Nulling the local in finally does not affect the result, because the return value has
        /// already been taken.
        /// </summary>
        IList<string> GetVideoIDs()
        {
            IList<string> _lstVideosIDs = null;
            try
            {
                _lstVideosIDs = new List<string>();
                foreach (AppYoutubeItem _Item in lstItem)
                {
                    _lstVideosIDs.Add(_Item.VideoID);
                }
                return _lstVideosIDs;
            }
            catch (Exception)
            {
                return _lstVideosIDs;
            }
            finally
            {
                _lstVideosIDs = null;
            }
        }

        void VideoClicked(int Position)
        {
            try
            {
                AppYoutubeItem objAYI = new AppYoutubeItem() { ItemContext = objContext };
                objAYI.VideoClicked(lstItem[Position].ItemID);
            }
            catch (Exception)
            {
                
            }
            finally
            {
            }
        }
    }
}
