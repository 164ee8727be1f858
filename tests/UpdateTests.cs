/*
 * Checks how content from the update service is stored. TestApp.UseCatalogue sets what the test
 * server returns, and FirstRun or Start then runs the update. The tests read the results off the
 * screen, the database and the server's request log. Counting requests before a restart shows
 * whether the start-up check contacted the server at all.
 */
using System;
using System.Linq;
using Android.Host;
using com.mibevo.skbh.Classes;
using Xunit;

namespace Tests
{
    /// <summary>Content updates from the update service, at first run and at the weekly start-up check.</summary>
    public class UpdateTests
    {
        /// <summary>
        /// One response covering every section: a new genre, album and video, a more-apps entry, an
        /// ad, app IDs to mark deleted, and deletions of items 150 and 151 and album 3.
        /// </summary>
        const string Catalogue = "{\"settings\":{\"deletedApps\":[4,5]},\"genres\":[{\"id\":2,\"name\":\"Stories\",\"mode\":3}]," +
            "\"albums\":[{\"id\":4,\"genreId\":1,\"name\":\"Funny Birds\",\"searchTag\":\"Funny Birds\",\"mode\":3}]," +
            "\"videos\":[{\"id\":224,\"albumId\":4,\"title\":\"Parrot Sings Along\",\"videoId\":\"pRrT1bIrdS0\"}]," +
            "\"moreApps\":[{\"id\":9,\"name\":\"Kids Rhymes\",\"playStoreId\":\"com.kids.rhymes\"}]," +
            "\"ads\":[{\"id\":1,\"position\":3,\"imageUrl\":\"http://www.stories.example/images/ads/ad1.png\"}]," +
            "\"deletions\":[{\"kind\":\"item\",\"id\":150,\"date\":\"2024-05-01\"},{\"kind\":\"item\",\"id\":151,\"date\":\"2024-05-02\"},{\"kind\":\"album\",\"id\":3,\"date\":\"2024-05-01\"}]}";

        /// <summary>
        /// Returns the first column of the query's first row; it is used with count(*) queries,
        /// which always return one row.
        /// </summary>
        static int Scalar(string strSql)
        {
            var objCursor = TestApp.Db.ReadableDatabase.RawQuery(strSql, null);
            objCursor.MoveToFirst();
            return objCursor.GetInt(0);
        }

        [Fact]
        public void FirstRunStoresNewContentAndDropsDeletedContent()
        {
            TestApp.UseCatalogue(Catalogue);
            string strDir = TestApp.FirstRun();
            // 81 rows: the 82 seeded items, plus video 224, minus deleted items 150 and 151.
            Emulator.Nav(MenuOptions.AllItems);
            string strScreen = Emulator.Screen();
            Assert.Contains("lsvItem (81 rows)", strScreen);
            Assert.Contains("Parrot Sings Along", strScreen);
            Assert.DoesNotContain("Funny Watermelon Baby", strScreen);
            Assert.Equal(1, Scalar("select count(*) from Genre where GenreID=2"));
            Assert.Equal(1, Scalar("select count(*) from Apps where AppID=9"));
            Assert.Equal(2, Scalar("select count(*) from Apps where HardDeleted=1 and AppID in (4, 5)"));
            Assert.Equal(1, Scalar("select count(*) from AdItems where AdID=1"));
            // The update info keeps the highest IDs received, (224, 4, 2, 9), and today's date as
            // the last update.
            UpdateInfo objInfo = TestApp.Db.GetUpdateInfo();
            Assert.Equal((224, 4, 2, 9), (objInfo.LastItemID, objInfo.LastAlbumID, objInfo.LastGenreID, objInfo.LastAppID));
            Assert.Equal(DateTime.Today.ToShortDateString(), objInfo.LastUpdateDate);
            // The next start (checked this week) shows the new album, not the deleted one, and asks nothing.
            int intRequests = TestApp.Server.Requests.Count;
            // Restarting the same day finds this week's check already done, so no request is made,
            // and the screen shows Funny Birds and no longer Funny Animals.
            TestApp.Start(strDir);
            Assert.Contains("Funny Birds", Emulator.Screen());
            Assert.DoesNotContain("Funny Animals", Emulator.Screen());
            Assert.Equal(intRequests, TestApp.Server.Requests.Count);
        }

        [Fact]
        public void WeekOldCheckAsksOnlyForWhatIsNewer()
        {
            TestApp.UseCatalogue(Catalogue);
            string strDir = TestApp.FirstRun();
            // Backdating the last update by seven days makes the next start check again.
            TestApp.Db.WritableDatabase.ExecSQL("update UpdateInfo set LastUpdateDate=?", new Java.Lang.Object[] { DateTime.Today.AddDays(-7).ToShortDateString() });
            int intRequests = TestApp.Server.Requests.Count;
            TestApp.Start(strDir);
            // Only the part of each request after .svc/ is compared, in order; GetAppMoreApps
            // carries 9, the last app ID stored.
            Assert.Equal(new[] { "GetAppUpdates/7", "GetAppMoreApps/7/9", "GetAdItems/7/99" },
                TestApp.Server.Requests.Skip(intRequests).Select(r => r.Substring(r.IndexOf(".svc/") + 5)));
            Assert.Equal(DateTime.Today.ToShortDateString(), TestApp.Db.GetUpdateInfo().LastUpdateDate);
        }

        [Fact]
        public void StoryAppStoresNewStories()
        {
            TestApp.UseCatalogue("{}");
            string strDir = TestApp.FirstRun();
            // AppType 5 and a null last update date make the next start fetch stories.
            TestApp.Db.WritableDatabase.ExecSQL("update AppInfo set AppType=5");
            TestApp.Db.WritableDatabase.ExecSQL("update UpdateInfo set LastUpdateDate=null");
            TestApp.UseCatalogue("{\"stories\":[{\"id\":229,\"albumId\":1,\"name\":\"The Moon and the Kite\",\"duration\":3,\"mode\":2}," +
                "{\"id\":230,\"albumId\":1,\"name\":\"The Sleepy Elephant\",\"duration\":4,\"mode\":0}]}");
            TestApp.Start(strDir);
            // Durations of 3 and 4 are stored as '0:03' and '0:04'.
            Assert.Equal(2, Scalar("select count(*) from Story where StoryID in (229, 230) and FileDuration in ('0:03', '0:04')"));
            UpdateInfo objInfo = TestApp.Db.GetUpdateInfo();
            // LastItemID moves to the newest story, 230, and PrevItemID holds 223.
            Assert.Equal((230, 223), (objInfo.LastItemID, objInfo.PrevItemID));
        }
    }
}
