/*
 * Lists the latest stories and keeps the list in step with a bound MediaPlayerService. OnCreate
 * binds to the service, loads the stories through Album.StoryList and wraps them in a
 * LatestStoriesAdapter. When the service connects, the connection hands its binder to the adapter
 * and forwards the service's events to this activity's own events, which OnCreate routes to
 * matching adapter methods. Tapping a row opens StoryActivity for that story, and OnDestroy
 * removes the service handlers before unbinding.
 */
using System;

using Android.App;
using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Support.V7.App;
using Android.Support.V7.Widget;

using com.mibevo.skbh.Classes;
using com.mibevo.skbh.Services;
using Android.Content;
using System.Collections.Generic;
using com.mibevo.skbh.Adapters;
using Android.Util;

namespace com.mibevo.skbh
{
    /// <summary>
    /// SingleTop reuses an instance already at the top of the stack instead of creating another
    /// one, and ParentActivity sends Up navigation to AlbumListActivity.
    /// </summary>
    [Activity(Label = "Latest Stories", Icon = "@drawable/icon2", Theme = "@style/MyTheme", LaunchMode = Android.Content.PM.LaunchMode.SingleTop,ParentActivity=typeof(AlbumListActivity), ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [MetaData("android.support.PARENT_ACTIVITY", Value = "com.mibevo.skbh.AlbumListActivity")]
    public class LatestStoriesActivity : AppCompatActivity
    {
        IList<Story> lstStory;
        ListView lsvStory;
        AudioStoryAdapter objStoryAdapter;

        /// <summary>
        /// Set true when the service connects and false when the connection is lost.
        /// </summary>
        bool isBound = false;
        MediaPlayerServiceBinder binder;
        MediaPlayerServiceConnection mediaPlayerServiceConnection;
        Intent mediaPlayerServiceIntent;

        /// <summary>
        /// Relay events: the connection forwards the service's events to these, and OnCreate
        /// subscribes adapter handlers to four of them.
        /// </summary>
        public event Services.StatusChangedEventHandler StatusChanged;
        public event Services.CoverReloadedEventHandler CoverReloaded;
        public event Services.PlayingEventHandler Playing;
        public event Services.BufferingEventHandler Buffering;
        public event Services.StoryCompleted OnStoryCompletion;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.SetContentView(Resource.Layout.Music);

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar_actionbar);
            SetSupportActionBar(toolbar);
            // The field is null on every new instance, so binding starts once per activity
            // instance, before the adapter is built.
            if (mediaPlayerServiceConnection == null)
                InitilizeMedia();

            lsvStory = FindViewById<ListView>(Resource.Id.songlist);
            lsvStory.SetSelector(Resource.Drawable.D_ListSemi_shape);
            //Getting the latest stories
            Album objAlbumMini = new Album();
            objAlbumMini.AlbumContext = this;
            // The same list object backs the adapter and the position lookup in
            // LsvStory_ItemClick.
            lstStory = objAlbumMini.StoryList(ItemListType.LatestStories,string.Empty);
            objStoryAdapter = new LatestStoriesAdapter(this, lstStory, ItemListType.LatestStories);
            objStoryAdapter.StoryList = lsvStory;
            lsvStory.ChoiceMode = ChoiceMode.Single;
            lsvStory.Adapter = objStoryAdapter;
            lsvStory.ItemClick += LsvStory_ItemClick;

            // These subscriptions turn each relayed service event into a call on the adapter;
            // without them the null checks in the connection would drop the forwarded events.
            Playing += StoryAdapter_Playing;
            Buffering += StoryAdapter_Buffering;
            OnStoryCompletion += StoryAdapter_OnStoryCompletion;
            StatusChanged += StoryAdapter_StatusChanged;
        }

        private void StoryAdapter_Buffering(object sender, EventArgs e)
        {
            objStoryAdapter.Buffering();
        }
        private void StoryAdapter_Playing(object sender, EventArgs e)
        {
            objStoryAdapter.Playing();
        }
        private void StoryAdapter_OnStoryCompletion()
        {
            objStoryAdapter.OnStoryCompletion();
        }
        private void StoryAdapter_StatusChanged(object sender, EventArgs e)
        {
            objStoryAdapter.StatusChanged();
        }

        /// <summary>
        /// Bridges the bound service to this activity. It holds the activity so its callbacks can
        /// write the activity's fields, and the same instance is later passed to RemoveHandlers and
        /// UnbindService in OnDestroy.
        /// </summary>
        private class MediaPlayerServiceConnection : Java.Lang.Object, IServiceConnection
        {
            LatestStoriesActivity instance;
            public MediaPlayerServiceConnection(LatestStoriesActivity activity)
            {
                instance = activity;
            }

            /// <summary>
            /// This callback arrives on the main thread after OnCreate has returned, so
            /// objStoryAdapter already exists when the binder is handed to it; a binder of any
            /// other type is ignored and isBound stays false.
            /// </summary>
            public void OnServiceConnected(ComponentName name, IBinder service)
            {
                var mediaPlayerServiceBinder = service as MediaPlayerServiceBinder;
                if (mediaPlayerServiceBinder != null)
                {
                    instance.binder = mediaPlayerServiceBinder;
                    instance.objStoryAdapter.binder = mediaPlayerServiceBinder;
                    instance.isBound = true;
                    // Sets the service's SourceActivity to LatestStories on every connection.
                    mediaPlayerServiceBinder.GetMediaPlayerService().SourceActivity = SourceActivityType.LatestStories;
                    // Each connection adds another set of delegates to the service. They keep a
                    // reference to this activity until OnDestroy takes them off.
                    mediaPlayerServiceBinder.GetMediaPlayerService().CoverReloaded += delegate (object sender, EventArgs e)
                    {
                        // The null check skips forwarding while the activity's event has no
                        // subscribers.
                        if (instance.CoverReloaded != null)
                            instance.CoverReloaded(sender, e);
                    };
                    mediaPlayerServiceBinder.GetMediaPlayerService().StatusChanged += delegate (object sender, EventArgs e)
                    {
                        if (instance.StatusChanged != null)
                            instance.StatusChanged(sender, e);
                    };
                    mediaPlayerServiceBinder.GetMediaPlayerService().Playing += delegate (object sender, EventArgs e)
                    {
                        if (instance.Playing != null)
                            instance.Playing(sender, e);
                    };
                    mediaPlayerServiceBinder.GetMediaPlayerService().Buffering += delegate (object sender, EventArgs e)
                    {
                        if (instance.Buffering != null)
                            instance.Buffering(sender, e);
                    };
                    mediaPlayerServiceBinder.GetMediaPlayerService().OnStoryCompletion += delegate ()
                    {
                        if (instance.OnStoryCompletion != null)
                            instance.OnStoryCompletion();
                    };
                }
            }

            /// <summary>
            /// Only clears isBound, leaving the binder field and the handlers on the service in
            /// place; it runs when the connection is lost, not on UnbindService.
            /// </summary>
            public void OnServiceDisconnected(ComponentName name)
            {
                instance.isBound = false;
            }
        }

        private void LsvStory_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The tapped position indexes lstStory directly, so the rows must appear in the same
            // order as the list.
            int id = lstStory[e.Position].StoryID;
            //Next Activity to Story Activity
            Intent intent = new Intent(this, typeof(StoryActivity));
            intent.PutExtra("StoryID", id);
            StartActivity(intent);
        }
        public override void OnBackPressed()
        {
            // Lets the adapter react before the activity finishes; OnDestroy calls the same
            // adapter method again.
            objStoryAdapter.OnBackPressed();
            base.OnBackPressed();
        }
        protected override void OnDestroy()
        {
            objStoryAdapter.OnBackPressed();
            // binder is set only after a successful connection, so handlers are removed only if
            // they were added, and this happens before UnbindService while the service is still
            // reachable.
            if (binder != null)
                binder.GetMediaPlayerService().RemoveHandlers(mediaPlayerServiceConnection);
            UnbindService(mediaPlayerServiceConnection);
            base.OnDestroy();
        }
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            //Create option menu from MyMenu.xml
            MenuInflater.Inflate(Resource.Menu.MyMenu, menu);
            //Check apptype for adding Full Screen Menu
            if (AppInfo.AppType == Classes.AppType.Video)
            {
                // OnOptionsItemSelected passes the title text to StaticProperties.MenuOption, so
                // these titles are what MenuOption receives for the two items.
                menu.Add("Full Screen Video").SetIcon(Resource.Drawable.full_screen).SetShowAsAction(Android.Views.ShowAsAction.Always);
                menu.Add("Over The Screen Video").SetIcon(Resource.Drawable.over_the_screen).SetShowAsAction(Android.Views.ShowAsAction.Always);
            }
            return base.OnCreateOptionsMenu(menu);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            //Calling Common methos to handle click menu option
            StaticProperties.MenuOption(item.TitleFormatted.ToString(), this);
            return base.OnOptionsItemSelected(item);
        }

        private void InitilizeMedia()
        {
            // AutoCreate starts the service if it is not running; the connection object created
            // next is the one OnDestroy later unbinds.
            mediaPlayerServiceIntent = new Intent(ApplicationContext, typeof(MediaPlayerService));
            mediaPlayerServiceConnection = new MediaPlayerServiceConnection(this);
            BindService(mediaPlayerServiceIntent, mediaPlayerServiceConnection, Bind.AutoCreate);
        }
    }
}
