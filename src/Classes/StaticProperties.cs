using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;

namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// Settings of the running app and the actions that every screen shares: the drawer, the
    /// options menu and the ads between screens.
    /// </summary>
    public static class StaticProperties
    {
        /// <summary>
        /// The text language the player screen compares with.
        /// </summary>
        public static class Language
        {
            public const TextLanguage Hindi = TextLanguage.Hindi;
        }

        public static string APIURL { get; set; }
        public static string YoutubeAPIKey { get; set; }
        public static string ChannelURL { get; set; }
        public static ListSorting AlbumSortType { get; set; }
        public static AlbumType AlbumType { get; set; }
        /// <summary>
        /// Starts as None; the story and text apps set it from their stored PlayerType preference.
        /// </summary>
        public static AppMode Mode { get; set; } = AppMode.None;
        public static int SelectedAlbum { get; set; }
        public static string SelectedAlbumTag { get; set; }
        public static bool ConnectWhileRoaming { get; set; }
        public static bool ConnectWithMobileData { get; set; }
        public static UpdateDurationType UpdateType { get; set; }
        public static bool UpdatesVerified { get; set; }
        public static int StoryPrevUpdateNo { get; set; }
        public static bool ItemList { get; set; }
        public static AdSource LastAdSource { get; set; }
        /// <summary>
        /// Videos play full screen, or over the screen (lightbox) when false.
        /// </summary>
        public static bool FullScreen { get; set; } = true;
        /// <summary>
        /// The album rows show the album's picture; without pictures they alternate colours.
        /// </summary>
        public static bool HasAlbumImages { get; } = false;

        /// <summary>
        /// Regional (Devanagari) text is shown in the device's Devanagari typeface.
        /// </summary>
        public static void SetFont(TextView textView)
        {
            if (AppInfo.TextLanguage == TextLanguage.Regional)
                textView.Typeface = Android.Graphics.Typeface.Create("noto-sans-devanagari", Android.Graphics.TypefaceStyle.Normal);
        }

        /// <summary>
        /// Fills the drawer with the MenuItems rows, their ids being the MenuOptions ids; the rows
        /// marked AddToSubMenu go into the sub-menu opened by the last IsSubMenu row.
        /// </summary>
        public static void SetMenus(Activity activity, NavigationView navigationView)
        {
            List<Menus> lstMenus = new Menus(activity).GetMenus();
            if (lstMenus == null)
                return;

            ISubMenu subMenu = null;
            foreach (Menus objMenu in lstMenus)
            {
                IMenuItem item;
                if (objMenu.IsSubMenu)
                {
                    subMenu = navigationView.Menu.AddSubMenu(objMenu.GroupID, objMenu.MenuID, objMenu.Order, objMenu.MenuTitle);
                    continue;
                }
                if (objMenu.AddToSubMenu && subMenu != null)
                    item = subMenu.Add(objMenu.GroupID, objMenu.MenuID, objMenu.Order, objMenu.MenuTitle);
                else
                    item = navigationView.Menu.Add(objMenu.GroupID, objMenu.MenuID, objMenu.Order, objMenu.MenuTitle);

                var icon = string.IsNullOrEmpty(objMenu.IconName) ? null : typeof(Resource.Drawable).GetField(objMenu.IconName);
                if (icon != null)
                    item.SetIcon((int)icon.GetValue(null));
            }
        }

        /// <summary>
        /// The drawer's actions that no screen handles itself.
        /// </summary>
        public static void NavMenuOption(int MenuID, Activity activity)
        {
            Intent intent;
            if (MenuID >= MenuOptions.GenreMin && MenuID <= MenuOptions.GenreMax)
            {
                intent = new Intent(activity, typeof(AlbumListActivity));
                intent.PutExtra("GenreID", MenuID - MenuOptions.GenreBase);
                activity.StartActivity(intent);
            }
            else if (MenuID >= MenuOptions.MoreAppsMin && MenuID <= MenuOptions.MoreAppsMax)
            {
                DBHelper objDBHelper = new DBHelper(activity);
                int AppID = MenuID - MenuOptions.MoreAppsBase;
                // GetAppLink also marks the app clicked.
                OpenStorePage(activity, objDBHelper.GetAppLink(AppID));
            }
            else
            {
                switch (MenuID)
                {
                    case MenuOptions.FullScreen:
                        FullScreen = true;
                        break;
                    case MenuOptions.CropScreen:
                        FullScreen = false;
                        break;
                    case MenuOptions.Share:
                        intent = new Intent(Intent.ActionSend);
                        intent.SetType("text/plain");
                        intent.PutExtra(Intent.ExtraText, new DBHelper(activity).GetUpdateInfo().AppSharingText);
                        activity.StartActivity(Intent.CreateChooser(intent, "Share via"));
                        break;
                    case MenuOptions.Rate:
                        new General(activity).OpenPlayStore();
                        new DBHelper(activity).setRatingsGiven();
                        break;
                    case MenuOptions.Settings:
                        activity.StartActivity(new Intent(activity, typeof(PreferencesActivity)));
                        break;
                    case MenuOptions.Exit:
                        if (!new AdItem().ShowAd(AdPosition.Closing, AdType.None, activity, true))
                            activity.FinishAffinity();
                        break;
                    case MenuOptions.MoreApps:
                        activity.StartActivity(new Intent(activity, typeof(MoreAppsActivity)));
                        break;
                }
            }
        }

        /// <summary>
        /// Opens a store page of an app, given its store id.
        /// </summary>
        public static void OpenStorePage(Context context, string AppPlayStoreID)
        {
            Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + AppPlayStoreID));
            intent.AddFlags(ActivityFlags.NewTask);
            context.StartActivity(intent);
        }

        /// <summary>
        /// The options menu's actions, matched on the item's title.
        /// </summary>
        public static void MenuOption(string Title, Activity activity)
        {
            switch (Title)
            {
                case "Full Screen Video":
                    FullScreen = true;
                    break;
                case "Over The Screen Video":
                    FullScreen = false;
                    break;
                case "Latest Stories":
                    activity.StartActivity(new Intent(activity, typeof(LatestStoriesActivity)));
                    break;
                case "Recently Added Stories":
                    activity.StartActivity(new Intent(activity, typeof(LatestUpdateActivity)));
                    break;
                case "Playlists":
                    activity.StartActivity(new Intent(activity, typeof(PlayListCollectionActivity)));
                    break;
                case "Settings":
                    activity.StartActivity(new Intent(activity, typeof(PreferencesActivity)));
                    break;
            }
        }

        /// <summary>
        /// Shows the ad of the Intermediate position, when its source says one is due.
        /// </summary>
        public static void ShowIntermediateAd(Activity activity)
        {
            new AdItem().ShowAd(AdPosition.Intermidiate, AdType.None, activity, false);
        }
    }
}
