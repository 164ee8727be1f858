/*
 * Lists one album's audio stories and keeps the list's adapter connected to the player service
 * while the screen is visible. OnCreate loads the album for its title and search tag, and fetches
 * that album's stories of the requested list type filtered by the tag. It gives them to an
 * AudioStoryAdapter that also holds the ListView. StoryListConnection receives a delegate that
 * returns the adapter. OnStart binds the connection and OnStop unbinds it, so the link exists only
 * between those two calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V7.App;
using com.mibevo.skbh.Adapters;
using com.mibevo.skbh.Classes;
using com.mibevo.skbh.Services;

namespace com.mibevo.skbh
{
    /// <summary>
    /// The stories of one album (extras AlbumID and ListType) with inline playback through the
    /// bound player service; a tap on a row opens the player screen with the whole list.
    /// </summary>
    [Activity(Label = "Stories", Icon = "@drawable/icon2", Theme = "@style/MyTheme", ParentActivity = typeof(AlbumListActivity), ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [MetaData("android.support.PARENT_ACTIVITY", Value = "com.mibevo.skbh.AlbumListActivity")]
    public class StoryListActivity : AppCompatActivity
    {
        IList<Story> lstStory;
        ListView lsvStory;
        AudioStoryAdapter objStoryAdapter;
        int intAlbumID;
        StoryListConnection objConnection;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Music);
            SetSupportActionBar(FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar_actionbar));

            // 0 when the extra is missing. The value is also passed on to the player screen when a
            // row is tapped.
            intAlbumID = Intent.GetIntExtra("AlbumID", 0);
            // The list type falls back to Album when the extra is missing.
            ItemListType ListType = (ItemListType)Intent.GetIntExtra("ListType", (int)ItemListType.Album);

            Album objAlbum = new Album();
            objAlbum.AlbumContext = this;
            objAlbum.AlbumID = intAlbumID;
            objAlbum.SetAlbumDetails();
            Title = (AppInfo.TextLanguage == TextLanguage.Hindi ? objAlbum.AlbumNameHindi : objAlbum.AlbumName);

            lsvStory = FindViewById<ListView>(Resource.Id.songlist);
            // The album's own SearchTag filters the list, so SetAlbumDetails must run first to
            // fill it.
            lstStory = objAlbum.StoryList(ListType, objAlbum.SearchTag);
            objStoryAdapter = new AudioStoryAdapter(this, lstStory, ListType);
            objStoryAdapter.StoryList = lsvStory;
            lsvStory.ChoiceMode = ChoiceMode.Single;
            lsvStory.Adapter = objStoryAdapter;
            lsvStory.ItemClick += LsvStory_ItemClick;
            objConnection = new StoryListConnection(this, () => objStoryAdapter);
        }

        protected override void OnStart()
        {
            base.OnStart();
            objConnection.Bind();
        }

        /// <summary>
        /// Unbind runs before base.OnStop, in the reverse order of Bind, which runs after
        /// base.OnStart.
        /// </summary>
        protected override void OnStop()
        {
            objConnection.Unbind();
            base.OnStop();
        }

        /// <summary>
        /// The player screen takes over the list; with Origin 1 it opens this list again on back.
        /// </summary>
        private void LsvStory_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Intent intent = new Intent(this, typeof(PlayerActivity));
            // IDs holds every story ID in list order, so Position indexes into it. For example, a
            // tap on the third row sends Position 2 together with lstStory[2].StoryID.
            intent.PutExtra("IDs", lstStory.Select(s => s.StoryID).ToArray());
            intent.PutExtra("Position", e.Position);
            intent.PutExtra("StoryID", lstStory[e.Position].StoryID);
            intent.PutExtra("Origin", 1);
            intent.PutExtra("AlbumID", intAlbumID);
            StartActivity(intent);
            // Finish removes this screen from the back stack, which is why AlbumID goes along to
            // the player.
            Finish();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.MyMenu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The title text of the chosen item is the key passed to StaticProperties.MenuOption.
            StaticProperties.MenuOption(item.TitleFormatted.ToString(), this);
            return base.OnOptionsItemSelected(item);
        }
    }
}
