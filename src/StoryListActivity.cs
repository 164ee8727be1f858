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
    public class StoryListActivity : AppCompatActivity, IServiceConnection
    {
        IList<Story> lstStory;
        ListView lsvStory;
        AudioStoryAdapter objStoryAdapter;
        int intAlbumID;
        MediaPlayerService objService;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Music);
            SetSupportActionBar(FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar_actionbar));

            intAlbumID = Intent.GetIntExtra("AlbumID", 0);
            ItemListType ListType = (ItemListType)Intent.GetIntExtra("ListType", (int)ItemListType.Album);

            Album objAlbum = new Album();
            objAlbum.AlbumContext = this;
            objAlbum.AlbumID = intAlbumID;
            objAlbum.SetAlbumDetails();
            Title = (AppInfo.TextLanguage == TextLanguage.Hindi ? objAlbum.AlbumNameHindi : objAlbum.AlbumName);

            lsvStory = FindViewById<ListView>(Resource.Id.songlist);
            lstStory = objAlbum.StoryList(ListType, objAlbum.SearchTag);
            objStoryAdapter = new AudioStoryAdapter(this, lstStory, ListType);
            objStoryAdapter.StoryList = lsvStory;
            lsvStory.ChoiceMode = ChoiceMode.Single;
            lsvStory.Adapter = objStoryAdapter;
            lsvStory.ItemClick += LsvStory_ItemClick;
        }

        /// <summary>
        /// The list is bound to the player service only while it is shown: when it is left or
        /// covered, its lookup and story stop and the screen on top gets the service to itself.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            BindService(new Intent(ApplicationContext, typeof(MediaPlayerService)), this, Bind.AutoCreate);
        }

        protected override void OnStop()
        {
            objStoryAdapter.OnBackPressed();
            if (objService != null)
            {
                objService.StatusChanged -= Service_StatusChanged;
                objService.Playing -= Service_Playing;
                objService.Buffering -= Service_Buffering;
                objService.OnStoryCompletion -= objStoryAdapter.OnStoryCompletion;
                objService = null;
            }
            UnbindService(this);
            base.OnStop();
        }

        /// <summary>
        /// Hands the binder to the adapter and passes the service's events on to it.
        /// </summary>
        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            MediaPlayerServiceBinder binder = service as MediaPlayerServiceBinder;
            if (binder == null)
                return;

            objStoryAdapter.binder = binder;
            objService = binder.GetMediaPlayerService();
            objService.SourceActivity = SourceActivityType.StoryList;
            objService.StatusChanged += Service_StatusChanged;
            objService.Playing += Service_Playing;
            objService.Buffering += Service_Buffering;
            objService.OnStoryCompletion += objStoryAdapter.OnStoryCompletion;
        }

        public void OnServiceDisconnected(ComponentName name)
        {
        }

        private void Service_StatusChanged(object sender, EventArgs e)
        {
            objStoryAdapter.StatusChanged();
        }

        private void Service_Playing(object sender, EventArgs e)
        {
            objStoryAdapter.Playing();
        }

        private void Service_Buffering(object sender, EventArgs e)
        {
            objStoryAdapter.Buffering();
        }

        /// <summary>
        /// The player screen takes over the list; with Origin 1 it opens this list again on back.
        /// </summary>
        private void LsvStory_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Intent intent = new Intent(this, typeof(PlayerActivity));
            intent.PutExtra("IDs", lstStory.Select(s => s.StoryID).ToArray());
            intent.PutExtra("Position", e.Position);
            intent.PutExtra("StoryID", lstStory[e.Position].StoryID);
            intent.PutExtra("Origin", 1);
            intent.PutExtra("AlbumID", intAlbumID);
            StartActivity(intent);
            Finish();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.MyMenu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            StaticProperties.MenuOption(item.TitleFormatted.ToString(), this);
            return base.OnOptionsItemSelected(item);
        }
    }
}
