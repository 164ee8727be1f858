/*
 * Video list screen with a navigation drawer. OnCreate reads the album ID, the list type and an
 * optional search tag from the intent, fills the drawer through StaticProperties.SetMenus and
 * loads the rows with ItemList. ItemList is also what the drawer calls: each choice passes a new
 * list type, and each call rebuilds the title, the query and the adapter. The selected album is
 * shared app-wide through StaticProperties.SelectedAlbum, and the search tag stays in _SearchTag
 * between calls, so a tag set once keeps being passed until an album item in the drawer clears it.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V7.App;
using Android.Support.Design.Widget;
using com.mibevo.skbh.Classes;
using com.mibevo.skbh.Adapters;

namespace com.mibevo.skbh
{
    /// <summary>
    /// Screen of the video app that lists the videos of one album, or a cross-album list (all,
    /// latest, most viewed, recent), with the drawer of menus; a tapped video plays in the
    /// YouTube player.
    /// </summary>
    [Activity(Label = "@string/app_name", Icon = "@drawable/icon2", ParentActivity = typeof(AlbumListActivity)
        , ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait
        , Theme = "@style/MyTheme", LaunchMode = Android.Content.PM.LaunchMode.Standard)]
    [MetaData("android.support.PARENT_ACTIVITY", Value = "com.mibevo.skbh.AlbumListActivity")]
    public class VideoItemListActivity : AppCompatActivity
    {
        IList<AppYoutubeItem> lstItem;
        ListView lsvItem;
        VideoItemAdapter objItemAdapter;

        ItemListType _ListType;
        /// <summary>
        /// Null when the intent has no SearchTag. For album lists ItemList then fills it from the
        /// album. It is passed to GetYoutubeItems for every list type, not only for album lists.
        /// </summary>
        string _SearchTag;

        Android.Support.V4.Widget.DrawerLayout drawerLayout;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.video_items);

            // The current shared SelectedAlbum is the default, so an intent without AlbumID keeps
            // the album selected last, and one with it changes that value for the whole app.
            StaticProperties.SelectedAlbum = Intent.GetIntExtra("AlbumID", StaticProperties.SelectedAlbum);
            // The extra key here is ItemListType, while StoryListActivity reads ListType.
            _ListType = (ItemListType)Intent.GetIntExtra("ItemListType", (int)ItemListType.Album);
            _SearchTag = Intent.GetStringExtra("SearchTag");

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            drawerLayout = FindViewById<Android.Support.V4.Widget.DrawerLayout>(Resource.Id.drawer_layout);

            var navigationView = FindViewById<NavigationView>(Resource.Id.nav_view);
            navigationView.NavigationItemSelected += NavigationView_NavigationItemSelected;

            // The drawer items come from SetMenus, and NavigationView_NavigationItemSelected
            // dispatches on their item IDs.
            StaticProperties.SetMenus(this, navigationView);

            ItemList(_ListType);
            // ItemList has already set a title. On the first screen that title is replaced by the
            // app name.
            if (Intent.GetBooleanExtra("FirstScreen", false))
            {
                base.Title = base.GetString(Resource.String.app_name);
            }

            // The toggle links the toolbar's drawer icon to the drawer, and SyncState matches the
            // icon to the drawer's current open or closed state.
            var toggle = new ActionBarDrawerToggle(this, drawerLayout, toolbar, Resource.String.openTitle, Resource.String.closeTitle);
            drawerLayout.SetDrawerListener(toggle);
            toggle.SyncState();
        }

        /// <summary>
        /// Loads the rows of the list type into the list and titles the screen after it; the album
        /// lists take the selected album (the first one when none is selected).
        /// </summary>
        void ItemList(ItemListType ListType)
        {
            _ListType = ListType;
            if (ListType == ItemListType.Album || ListType == ItemListType.AlbumTag)
            {
                Album objAlbum = new Album() { AlbumContext = this };
                // 0 means no album is selected. The first album of StaticProperties.AlbumType is
                // then taken and stored in the shared value, so later calls reuse it.
                if (StaticProperties.SelectedAlbum == 0)
                {
                    StaticProperties.SelectedAlbum = new DBHelper(this).GetFirstAlbumID(StaticProperties.AlbumType, true);
                }
                objAlbum.AlbumID = StaticProperties.SelectedAlbum;
                objAlbum.SetAlbumDetails();
                // A tag from the intent takes precedence over the album's own tag. Because
                // _SearchTag is a field, the tag chosen here stays for later calls.
                if (string.IsNullOrEmpty(_SearchTag))
                {
                    _SearchTag = objAlbum.SearchTag;
                }
                base.Title = AppInfo.TextLanguage == TextLanguage.Hindi ? objAlbum.AlbumNameHindi : objAlbum.AlbumName;
            }
            else if (ListType == ItemListType.Recent)
            {
                // These titles are fixed English strings and do not change with TextLanguage.
                base.Title = "Recently Visited";
            }
            else if (ListType == ItemListType.MostViewed)
            {
                base.Title = "Most Popular";
            }
            else
            {
                // All, LatestStories and any other list type are titled with the app name.
                base.Title = base.GetString(Resource.String.app_name);
            }

            // SelectedAlbum and the current AlbumSortType are passed for every list type. For
            // album lists the branch above has already made sure SelectedAlbum is not 0.
            lstItem = new DBHelper(this).GetYoutubeItems(StaticProperties.SelectedAlbum, ListType, StaticProperties.AlbumSortType, _SearchTag);

            lsvItem = FindViewById<ListView>(Resource.Id.lsvItem);
            // Each call looks up the ListView again and attaches a new adapter in place of the old
            // one, passing it the title just set.
            objItemAdapter = new VideoItemAdapter(this, lstItem, base.Title, true);
            objItemAdapter.ItemList = lsvItem;
            lsvItem.Adapter = objItemAdapter;
        }

        /// <summary>
        /// Request code 1 is the YouTube player: the intermediate ad shows, when one is due, as
        /// the user comes back from a video.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == 1)
            {
                StaticProperties.ShowIntermediateAd(this);
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // OnOptionsItemSelected passes these title strings to StaticProperties.MenuOption, so
            // the titles are what it receives.
            menu.Add("Full Screen Video").SetIcon(Resource.Drawable.panoramic56).SetShowAsAction(ShowAsAction.IfRoom);
            menu.Add("Over The Screen Video").SetIcon(Resource.Drawable.fullscreen56).SetShowAsAction(ShowAsAction.IfRoom);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            StaticProperties.MenuOption(item.TitleFormatted.ToString(), this);
            return base.OnOptionsItemSelected(item);
        }

        void NavigationView_NavigationItemSelected(object sender, NavigationView.NavigationItemSelectedEventArgs e)
        {
            try
            {
                switch (e.MenuItem.ItemId)
                {
                    case MenuOptions.SeletedAlbum:
                        ItemList(ItemListType.Album);
                        break;
                    // The drawer's Latest item maps to the LatestStories list type.
                    case MenuOptions.Latest:
                        ItemList(ItemListType.LatestStories);
                        break;
                    case MenuOptions.AllItems:
                        ItemList(ItemListType.All);
                        break;
                    case MenuOptions.Recent:
                        ItemList(ItemListType.Recent);
                        break;
                    case MenuOptions.Popular:
                        ItemList(ItemListType.MostViewed);
                        break;
                    default:
                        // IDs in the album range encode an album as an offset from AlbumBase. For
                        // instance, if AlbumBase were 1000, item 1005 would select album 5.
                        if (e.MenuItem.ItemId >= MenuOptions.AlbumMin && e.MenuItem.ItemId <= MenuOptions.AlbumMax)
                        {
                            StaticProperties.SelectedAlbum = e.MenuItem.ItemId - MenuOptions.AlbumBase;
                            // The tag is cleared so that ItemList takes the new album's own tag
                            // instead of keeping the previous one.
                            _SearchTag = null;
                            ItemList(ItemListType.Album);
                        }
                        else
                        {
                            // Any other ID is passed to StaticProperties.NavMenuOption together
                            // with this activity.
                            StaticProperties.NavMenuOption(e.MenuItem.ItemId, this);
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
            // Any exception thrown by a choice above is caught without action, and this line still
            // runs, so the drawer always closes.
            drawerLayout.CloseDrawers();
        }
    }
}
