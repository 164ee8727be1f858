/*
 * Lists the stored playlists and leads to the other playlist screens. OnCreate loads the playlists
 * once through PlayListCollection.PlayListList and binds them to the list view. Tapping a row
 * opens PlayListListActivity with that playlist's ID and name, and the add button opens
 * PlayListAddModify with ID 0, which that screen treats as a new playlist.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using com.mibevo.skbh.Classes;
using com.mibevo.skbh.Adapters;

namespace com.mibevo.skbh
{
    [Activity(Label = "Playlists", Icon = "@drawable/icon2", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PlayListCollectionActivity : Activity
    {
        private IList<PlayList> lstPlayList;
        private ListView lsvPlayList;
        private PlayListCollection objPlayListCollection;
        private Button btnAddModifyPlayList;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.PlayListCollection);

            objPlayListCollection = new PlayListCollection();
            objPlayListCollection.PlayListContext = this;
            lstPlayList = objPlayListCollection.PlayListList();
            lsvPlayList = FindViewById<ListView>(Resource.Id.lsvPlaylistCollection);
            btnAddModifyPlayList = FindViewById<Button>(Resource.Id.btnAddModifyPlayList);

            // The adapter is built over the same lstPlayList that the click handler indexes, so a
            // row position maps straight to its playlist.
            var adapter = new PlaylistCollectionAdapter(this, lstPlayList);

            lsvPlayList.Adapter = adapter;
            lsvPlayList.ItemClick += LsvPlayListList_ItemClick;
            btnAddModifyPlayList.Click += BtnAddModifyPlayList_Click;

        }

        private void BtnAddModifyPlayList_Click(object sender, EventArgs e)
        {
            Intent newWindow = new Intent(this, typeof(PlayListAddModify));
            // Only the ID 0 marking a new playlist is put here, with no name extra.
            newWindow.PutExtra("PlayListID", 0);
            this.StartActivity(newWindow);
        }

        private void LsvPlayListList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Intent newWindow = new Intent(this, typeof(PlayListListActivity));
            newWindow.PutExtra("PlayListID", lstPlayList[e.Position].PlayListID);
            newWindow.PutExtra("PlayListName", lstPlayList[e.Position].PlayListName);
            this.StartActivity(newWindow);
        }
    }
}
