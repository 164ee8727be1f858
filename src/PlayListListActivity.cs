/*
 * Shows the items of one playlist. The ID from the launching intent is set on a PlayList object,
 * whose PlayListItemList call returns the items that PlaylistAdapter binds to the list view; they
 * are loaded once, in OnCreate.
 */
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
    [Activity(Label = "PlayListActivity", Icon = "@drawable/icon2", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PlayListListActivity : Activity
    {
        private IList<PlayListItem> lstPlayList;
        private ListView lsvPlayList;
        private PlayList objPlayList;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.PlayListList);

            int intPlayListID = Intent.Extras.GetInt("PlayListID");
            lsvPlayList = FindViewById<ListView>(Resource.Id.lsvPlayList);
            lstPlayList = new List<PlayListItem>();
            objPlayList = new PlayList();
            objPlayList.PlayListID = intPlayListID;
            // The ID and context are both set before PlayListItemList, the call that returns the
            // items.
            objPlayList.PlayListItemContext = this;
            lstPlayList = objPlayList.PlayListItemList();

            var adapter = new PlaylistAdapter(this, lstPlayList);

            lsvPlayList.Adapter = adapter;
        }
    }
}
