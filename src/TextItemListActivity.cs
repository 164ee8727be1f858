/*
 * Shows the items of one album, or a cross-album view such as latest, recent, most viewed or all,
 * on a screen with a toolbar and a navigation drawer. OnCreate reads the album ID, list type and
 * first-screen flag from the intent, picks a sort order, and calls ItemList. ItemList loads the
 * album, sets a localized title and fills the single ListView with a text adapter or an audio
 * story adapter, depending on the app type. The selected album lives in StaticProperties and is
 * shared with other screens; a drawer choice changes it and rebuilds the list through ItemList.
 * For audio stories, a player service connection is bound between OnStart and OnStop and handed to
 * the story adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Graphics.Drawables;
using com.mibevo.skbh.Classes;
using com.mibevo.skbh.Adapters;
using com.mibevo.skbh.Services;

using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.Design.Widget;
using Android.Media;
using System.Threading;

namespace com.mibevo.skbh
{
    [Activity(Label = "दोहे", Icon = "@drawable/icon2", ParentActivity = typeof(AlbumListActivity)
        , ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait
        , Theme = "@style/MyTheme", LaunchMode = Android.Content.PM.LaunchMode.Standard)]
    [MetaData("android.support.PARENT_ACTIVITY", Value = "com.mibevo.skbh.AlbumListActivity")]
    public class TextItemListActivity : AppCompatActivity
    {

        IList<TextItem> lstTextItem;
        IList<Story> lstStoryItem;
        ListView lsvItem;
        TextItemAdapter objItemAdapter;
        AudioStoryAdapter objStoryAdapter;
        StoryListConnection objConnection;

        ItemListType _ListType;
        ListSorting _SortType = ListSorting.None;
        bool _FirstScreen;

        DrawerLayout drawerLayout;

        DBHelper objDB;
        System.Timers.Timer timer;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.text_items);

            // A missing "AlbumID" extra reads as 0, and ItemList then replaces 0 with the first
            // album ID of the current album type.
            StaticProperties.SelectedAlbum = Intent.Extras.GetInt("AlbumID");
            // The "All" view is always sorted by title ascending; every other view uses the sort
            // order stored for albums.
            if ((ItemListType)Intent.Extras.GetInt("ItemListType") == ItemListType.All)
            {
                _SortType = ListSorting.TitleAsc;
            }
            else
            {
                _SortType = StaticProperties.AlbumSortType;
            }

            Bundle extraData = Intent.Extras;
            // Only the presence of the key matters, not its value. The first screen shows the app
            // name as its title.
            if (extraData.ContainsKey("FirstScreen"))
            {
                _FirstScreen = true;
                base.Title = base.GetString(Resource.String.app_name);
            }
            // Without an explicit list type, the type comes from the kind of album being browsed.
            // If that kind is neither Category nor SearchTag, _ListType keeps the enum's default
            // value.
            if (extraData.ContainsKey("ItemListType"))
            {
                _ListType = (ItemListType)extraData.GetInt("ItemListType");
            }
            else
            {
                if (StaticProperties.AlbumType == AlbumType.Category)
                {
                    _ListType = ItemListType.Album;
                }
                else if (StaticProperties.AlbumType == AlbumType.SearchTag)
                {
                    _ListType = ItemListType.AlbumTag;
                }
            }

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            drawerLayout = FindViewById<Android.Support.V4.Widget.DrawerLayout>(Resource.Id.drawer_layout);

            var navigationView = FindViewById<Android.Support.Design.Widget.NavigationView>(Resource.Id.nav_view);
            navigationView.NavigationItemSelected += NavigationView_NavigationItemSelected;

            StaticProperties.SetMenus(this, navigationView);

            objDB = new DBHelper(this);
            objDB.ItemsUpdated += ObjDB_ItemsUpdated;
            // The lambda is evaluated on each call, so the connection always sees the adapter that
            // ItemList built most recently rather than the null present at this point.
            objConnection = new StoryListConnection(this, () => objStoryAdapter);
            // This must follow the creation of objConnection, because in the audio story app
            // ItemList reads objConnection.Binder.
            ItemList(_ListType);
            var toggle = new ActionBarDrawerToggle(this, drawerLayout, toolbar, Resource.String.openTitle, Resource.String.closeTitle);
            drawerLayout.SetDrawerListener(toggle);
            toggle.SyncState();
        }

        /// <summary>
        /// Rebuilds the text list after the database reports updated items. It always uses the
        /// Album list type and the current sort order for the selected album, whatever view is
        /// showing.
        /// </summary>
        private void ObjDB_ItemsUpdated(object sender, EventArgs e)
        {
            Album objAlbum = new Album();
            objAlbum.AlbumContext = this;
            if (StaticProperties.SelectedAlbum == 0)
            {
                DBHelper objDB = new DBHelper(this);
                StaticProperties.SelectedAlbum = objDB.GetFirstAlbumID(StaticProperties.AlbumType, true);
            }

            objAlbum.AlbumID = StaticProperties.SelectedAlbum;
            objAlbum.SetAlbumDetails();
            string strSearchTag = objAlbum.SearchTag;

            lstTextItem = objAlbum.TextItemList(ItemListType.Album, _SortType, strSearchTag);
            // The adapter is swapped on the UI thread, whichever thread raised the event, because
            // list views may only be changed there.
            RunOnUiThread(() =>
            {
                lsvItem.Adapter = objItemAdapter = new TextItemAdapter(this, lstTextItem, base.Title);
            });
        }



        void CountDown()
        {
            timer = new System.Timers.Timer();
            timer.Elapsed += OnTimedEvent;
            timer.Enabled = true;
        }

        // Specify what you want to happen when the Elapsed event is raised.
        private void OnTimedEvent(Object sender, System.Timers.ElapsedEventArgs e)
        {
            StaticProperties.ShowIntermediateAd(this);
        }

        /// <summary>
        /// Shared by OnCreate and the drawer handler to rebuild the whole list for a given view
        /// type. It resolves the selected album first, so Album and AlbumTag views have a name and
        /// search tag to use.
        /// </summary>
        void ItemList(ItemListType ListType)
        {
            Album objAlbum = null;
            string strSearchTag = string.Empty;

            objAlbum = new Album();

            objAlbum.AlbumContext = this;
            if (StaticProperties.SelectedAlbum == 0)
            {
                DBHelper objDB = new DBHelper(this);
                StaticProperties.SelectedAlbum = objDB.GetFirstAlbumID(StaticProperties.AlbumType, true);
            }

            objAlbum.AlbumID = StaticProperties.SelectedAlbum;
            objAlbum.SetAlbumDetails();
            strSearchTag = objAlbum.SearchTag;

            try
            {
                // Titles are set only for the Hingli and Hindi languages; for any other language
                // the title stays as it was. Album views take the album's name in the matching
                // language.
                if (AppInfo.TextLanguage == TextLanguage.Hingli)
                {
                    if (ListType == ItemListType.Favourite)
                    {
                        base.Title = "Favourite";
                    }
                    else if (ListType == ItemListType.All || ListType == ItemListType.LatestStories)
                    {
                        base.Title = base.GetString(Resource.String.app_name);
                    }
                    else if (ListType == ItemListType.MostViewed)
                    {
                        base.Title = "Most Viewed";
                    }
                    else if (ListType == ItemListType.Recent)
                    {
                        base.Title = "Recently Viewed";
                    }
                    else if (ListType == ItemListType.Album || ListType == ItemListType.AlbumTag)
                    {
                        base.Title = objAlbum.AlbumName;
                    }
                }
                else if (AppInfo.TextLanguage == TextLanguage.Hindi)
                {
                    if (ListType == ItemListType.Favourite)
                    {
                        base.Title = "सबसे पसंदीदा";
                    }
                    else if (ListType == ItemListType.All || ListType == ItemListType.LatestStories)
                    {
                        base.Title = base.GetString(Resource.String.app_name);
                    }
                    else if (ListType == ItemListType.MostViewed)
                    {
                        base.Title = "सबसे अधिक देखे गये";
                    }
                    else if (ListType == ItemListType.Recent)
                    {
                        base.Title = "हाल ही में देखे गये";
                    }
                    else if (ListType == ItemListType.Album || ListType == ItemListType.AlbumTag)
                    {
                        base.Title = objAlbum.AlbumNameHindi;
                    }
                }

                lsvItem = FindViewById<ListView>(Resource.Id.lsvItem);

                // NeemLecture lists follow _SortType, while DynamicContentText lists are built
                // without it. App types other than these and AudioStories get no adapter, so the
                // list keeps its previous contents.
                if (AppInfo.AppType == AppType.DynamicContentText || AppInfo.AppType == AppType.NeemLecture)
                {
                    if (AppInfo.AppType == AppType.NeemLecture)
                    {
                        lstTextItem = objAlbum.TextItemList(ListType, _SortType, strSearchTag);
                    }
                    else if (AppInfo.AppType == AppType.DynamicContentText)
                    {
                        lstTextItem = objAlbum.TextStoryList(ListType, strSearchTag);
                    }

                    // The current title is handed to the adapter, so the title must be set before
                    // this line.
                    objItemAdapter = new TextItemAdapter(this, lstTextItem, base.Title);
                    lsvItem.ChoiceMode = ChoiceMode.Single;
                    lsvItem.Adapter = objItemAdapter;
                }
                else if (AppInfo.AppType == AppType.AudioStories)
                {
                    lstStoryItem = objAlbum.StoryList(ListType, strSearchTag);
                    // The story adapter keeps a reference to the ListView and to the service
                    // binder as they stand now. A later rebuild creates a new adapter with the
                    // binder current at that time.
                    objStoryAdapter = new AudioStoryAdapter(this, lstStoryItem, ListType);
                    objStoryAdapter.StoryList = lsvItem;
                    objStoryAdapter.binder = objConnection.Binder;
                    lsvItem.ChoiceMode = ChoiceMode.Single;
                    lsvItem.Adapter = objStoryAdapter;
                }
            }
            catch (Exception ex)
            { }
            finally
            {
                objAlbum = null;
            }
        }

        /// <summary>
        /// In the story app the list plays through the player service, bound while the list is
        /// shown, as on the album's story list.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (AppInfo.AppType == AppType.AudioStories)
                objConnection.Bind();
        }

        protected override void OnStop()
        {
            // Unbinding before base.OnStop mirrors OnStart, which binds after base.OnStart. The
            // same app-type check keeps binds and unbinds paired.
            if (AppInfo.AppType == AppType.AudioStories)
                objConnection.Unbind();
            base.OnStop();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.search_menu, menu);

            // The video app adds two actions. They are told apart only by their title text, which
            // OnOptionsItemSelected passes on.
            if (AppInfo.AppType == AppType.Video)
            {
                menu.Add("Full Screen Video").SetIcon(Resource.Drawable.panoramic56).SetShowAsAction(ShowAsAction.IfRoom);
                menu.Add("Over The Screen Video").SetIcon(Resource.Drawable.fullscreen56).SetShowAsAction(ShowAsAction.IfRoom);
            }

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Menu actions are dispatched by their displayed title, so changing a title string
            // changes which action runs.
            StaticProperties.MenuOption(item.TitleFormatted.ToString(), this);
            return base.OnOptionsItemSelected(item);
        }

        void NavigationView_NavigationItemSelected(object sender, NavigationView.NavigationItemSelectedEventArgs e)
        {
            try
            {
                switch (e.MenuItem.ItemId)
                {
                    // Ids 300–303 and 1000 are fixed drawer entries (MenuOptions).
                    case MenuOptions.SeletedAlbum:
                        ItemList(ItemListType.Album);
                        break;
                    case MenuOptions.Latest:
                        ItemList(ItemListType.LatestStories);
                        break;
                    case MenuOptions.Recent:
                        ItemList(ItemListType.Recent);
                        break;
                    case MenuOptions.Popular:
                        ItemList(ItemListType.MostViewed);
                        break;
                    case MenuOptions.AllItems:
                        ItemList(ItemListType.All);
                        break;
                    default:
                        // Album entries use ids offset by AlbumBase. For example, id AlbumBase + 7
                        // selects album 7 and shows its list. Ids outside the album range go to
                        // the shared navigation handler.
                        if (e.MenuItem.ItemId >= MenuOptions.AlbumMin && e.MenuItem.ItemId <= MenuOptions.AlbumMax)
                        {
                            StaticProperties.SelectedAlbum = e.MenuItem.ItemId - MenuOptions.AlbumBase;
                            ItemList(ItemListType.Album);
                        }
                        else
                        {
                            StaticProperties.NavMenuOption(e.MenuItem.ItemId, this);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {

            }
            // The drawer closes even when the selected action threw, because the catch above lets
            // execution continue.
            drawerLayout.CloseDrawers();

        }
    }
}
