/*
 * Exercises the navigation drawer, the options menu, the preferences screen and the more-apps
 * list, checking the screens opened, the intents sent and the values stored. Drawer items are
 * reached by item ID through Emulator.Nav, options by title through Emulator.Option. Scalar reads
 * single values back from the database, which shows that a choice was stored and not only applied
 * to StaticProperties. The settings test restarts the app on the same directory to show that the
 * stored values are read at start.
 */
using System.Linq;
using Android.Content;
using Android.Host;
using com.mibevo.skbh;
using com.mibevo.skbh.Classes;
using Xunit;

namespace Tests
{
    /// <summary>The drawer, its actions, the options menu, the settings and the more-apps list.</summary>
    public class MenusTests
    {
        /// <summary>
        /// Returns the first column of the first row as a string, so the query must return at least
        /// one row.
        /// </summary>
        static string Scalar(string sql, params string[] args)
        {
            var c = TestApp.Db.ReadableDatabase.RawQuery(sql, args);
            c.MoveToFirst();
            return c.GetString(0);
        }

        [Fact]
        public void DrawerHoldsTheSeededItemsInOrderThenTheSuggestions()
        {
            TestApp.FirstRun();
            var items = Emulator.Drawer.All.ToList();
            // Seeded items come first in this order; item 0, the twelfth, heads the suggestions
            // that follow.
            Assert.Equal(new[] { 101, 1000, 301, 302, 303, 11, 12, 9997, 9998, 9999, 10000, 0 }, items.Take(12).Select(i => i.ItemId));
            Assert.Equal("App Suggestions", items[11].Title);
            Assert.Equal(11000, items.Last().ItemId);
            // Suggestions use IDs from 11000 up, one per app.
            Assert.True(items.Skip(12).All(i => i.ItemId >= 11000));
            Assert.Equal(Resource.Drawable.books, items[0].Icon);
            // The second item has no icon, so its Icon is 0.
            Assert.Equal(0, items[1].Icon);
        }

        [Fact]
        public void DrawerActionsOpenGenreShareRateSuggestionAndExit()
        {
            TestApp.FirstRun();
            // Sharing text is changed after the first run so that the share intent shows it is
            // read from UpdateInfo.
            TestApp.Db.WritableDatabase.ExecSQL("update UpdateInfo set AppSharingText='Try Funny Videos'");
            Emulator.Nav(101);
            Assert.IsType<AlbumListActivity>(Emulator.Current);
            Assert.Equal(1, Emulator.Current.Intent.GetIntExtra("GenreID", 0));
            Emulator.Back();

            Emulator.Nav(12);
            // Item 12 turns full-screen video off and item 11 turns it back on.
            Assert.False(StaticProperties.FullScreen);
            Emulator.Nav(11);
            Assert.True(StaticProperties.FullScreen);

            Emulator.Nav(9997);
            Assert.Contains(Emulator.Events, e => e.Contains(Intent.ActionSend) && e.Contains("Try Funny Videos"));
            Emulator.Back();
            Emulator.Nav(9998);
            Assert.Contains("external intent: android.intent.action.VIEW market://details?id=com.mibevo.skbh", Emulator.Events);
            // Rating the app records RatingsGiven as 1 besides opening the store.
            Assert.Equal("1", Scalar("select RatingsGiven from UpdateInfo"));
            Emulator.Back();
            // Item 11016 stands for app 16, 11000 plus the AppID, and tapping it marks the app as
            // clicked.
            Emulator.Nav(11016);
            Assert.Contains("external intent: android.intent.action.VIEW market://details?id=com.mibevo.skbp", Emulator.Events);
            Assert.Equal("1", Scalar("select Clicked from Apps where AppID=16"));
            Emulator.Back();

            Emulator.Nav(10000);
            // With no ads served, Exit ends the app at once.
            Assert.True(Emulator.Exited);
        }

        [Fact]
        public void OptionsMenuOpensPlaylistsAndSetsVideoMode()
        {
            TestApp.FirstRun();
            Emulator.Option("Over The Screen Video");
            Assert.False(StaticProperties.FullScreen);
            Emulator.Option("Full Screen Video");
            Assert.True(StaticProperties.FullScreen);

            // Switches to the story app, whose options menu offers playlists and recently added
            // stories.
            TestApp.StoryAppFirstRun();
            Assert.IsType<TextItemListActivity>(Emulator.Current);
            Emulator.Option("Playlists");
            Assert.IsType<PlayListCollectionActivity>(Emulator.Current);
            Emulator.Back();
            Emulator.Option("Recently Added Stories");
            Assert.Contains(Emulator.Events, e => e.StartsWith("activity started: LatestUpdateActivity"));
        }

        [Fact]
        public void ChangedSettingIsStoredInForceAndReadAtStart()
        {
            string dir = TestApp.FirstRun();
            Emulator.Nav(9999);
            Assert.IsType<PreferencesActivity>(Emulator.Current);
            // Each check is stored at once as "1" and applied to StaticProperties.
            Emulator.Check("rdbManual");
            Emulator.Check("chkRoaming");
            Assert.Equal(UpdateDurationType.Manual, StaticProperties.UpdateType);
            Assert.True(StaticProperties.ConnectWhileRoaming);
            Assert.Equal("1", Scalar("select PreferenceValue from Preferences where PreferenceType='ConnectWhileRoaming'"));
            Assert.Equal("1", Scalar("select PreferenceValue from Preferences where PreferenceType='UpdateType'"));

            // The stored preferences are read at start; the video app still lists albums of every mode.
            TestApp.Start(dir);
            Assert.Equal(UpdateDurationType.Manual, StaticProperties.UpdateType);
            Assert.True(StaticProperties.ConnectWhileRoaming);
            // All three albums are listed whatever their mode.
            Assert.Equal(3, ((Android.Widget.ListView)Emulator.Find("lsvAlbums")).ChildCount);

            // And by the story and text apps.
            TestApp.Db.WritableDatabase.ExecSQL("update AppInfo set AppType=5, TextMultipleLanguages=1");
            TestApp.Start(dir);
            Assert.Equal(UpdateDurationType.Manual, StaticProperties.UpdateType);
            Assert.True(StaticProperties.ConnectWhileRoaming);

            // An app with several text languages offers the choice.
            Emulator.StartActivity(new Intent(Emulator.Application, typeof(PreferencesActivity)));
            Emulator.Check("rdbHingli");
            Assert.Equal(TextLanguage.Hingli, AppInfo.TextLanguage);
            // Hingli is stored as "1" and applied to AppInfo.TextLanguage.
            Assert.Equal("1", Scalar("select PreferenceValue from Preferences where PreferenceType='TextLanguage'"));
        }

        [Fact]
        public void MoreAppsListsFeaturedFirstOpensStoreAndDropsRemovedApp()
        {
            TestApp.FirstRun();
            // Type 3 at position 5 makes an app ad that the more-apps list shows at its top.
            TestApp.Db.WritableDatabase.ExecSQL("insert into AdItems(AdID, TypeID, PositionID, AdText, TargetURL, ImageURL, EndDate) values (7, 3, 5, 'Star App', 'com.star.app', '', '1980-01-01')");
            Emulator.Nav(11000);
            Assert.Equal("Star App", ((Android.Widget.TextView)Emulator.Find("txtName", 0)).Text);
            // Row 1's app name is kept so that the removal can be checked after the list is
            // reopened.
            string strRemoved = ((Android.Widget.TextView)Emulator.Find("txtName", 1)).Text;

            // A rebuilt list hands each row its old view; the first row's view reused further down
            // is a plain row again.
            var lsvMoreApps = (Android.Widget.ListView)Emulator.Find("lsvMoreApps");
            Emulator.Do(() => ((Android.Widget.BaseAdapter)lsvMoreApps.Adapter).NotifyDataSetChanged());
            Emulator.Tap("imgvApp", 2);
            // Exactly one store intent shows that the rebind left a single click handler on the
            // app image.
            Assert.Single(Emulator.Events, e => e.StartsWith("external intent: android.intent.action.VIEW market://details?id="));
            Emulator.Back();
            // Row 0's featured view, recycled for position 3, gets its close button back and loses
            // the top-10 label.
            var objRow = ((Android.Widget.BaseAdapter)lsvMoreApps.Adapter).GetView(3, lsvMoreApps.GetChildAt(0), lsvMoreApps);
            Assert.Equal(Android.Views.ViewStates.Visible, objRow.FindViewById(Resource.Id.imgvClose).Visibility);
            Assert.Equal(Android.Views.ViewStates.Gone, objRow.FindViewById(Resource.Id.txtTop10).Visibility);
            Emulator.Tap("imgvClose", 1);
            // Closing a row replaces its name with Removed until the list is built again.
            Assert.Equal("Removed", ((Android.Widget.TextView)Emulator.Find("txtName", 1)).Text);

            Emulator.Back();
            Emulator.Nav(11000);
            Assert.DoesNotContain(strRemoved, Emulator.Screen());
            // The removal is stored as Deleted, so the rebuilt list leaves the app out.
            Assert.Equal("1", Scalar("select Deleted from Apps where AppName=?", strRemoved));
        }

        [Fact]
        public void MoreAppsFeaturesAnAppAdOnlyUntilItsEndDate()
        {
            TestApp.FirstRun();
            TestApp.Db.WritableDatabase.ExecSQL("insert into AdItems(AdID, TypeID, PositionID, AdText, TargetURL, ImageURL, EndDate) values (7, 3, 5, 'Star App', 'com.star.app', '', '2020-01-01')");
            // With its first EndDate the ad is left out of GetMoreApps(0).
            Assert.DoesNotContain(TestApp.Db.GetMoreApps(0), a => a.AppName == "Star App");

            TestApp.Db.WritableDatabase.ExecSQL("update AdItems set EndDate='2999-12-31' where AdID=7");
            // Once EndDate is moved far ahead, the same ad leads the list.
            Assert.Equal("Star App", TestApp.Db.GetMoreApps(0)[0].AppName);
        }
    }
}
