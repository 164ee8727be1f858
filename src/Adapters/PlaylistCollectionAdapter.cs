/*
 * Lists playlists, each row showing the name with edit and delete icons. The playlist ID, and for
 * edit also its name, is stored as a tag on each view so the shared click handlers can read it
 * from the sender. Tapping the name opens that playlist's item list, edit opens PlayListAddModify
 * with the ID and name, and delete removes the playlist through PlayListCollection and then from
 * this adapter's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh.Adapters
{
    public class PlaylistCollectionAdapter : BaseAdapter<PlayList>
    {
        Context objContext;
        IList<PlayList> lstPlayList;
        /// <summary>
        /// These are overwritten on every GetView call, so they only ever refer to the icons of the
        /// most recently bound row. The click handlers use sender instead.
        /// </summary>
        ImageView imgvDelete, imgvnEdit;

        public PlaylistCollectionAdapter(Context context, IList<PlayList> PlayList)
            : base()
        {
            objContext = context;
            lstPlayList = PlayList;
        }

        public override PlayList this[int position]
        {
            get { return lstPlayList[position]; }
        }

        public override int Count
        {
            get { return lstPlayList.Count; }
        }

        public override long GetItemId(int position)
        {
            return lstPlayList[position].PlayListID;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            if (view == null)
                view = LayoutInflater.From(objContext).Inflate(Resource.Layout.playListRow, null);

            TextView txtName = view.FindViewById<TextView>(Resource.Id.plRow_txtName);
            txtName.Text = lstPlayList[position].PlayListName;
            txtName.SetTag(Resource.String.PlayListIDTagKey, lstPlayList[position].PlayListID);
            // Detaching before attaching keeps each recycled row at one subscription, so a tap
            // starts its activity only once.
            txtName.Click -= TxtName_Click;
            txtName.Click += TxtName_Click;

            imgvDelete = view.FindViewById<ImageView>(Resource.Id.plRow_imgvDelete);
            imgvDelete.SetTag(Resource.String.PlayListIDTagKey, lstPlayList[position].PlayListID);
            imgvDelete.Click -= IbtnDelete_Click;
            imgvDelete.Click += IbtnDelete_Click;
            imgvnEdit = view.FindViewById<ImageView>(Resource.Id.plRow_imgvEdit);
            imgvnEdit.SetTag(Resource.String.PlayListIDTagKey, lstPlayList[position].PlayListID);
            imgvnEdit.SetTag(Resource.String.PlayListNameTagKey, lstPlayList[position].PlayListName);
            imgvnEdit.Click -= IbtnEdit_Click;
            imgvnEdit.Click += IbtnEdit_Click;

            return view;
        }

        void IbtnEdit_Click(object sender, EventArgs e)
        {
            // Both tags are set during the same row bind, so the ID and name passed to the edit
            // screen belong to the same playlist.
            int PlayListId = (int)(sender as ImageView).GetTag(Resource.String.PlayListIDTagKey);
            string PlayListName = (sender as ImageView).GetTag(Resource.String.PlayListNameTagKey).ToString();
            Intent intent = new Intent(objContext, typeof(PlayListAddModify));
            intent.PutExtra("PlayListID", PlayListId);
            intent.PutExtra("PlayListName", PlayListName);
            objContext.StartActivity(intent);
        }

        void IbtnDelete_Click(object sender, EventArgs e)
        {
            PlayListCollection objPC = new PlayListCollection();
            int PlayListId = (int)(sender as ImageView).GetTag(Resource.String.PlayListIDTagKey);

            objPC.PlayListContext = objContext;
            
            // The context is set on the collection before DeletePlayList runs. Only a successful
            // delete changes the list: the first playlist with that ID is removed from the list
            // passed to the constructor, which the caller also holds, and NotifyDataSetChanged
            // redraws the rows.
            if (objPC.DeletePlayList(PlayListId))
            {
                Toast.MakeText(objContext, "PlayList deleted.", ToastLength.Long).Show();
                lstPlayList.Remove(lstPlayList.First(p => p.PlayListID == PlayListId));
                NotifyDataSetChanged();
            }
            else
                Toast.MakeText(objContext, "PlayList could not be deleted.", ToastLength.Long).Show();
        }

        void TxtName_Click(object sender, EventArgs e)
        {
            // Opens the tapped playlist's contents, identified only by its ID.
            int PlayListId = (int)(sender as TextView).GetTag(Resource.String.PlayListIDTagKey);
            Intent intent = new Intent(objContext, typeof(PlayListListActivity));
            intent.PutExtra("PlayListID", PlayListId);
            objContext.StartActivity(intent);
        }
    }
}
