/*
 * Shows the entries of one playlist as rows with the story name, its album, and play, text and
 * delete icons. GetView stores each row's IDs and position as view tags and attaches shared click
 * handlers, which read those tags back from the sender to know which entry was tapped. Album and
 * text taps start StoryListActivity or StoryActivity with the stored ID. Play starts
 * PlayerActivity with the whole playlist's story IDs, and delete removes the entry through
 * PlayList and then from the adapter's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh.Adapters
{
    public class PlaylistAdapter : BaseAdapter<PlayListItem>
    {
        Context objContext;
        /// <summary>
        /// This is the same list object the caller passed in, not a copy, so removals made by the
        /// delete handler are also seen by the caller.
        /// </summary>
        IList<PlayListItem> lstPlayList;

        public PlaylistAdapter(Context context, IList<PlayListItem> PlayList)
            : base()
        {
            objContext = context;
            lstPlayList = PlayList;
        }

        public override PlayListItem this[int position]
        {
            get { return lstPlayList[position]; }
        }

        public override int Count
        {
            get { return lstPlayList.Count; }
        }

        public override long GetItemId(int position)
        {
            return lstPlayList[position].PlayListItemID;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            if (view == null)
                view = LayoutInflater.From(objContext).Inflate(Resource.Layout.playlistItemRow, null);

            TextView txtPlayItemName = view.FindViewById<TextView>(Resource.Id.pliName);
            txtPlayItemName.Text = lstPlayList[position].StoryName;
            txtPlayItemName.SetTag(Resource.String.StoryIDTagKey, lstPlayList[position].StoryID);
            // Removing the handler before adding it stops a recycled row from gaining one extra
            // subscription per bind, which would run the handler several times per tap. The same
            // pattern is used for every clickable view below.
            txtPlayItemName.Click -= TxtPlayListItemName_Click;
            txtPlayItemName.Click += TxtPlayListItemName_Click;

            TextView txtPlayItemAlbum = view.FindViewById<TextView>(Resource.Id.pliAlbum);
            txtPlayItemAlbum.Text = "Album: " + lstPlayList[position].AlbumName;
            txtPlayItemAlbum.SetTag(Resource.String.AlbumIDTagKey, lstPlayList[position].AlbumID);
            txtPlayItemAlbum.Click -= TxtPlayListItemAlbum_Click;
            txtPlayItemAlbum.Click += TxtPlayListItemAlbum_Click;

            ImageView imgvPlayItem = view.FindViewById<ImageView>(Resource.Id.pliPlay);
            imgvPlayItem.SetTag(Resource.String.StoryIDTagKey, lstPlayList[position].StoryID);
            // The position is recorded at bind time. After a deletion, NotifyDataSetChanged makes
            // the list rebind its rows, so the stored positions match the list again.
            imgvPlayItem.SetTag(Resource.String.Position, position);
            imgvPlayItem.Click -= ImgvPlayListItemPlay_Click;
            imgvPlayItem.Click += ImgvPlayListItemPlay_Click;

            ImageView imgvPlayItemText = view.FindViewById<ImageView>(Resource.Id.pliText);
            imgvPlayItemText.SetTag(Resource.String.StoryIDTagKey, lstPlayList[position].StoryID);
            imgvPlayItemText.Click -= ImgvPlayListItemText_Click;
            imgvPlayItemText.Click += ImgvPlayListItemText_Click;

            ImageView imgvDeletePlayItem = view.FindViewById<ImageView>(Resource.Id.pliDelete);
            // The name is tagged alongside the ID so the result toast can mention it.
            imgvDeletePlayItem.SetTag(Resource.String.PlayListItemIDTagKey, lstPlayList[position].PlayListItemID);
            imgvDeletePlayItem.SetTag(Resource.String.StoryNameTagKey, lstPlayList[position].StoryName);
            imgvDeletePlayItem.Click -= ImgvDeletePlayListItem_Click;
            imgvDeletePlayItem.Click += ImgvDeletePlayListItem_Click;

            return view;
        }

        private void TxtPlayListItemAlbum_Click(object sender, EventArgs e)
        {
            int albumID = (int)(sender as TextView).GetTag(Resource.String.AlbumIDTagKey);
            // Opens the story list for the tapped entry's album, passing the album ID as the
            // AlbumID extra.
            Intent i = new Intent(objContext, typeof(StoryListActivity));
            i.PutExtra("AlbumID", albumID);
            objContext.StartActivity(i);
        }

        /// <summary>
        /// Deletes through a new PlayList that is given this adapter's context. Only on success
        /// does it drop the entry from the in-memory list and refresh the rows. First throws if no
        /// entry with that ID is left in the list.
        /// </summary>
        private void ImgvDeletePlayListItem_Click(object sender, EventArgs e)
        {
            int PlayListItemID = (int)(sender as ImageView).GetTag(Resource.String.PlayListItemIDTagKey);
            string strItemName = (sender as ImageView).GetTag(Resource.String.StoryNameTagKey).ToString();
            
            PlayList objPlayList = new PlayList() { PlayListItemContext = objContext };
            if (objPlayList.DeleteItem(PlayListItemID))
            {
                Toast.MakeText(objContext, strItemName + " deleted.", ToastLength.Long).Show();
                lstPlayList.Remove(lstPlayList.First(i => i.PlayListItemID == PlayListItemID));
                NotifyDataSetChanged();
            }
            else
                Toast.MakeText(objContext, strItemName + " could not be deleted.", ToastLength.Long).Show();
        }

        void TxtPlayListItemName_Click(object sender, EventArgs e)
        {
        }

        void ImgvPlayListItemText_Click(object sender, EventArgs e)
        {
            int _StoryID = (int)(sender as ImageView).GetTag(Resource.String.StoryIDTagKey);

            Intent i = new Intent(objContext, typeof(StoryActivity));
            i.PutExtra("StoryID", _StoryID);
            objContext.StartActivity(i);
        }

        /// <summary>
        /// Plays the entry on the player screen, which skips through the playlist's stories.
        /// </summary>
        void ImgvPlayListItemPlay_Click(object sender, EventArgs e)
        {
            Intent i = new Intent(objContext, typeof(PlayerActivity));
            i.PutExtra("StoryID", (int)(sender as ImageView).GetTag(Resource.String.StoryIDTagKey));
            i.PutExtra("Position", (int)(sender as ImageView).GetTag(Resource.String.Position));
            // Sends all story IDs in the current list order so the player can move through the
            // playlist. For example, entries with StoryIDs 5, 9 and 12 and a tap on the second row
            // send StoryID 9, Position 1 and IDs [5, 9, 12].
            i.PutExtra("IDs", lstPlayList.Select(p => p.StoryID).ToArray());
            objContext.StartActivity(i);
        }


    }
}
