/*
 * Drives the video app's item list on the emulator and checks the external intents it sends, the
 * rows it shows and their order. Row reads the adapter's bound item and Text reads the shown view,
 * so a test can compare what is bound with what is displayed. Each test starts from
 * TestApp.FirstRun with the video list showing.
 */
using System;
using System.Linq;
using System.Json;
using Android.Host;
using Android.Widget;
using com.mibevo.skbh;
using com.mibevo.skbh.Adapters;
using com.mibevo.skbh.Classes;
using Xunit;

namespace Tests
{
    /// <summary>The video app's list screen: the list, playing, the channel, the featured ad, sorting, the latest videos.</summary>
    public class VideoTests
    {
        static ListView List => (ListView)Emulator.Find("lsvItem");
        /// <summary>
        /// Casts the list's adapter to VideoItemAdapter, so it only works while that adapter is
        /// set.
        /// </summary>
        static AppYoutubeItem Row(int row) => ((VideoItemAdapter)List.Adapter)[row];
        static string Text(string id, int row) => ((TextView)Emulator.Find(id, row)).Text;

        [Fact]
        public void TapPlaysVideoAndRecordsView()
        {
            TestApp.FirstRun();
            // The title and video ID are read before the tap; the tap sends an external intent
            // with that video ID, and Recent then holds just this video.
            string strTitle = Text("txtTitle", 3), strVideoID = Row(3).VideoID;
            Emulator.Tap("txtTitle", 3);
            Assert.Contains(Emulator.Events, e => e.StartsWith("external intent") && e.Contains("video_id=" + strVideoID));
            Emulator.Back();
            Assert.IsType<VideoItemListActivity>(Emulator.Current);
            Emulator.Nav(MenuOptions.Recent);
            Assert.Equal(1, List.ChildCount);
            Assert.Equal(strTitle, Text("txtTitle", 0));
        }

        [Fact]
        public void ChannelTapOpensChannelPage()
        {
            TestApp.FirstRun();
            // A channel tap sends an external intent for the channel page URL built from the row's
            // ChannelID.
            string strChannelID = Row(0).ChannelID;
            Emulator.Tap("txtChannel", 0);
            Assert.Contains(Emulator.Events, e => e.StartsWith("external intent") && e.Contains("https://www.youtube.com/channel/" + strChannelID));
        }

        /// <summary>A rebuilt list hands each row its old view: a tap acts once, and a subtitle shows.</summary>
        [Fact]
        public void RebuiltRowsActOnceATapAndShowTheirSubtitle()
        {
            TestApp.FirstRun();
            // The subtitle is set on the bound item and the list is rebuilt, so row 1 reuses its
            // old view and must now show the subtitle.
            Row(1).SubTitle = "Best of the week";
            Emulator.Do(() => ((BaseAdapter)List.Adapter).NotifyDataSetChanged());
            Assert.True(Emulator.Find("txtSubTitle", 1).IsShown);
            // Each view is tapped once; together with three taps on the second adapter's views,
            // six external intents in total show that no tap fired twice.
            foreach (string strID in new[] { "txtTitle", "imgvThumb", "txtChannel" })
            {
                Emulator.Tap(strID, 1);
                Emulator.Back();
            }

            var lstItems = new[] { Row(0), Row(1) };
            // Swapping in VideoItemListAdapter, whose rows use different view ids, and rebuilding
            // again checks that its rows also act once per tap.
            Emulator.Do(() => List.Adapter = new VideoItemListAdapter(Emulator.Current, lstItems, "", true));
            Emulator.Do(() => ((BaseAdapter)List.Adapter).NotifyDataSetChanged());
            foreach (string strID in new[] { "txtName", "imgvImage", "txtChannelID" })
            {
                Emulator.Tap(strID, 1);
                Emulator.Back();
            }
            Assert.Equal(6, Emulator.Events.Count(e => e.StartsWith("external intent")));
        }

        [Fact]
        public void FeaturedVideoAdComesFirst()
        {
            TestApp.FirstRun();
            // A type 4 ad is added as a featured row at the top, giving 83 rows.
            TestApp.Db.UpdateAdItems(JsonValue.Parse("{\"GetAdItemsResult\":[{\"AdID\":\"7\",\"AdText\":\"Our new video\",\"AlternateDisplay\":\"0\",\"EndDate\":\"1980-01-01\",\"IFrameText\":\"\",\"ImageURL\":\"\",\"ImageURLLarge\":\"\",\"PositionID\":\"5\",\"TargetURL\":\"Gy7Fv3Ad001\",\"TypeID\":\"4\"}]}"));
            Emulator.Nav(MenuOptions.AllItems);
            Assert.Equal(83, List.ChildCount);
            Assert.Equal("Our new video", Text("txtTitle", 0));
            Assert.True(Emulator.Find("txtNewOrFeatured", 0).IsShown);
            // The ad's target is the video its row plays; the row has no channel to open.
            Emulator.Tap("txtTitle", 0);
            Assert.Contains(Emulator.Events, e => e.StartsWith("external intent") && e.Contains("video_id=Gy7Fv3Ad001"));
            Emulator.Back();
            // Tapping the channel of the ad row leaves the list in place.
            Emulator.Tap("txtChannel", 0);
            Assert.IsType<VideoItemListActivity>(Emulator.Current);
        }

        [Fact]
        public void TitleDescendingSortLeavesLatestVideosNewestFirst()
        {
            TestApp.FirstRun();
            // The static album sort is set before opening All Items, which then lists all 82
            // titles in descending ordinal order.
            StaticProperties.AlbumSortType = ListSorting.TitleDesc;
            Emulator.Nav(MenuOptions.AllItems);
            var lstTitles = Enumerable.Range(0, List.ChildCount).Select(i => Text("txtTitle", i)).ToList();
            Assert.Equal(82, lstTitles.Count);
            Assert.Equal(lstTitles.OrderByDescending(t => t, StringComparer.Ordinal), lstTitles);
            // Latest ignores that sort and lists the newest 20 item IDs, 223 down to 204.
            Emulator.Nav(MenuOptions.Latest);
            Assert.Equal(Enumerable.Range(204, 20).Reverse(), Enumerable.Range(0, List.ChildCount).Select(i => Row(i).ItemID));
        }
    }
}
