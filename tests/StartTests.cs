/*
 * Checks app start-up on the emulator: seeding of the database on a new install, the first-run
 * country screen, and which list screen opens on first and later starts. TestApp.Start and
 * TestApp.FirstRun return the data directory. Passing that directory back into Start or FirstRun
 * starts again on the same data, which is how the tests reach a second start or change the
 * database before first run.
 */
using System;
using System.Linq;
using Android.Host;
using com.mibevo.skbh;
using com.mibevo.skbh.Classes;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        /// <summary>
        /// Counts OnCreate calls across all instances in a static field, so the count must be reset
        /// before the helpers under test are made.
        /// </summary>
        class CountingHelper : DBHelper
        {
            public static int Creates;
            public CountingHelper() : base(Emulator.Application) { }
            public override void OnCreate(Android.Database.Sqlite.SQLiteDatabase db)
            {
                Creates++;
                base.OnCreate(db);
            }
        }

        [Fact]
        public void NewInstallIsSeededOnce()
        {
            TestApp.Start();
            // Reset after Start, so only calls made by the helpers below are counted.
            CountingHelper.Creates = 0;

            var helper = new CountingHelper();
            // A new install holds 82 video items and 3 albums in genre 1; opening another helper
            // afterwards must not run OnCreate again, because the database already exists.
            Assert.Equal(82, helper.GetYoutubeItems(0, ItemListType.All, ListSorting.None, "").Count);
            StaticProperties.Mode = AppMode.None;
            Assert.Equal(3, new Genre(1, Emulator.Application).AlbumList().Count);
            _ = new CountingHelper().ReadableDatabase;
            Assert.Equal(0, CountingHelper.Creates);
        }

        [Fact]
        public void AlbumListKeepsTheRequestedSortOrder()
        {
            TestApp.Start();
            StaticProperties.Mode = AppMode.None;
            var objGenre = new Genre(1, Emulator.Application);
            // Genre 1's albums come back as 3, 2, 1 by item order descending and as 2, 1, 3 by
            // title descending, so the sort argument is applied rather than a fixed order.
            Assert.Equal(new[] { 3, 2, 1 }, objGenre.AlbumList((short)1, ListSorting.ItemOrderIDDesc).Select(a => a.AlbumID));
            Assert.Equal(new[] { 2, 1, 3 }, objGenre.AlbumList(1, ListSorting.TitleDesc).Select(a => a.AlbumID));
        }

        [Fact]
        public void FirstRunStoresTheCountryAndOpensAllVideos()
        {
            TestApp.Start();
            Assert.IsType<UserDataActivity>(Emulator.Current);
            // Choosing India stores country ID 99 and leaves for the all-videos list, flagged as
            // the first screen and showing all 82 items.
            Emulator.Check("rdbIndia");
            Emulator.Tap("btnfinish");

            Assert.Equal(99, TestApp.Db.GetCountryID());
            var list = Assert.IsType<VideoItemListActivity>(Emulator.Current);
            Assert.Equal((int)ItemListType.All, list.Intent.Extras.GetInt("ItemListType"));
            Assert.True(list.Intent.Extras.GetBoolean("FirstScreen"));
            Assert.Equal("Funny Videos", list.Title);
            Assert.Equal(82, ((Android.Widget.ListView)Emulator.Find("lsvItem")).ChildCount);
        }

        [Fact]
        public void FirstRunWithNothingPickedStays()
        {
            TestApp.Start();
            // Finishing with no country picked shows an Invalid Country dialog, stays on the
            // screen and stores nothing (0); after Ok, picking row 2 stores ID 2.
            Emulator.Tap("btnfinish");
            Assert.StartsWith("Invalid Country", Emulator.Dialog.ToString());
            Assert.IsType<UserDataActivity>(Emulator.Current);
            Assert.Equal(0, TestApp.Db.GetCountryID());

            Emulator.DialogButton("Ok");
            Emulator.Select("lsvCountries", 2);
            Emulator.Tap("btnfinish");
            Assert.Equal(2, TestApp.Db.GetCountryID());
        }

        [Fact]
        public void FirstRunOfAnAppWithoutItemListOpensTheAlbums()
        {
            string dataDir = TestApp.Start();
            // AppType 2 with a single album left makes first run open the album list instead of an
            // item list.
            TestApp.Db.WritableDatabase.ExecSQL("update AppInfo set AppType=2");
            TestApp.Db.WritableDatabase.ExecSQL("delete from Album where AlbumID<>2");
            TestApp.FirstRun(dataDir);
            Assert.IsType<AlbumListActivity>(Emulator.Current);
        }

        [Fact]
        public void SecondStartShowsTheAlbumsAndATapOpensOne()
        {
            var dataDir = TestApp.FirstRun();
            TestApp.Start(dataDir);

            Assert.IsType<AlbumListActivity>(Emulator.Current);
            var rows = Emulator.Screen();
            Assert.Contains("lsvAlbums (3 rows)", rows);
            string strAlbum = ((Android.Widget.TextView)Emulator.Find("txtName", 1)).Text;
            // Rebinding the album rows before the tap checks that a rebuilt row opens its own
            // album, with only one list activity on the stack.
            Emulator.Do(() => ((Android.Widget.BaseAdapter)((Android.Widget.ListView)Emulator.Find("lsvAlbums")).Adapter).NotifyDataSetChanged());
            Emulator.Tap("txtName", 1);
            var list = Assert.IsType<VideoItemListActivity>(Emulator.Current);
            Assert.Single(Emulator.Stack.OfType<VideoItemListActivity>());
            // The opened list gets the tapped album's ID and title and shows between 1 and 81 of
            // the 82 items, so it is filtered by album.
            Assert.Equal(new Genre(1, Emulator.Application).AlbumList()[1].AlbumID, list.Intent.Extras.GetInt("AlbumID"));
            Assert.Equal(strAlbum, list.Title);
            Assert.InRange(((Android.Widget.ListView)Emulator.Find("lsvItem")).ChildCount, 1, 81);
        }
    }
}
