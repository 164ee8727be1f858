/*
 * Drives the story app's album list, player, playlists and text screen through the emulator and
 * checks the results through the media player service and the server's request log. FirstRun
 * switches a fresh install to the story app, seeds album 6 and its stories before the first run,
 * and OpenAlbum opens that album and records how many requests had been made so far. Lookups
 * counts only the requests made after that point, so each test sees just the lookups its own taps
 * caused. Hosts taken down during a test are brought back in Dispose, because the server is shared
 * by every test.
 */
using System;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Host;
using Android.Widget;
using com.mibevo.skbh;
using com.mibevo.skbh.Adapters;
using com.mibevo.skbh.Classes;
using com.mibevo.skbh.Services;
using Xunit;

namespace Tests
{
    /// <summary>The story app's lists with inline playback, network rules, the player and the story text.</summary>
    public class AudioTests : IDisposable
    {
        /// <summary>
        /// Three stories listed newest first, with durations that the list shows as 0:02 and 0:03.
        /// </summary>
        const string Catalogue = "{\"stories\":[{\"id\":3,\"duration\":2},{\"id\":2,\"duration\":3},{\"id\":1,\"duration\":2}]}";

        /// <summary>
        /// row picks one list row; with no row, the single view on the current screen is used.
        /// </summary>
        static string Text(string id, int? row = null) => ((TextView)Emulator.Find(id, row)).Text;
        /// <summary>
        /// The play button's image of a row, as a resource string such as res:Pause_Small.
        /// </summary>
        static string Image(int row) => ((ImageView)Emulator.Find("imgvPlay", row)).Image;
        /// <summary>
        /// Reaches the service through the current list's adapter binder, so a screen with a
        /// songlist must be showing.
        /// </summary>
        static MediaPlayerService Service => ((AudioStoryAdapter)((ListView)Emulator.Find("songlist")).Adapter).binder.GetMediaPlayerService();
        /// <summary>
        /// Server request count taken when the album opened; Lookups skips everything before it.
        /// </summary>
        static int intRequests;
        /// <summary>
        /// Reads the private backing field of the StatusChanged event and counts its subscribers;
        /// with no subscribers the field is null and the call fails.
        /// </summary>
        static int Handlers(MediaPlayerService objService) =>
            ((Delegate)typeof(MediaPlayerService).GetField("StatusChanged", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(objService)).GetInvocationList().Length;
        /// <summary>
        /// Matches ignore case, so getURL requests count too. For example, if 10 requests came
        /// before the album opened and two stories.example lookups follow,
        /// Lookups("stories.example") is 2. "example" matches every host.
        /// </summary>
        static int Lookups(string strHost) => TestApp.Server.RequestUrls.Skip(intRequests).Count(u => u.Contains(strHost + "/RestServiceImpl.svc/get", StringComparison.OrdinalIgnoreCase));

        /// <summary>A new install turned into the story app (PlayerType 0 offline, 1 online) with album 6 of
        /// stories 1-3 (Mode 2) and 4 (Mode 0), through its first run.</summary>
        static void FirstRun(string strPlayerType, string strExtraSql)
        {
            TestApp.UseCatalogue(Catalogue);
            // Starts the app without the first run, so the database can be changed before the
            // first run reads it.
            string strDir = TestApp.Start();
            DBHelper objDB = TestApp.Db;
            objDB.WritableDatabase.ExecSQL("update AppInfo set AppType=5");
            objDB.SetPreference("PlayerType", strPlayerType);
            if (strExtraSql != null)
                objDB.WritableDatabase.ExecSQL(strExtraSql);
            ContentValues objAlbum = new ContentValues();
            objAlbum.Put("AlbumID", 6); objAlbum.Put("GenreID", 1); objAlbum.Put("AlbumName", "Animal Tales"); objAlbum.Put("AlbumNameHindi", "पशु कथाएँ"); objAlbum.Put("Mode", 2); objAlbum.Put("FileName", "");
            Assert.True(objDB.Insert("Album", objAlbum));
            for (int i = 1; i <= 4; i++)
            {
                ContentValues objVals = new ContentValues();
                // Story 4 gets Mode 0, and the lists checked below show only stories 1-3.
                objVals.Put("StoryID", i); objVals.Put("AlbumID", 6); objVals.Put("Mode", i == 4 ? 0 : 2); objVals.Put("ListenCount", 0);
                objVals.Put("StoryName", "Story " + i); objVals.Put("StoryNameHindi", "कहानी " + i);
                objVals.Put("StoryText", "Text " + i); objVals.Put("StoryTextHindi", "पाठ " + i);
                // AddStory needs the application context set on the Story first.
                Assert.True(new Story { StoryContext = Emulator.Application }.AddStory(objVals));
            }
            // The first run continues in the same directory, so it sees the seeded album and
            // stories.
            TestApp.FirstRun(strDir);
        }

        /// <summary>The story app's album 6, opened from the home screen.</summary>
        static void OpenAlbum(string strPlayerType = "1", string strExtraSql = null)
        {
            FirstRun(strPlayerType, strExtraSql);
            Emulator.Tap("txtName_TextAlbumRow", 0);
            // Taken after opening, so requests made while the album loaded are not counted as
            // lookups.
            intRequests = TestApp.Server.RequestUrls.Count;
        }

        public void Dispose()
        {
            // xUnit disposes the test class after each test, so every host is up again for the
            // next test.
            TestApp.Server.SetHostDown("www.audiohost.example", false);
            TestApp.Server.SetHostDown("stories.example", false);
            TestApp.Server.SetHostDown("fallback.example", false);
        }

        [Fact]
        public void StoryAppItemListPlaysThroughTheService()
        {
            // With album 6 the only one, the first run opens its list.
            FirstRun("1", "delete from Album where AlbumID<>6");
            Assert.IsType<TextItemListActivity>(Emulator.Current);
            Emulator.Tap("imgvPlay", 0);
            Assert.Equal("res:Pause_Small", Image(0));
            // Story 3 lasts 2 seconds, and when it ends the next row starts playing without a tap.
            Assert.True(TestApp.Until(() => Image(1) == "res:Pause_Small"));
        }

        [Fact]
        public void ListPlaysPausesSeeksAndMovesOn()
        {
            OpenAlbum();
            Assert.Equal(new[] { "Story 3", "Story 2", "Story 1" }, Enumerable.Range(0, 3).Select(i => Text("txtItemName", i)));
            Emulator.Tap("imgvPlay", 0);
            // The loading dialog was shown and has gone by the time playback starts.
            Assert.Contains("dialog: Loading story.....", Emulator.Events);
            Assert.Null(Emulator.Dialog);
            // 3 is the value the tests expect while playing, and 2 after a pause.
            Assert.Equal(3, Service.MediaPlayerState);
            Assert.Equal("res:Pause_Small", Image(0));
            Assert.True(Emulator.Find("imgvStop", 0).IsShown);
            // The duration label fills in once the story is loaded; Until polls for it.
            Assert.True(TestApp.Until(() => Text("duration", 0) == "0:02"));

            Emulator.Tap("imgvPlay", 0);
            Assert.Equal(2, Service.MediaPlayerState);
            Assert.Equal("res:Play_Small", Image(0));
            // Play on another row while one is paused plays that row's story.
            Emulator.Tap("imgvPlay", 1);
            Assert.Equal(2, Service.StoryID);
            Assert.Null(Emulator.Dialog);
            Assert.True(Emulator.Find("imgvStop", 1).IsShown);
            // The first tap pauses story 2 and the second resumes it, which leaves state 3.
            Emulator.Tap("imgvPlay", 1);
            Emulator.Tap("imgvPlay", 1);
            Assert.Equal(3, Service.MediaPlayerState);
            Assert.True(TestApp.Until(() => Text("duration", 1) == "0:03"));
            Emulator.Seek("seekBar_holder", 1500, 1);
            // The range allows for playback moving on after the seek to 1500.
            Assert.InRange(Service.Position, 1500, 1900);

            // Story 2 ends after 3 seconds and row 2, story 1, takes over while row 1 goes back to
            // the play image.
            Assert.True(TestApp.Until(() => Image(2) == "res:Pause_Small"));
            Assert.Equal("res:Play_Small", Image(1));
            Emulator.Media("previous");
            Assert.Equal("res:Pause_Small", Image(1));
            Emulator.Media("next");
            Assert.Equal("res:Pause_Small", Image(2));
            // A skip past the last story changes nothing.
            Emulator.Media("next");
            Assert.Equal(3, Service.MediaPlayerState);
            // When the last story ends, no row is left showing the pause image.
            Assert.True(TestApp.Until(() => Enumerable.Range(0, 3).All(i => Image(i) == "res:Play_Small")));

            Emulator.Tap("imgvStoryText", 1);
            Assert.IsType<StoryActivity>(Emulator.Current);
        }

        [Fact]
        public void FailedLookupSwitchesToFallbackOnce()
        {
            OpenAlbum();
            TestApp.Server.SetHostDown("stories.example");
            Emulator.Tap("imgvPlay", 0);
            // The primary host fails once and the same play succeeds through exactly one fallback
            // lookup.
            Assert.Equal(1, Lookups("stories.example"));
            Assert.Equal(1, Lookups("fallback.example"));
            Assert.Equal(3, Service.MediaPlayerState);

            TestApp.Server.SetHostDown("fallback.example");
            Emulator.Tap("imgvStop", 0);
            Emulator.Tap("imgvPlay", 1);
            // With both hosts down, the next play goes to the fallback only, so the primary is not
            // retried.
            Assert.Equal(1, Lookups("stories.example"));
            Assert.Equal(2, Lookups("fallback.example"));
            Assert.Contains("toast: There is some problem with communication channel. Please try again.", Emulator.Events);
        }

        [Fact]
        public void ReboundRowsKeepOneHandlerTheDialogAndNoOldHighlight()
        {
            OpenAlbum();
            ListView objList = (ListView)Emulator.Find("songlist");
            AudioStoryAdapter objAdapter = (AudioStoryAdapter)objList.Adapter;
            // Rows are rebound before anything plays; the single lookup below shows the rebind
            // added no second click handler.
            Emulator.Do(objAdapter.NotifyDataSetChanged);
            Emulator.Tap("imgvPlay", 0);
            Assert.Equal(1, Lookups("stories.example"));
            Assert.Equal("res:Pause_Small", Image(0));

            // The playing row handed to another story shows that story as not playing.
            Android.Views.View objRow = null;
            // Row 0's view is passed back as the recycled view for position 1, the way the list
            // reuses rows.
            Emulator.Do(() => objRow = objAdapter.GetView(1, objList.GetChildAt(0), objList));
            Assert.Equal("res:Play_Small", ((ImageView)objRow.FindViewById(Resource.Id.imgvPlay)).Image);
            // The recycled row takes the plain background rather than the one from the row that
            // was playing.
            Assert.Equal(Android.Graphics.Color.ParseColor("#fff3e5"), objRow.Background);

            // Rows bound while a lookup is pending: the loading dialog still goes once the story plays.
            Emulator.Do(() => { Emulator.Find("imgvPlay", 1).PerformClick(); objAdapter.NotifyDataSetChanged(); });
            Assert.Equal(3, Service.MediaPlayerState);
            Assert.Null(Emulator.Dialog);
        }

        [Fact]
        public void CancelledLookupPlaysNothing()
        {
            OpenAlbum();
            // The dialog is cancelled in the same UI turn as the click, before the lookup answers.
            Emulator.Do(() => { Emulator.Find("imgvPlay", 0).PerformClick(); Emulator.Dialog.Cancel(); });
            Assert.Equal(0, Lookups("fallback.example"));
            Assert.Null(Emulator.Dialog);
            Assert.NotEqual(3, Service.MediaPlayerState);
        }

        [Fact]
        public void NetworkRulesOnListAndPlayer()
        {
            // Mobile data is turned off in the preferences before the network is set to roaming.
            OpenAlbum("1", "update Preferences set PreferenceValue='0' where PreferenceType='ConnectWithMobileData'");
            Emulator.SetNetwork("roaming");
            Emulator.Tap("imgvPlay", 0);
            Assert.StartsWith("Roaming", Emulator.Dialog.ToString());
            Emulator.DialogButton("Ok");
            Emulator.Item("songlist", 0);
            Assert.IsType<PlayerActivity>(Emulator.Current);
            // The player screen gives its own roaming notice after the list's dialog.
            Assert.Contains("while roaming", Emulator.Dialog.ToString());
            Emulator.DialogButton("Ok");
            Emulator.Back();

            // Roaming allowed in the settings, mobile data still off.
            Emulator.Option("Settings");
            Emulator.Check("chkRoaming");
            Emulator.Back();
            Emulator.SetNetwork("mobile");
            Emulator.Tap("imgvPlay", 0);
            // With roaming allowed but mobile data still off, a mobile network brings the Data
            // Network dialog.
            Assert.StartsWith("Data Network", Emulator.Dialog.ToString());
            Emulator.DialogButton("Ok");
            Emulator.Item("songlist", 0);
            Assert.StartsWith("Data Network", Emulator.Dialog.ToString());
            // "example" matches every host, so neither dialog let a lookup through.
            Assert.Equal(0, Lookups("example"));
        }

        [Fact]
        public void PlayerStepsThroughTheListAndReturns()
        {
            OpenAlbum();
            Emulator.Item("songlist", 0);
            Assert.IsType<PlayerActivity>(Emulator.Current);
            Assert.Equal("Story 3", Text("textDetail"));
            Assert.Equal("Animal Tales", Text("categoryDetail"));
            // Opening the player starts playback at once, so the toggle is checked.
            Assert.True(((ToggleButton)Emulator.Find("btnImgPlay")).Checked);
            Assert.False(Emulator.Find("btnImgPrev").Enabled);
            Emulator.Tap("btnImgNext");
            Emulator.Tap("btnImgNext");
            Assert.Equal("Story 1", Text("textDetail"));
            Assert.False(Emulator.Find("btnImgNext").Enabled);
            // The player looks up story 1's URL by its ID.
            Assert.Contains("/restserviceimpl.svc/getURL/1", TestApp.Server.Requests);

            // A skip past the last story changes nothing: the story plays on and pauses.
            Emulator.Media("next");
            Assert.Equal("Story 1", Text("textDetail"));
            Emulator.Tap("btnImgPlay");
            Assert.False(((ToggleButton)Emulator.Find("btnImgPlay")).Checked);
            Emulator.Media("previous");
            Assert.Equal("Story 2", Text("textDetail"));
            Assert.True(Emulator.Find("btnImgNext").Enabled);
            Emulator.Back();
            Assert.IsType<StoryListActivity>(Emulator.Current);
            // Back returns to the story list with its three rows still in place.
            Assert.Equal(3, ((ListView)Emulator.Find("songlist")).ChildCount);
        }

        [Fact]
        public void PlayerFailuresAreToldAndLeaveTheScreen()
        {
            OpenAlbum();
            TestApp.Server.SetHostDown("www.audiohost.example");
            Emulator.Item("songlist", 0);
            // The failed lookup leaves no loading dialog open and the toast is the last event.
            Assert.Null(Emulator.Dialog);
            Assert.Equal("toast: There is some problem with communication channel. Please try again.", Emulator.Events.Last());
            Emulator.Back();

            // A position past the list's end.
            Emulator.StartActivity(new Intent(Emulator.Application, typeof(PlayerActivity)).PutExtra("IDs", new[] { 3 }).PutExtra("Position", 1));
            Assert.Contains("toast: An error occurred. Please try again.", Emulator.Events);
            Assert.IsType<StoryListActivity>(Emulator.Current);
        }

        [Fact]
        public void ClosedScreensTakeTheirHandlersOffTheService()
        {
            OpenAlbum();
            TestApp.Db.WritableDatabase.ExecSQL("insert into PlayList(PlayListID, PlayListName) values (101, 'Tales')");
            // Puts story 3 in playlist 101 so that the playlist screen has a row to play.
            TestApp.Db.AddPlayListItem(3, 101);
            Emulator.Option("Latest Stories");
            MediaPlayerService objService = Service;
            // Baseline handler count with Latest Stories showing; each screen opened and left
            // afterwards must bring it back.
            int intHandlers = Handlers(objService);
            Emulator.Option("Recently Added Stories");
            Emulator.Back();
            Assert.Equal(intHandlers, Handlers(objService));

            Emulator.Option("Playlists");
            Emulator.Item("lsvPlaylistCollection", 0);
            Emulator.Tap("pliPlay", 0);
            Assert.IsType<PlayerActivity>(Emulator.Current);
            Emulator.Back();
            Assert.Equal(intHandlers, Handlers(objService));
        }

        [Fact]
        public void StoryTextInTextLanguageCountsAListen()
        {
            // PlayerType 0 with TextLanguage 0 hides the play buttons and shows the Hindi fields.
            OpenAlbum("0", "update AppInfo set TextLanguage=0");
            Assert.False(Emulator.Find("imgvPlay", 0).IsShown);
            Emulator.Tap("txtItemName", 2);
            Assert.IsType<StoryActivity>(Emulator.Current);
            Assert.Equal(new[] { "कहानी 2", "पशु कथाएँ", "पाठ 2" }, new[] { Text("txtStoryTitle"), Text("txtStoryAlbum"), Text("txtStoryText") });
            Android.Database.ICursor objCursor = TestApp.Db.ReadableDatabase.RawQuery("select ListenCount from Story where StoryID=2", null);
            Assert.True(objCursor.MoveToFirst());
            // Opening the text screen raises the story's ListenCount from 0 to 1.
            Assert.Equal(1, objCursor.GetInt(0));
        }

        [Fact]
        public void LatestStoriesListsNewestAndTextStopsPlayback()
        {
            OpenAlbum();
            Emulator.Option("Latest Stories");
            Assert.IsType<LatestStoriesActivity>(Emulator.Current);
            Assert.Equal(new[] { "Story 3", "Story 2", "Story 1" }, Enumerable.Range(0, 3).Select(i => Text("txtItemName", i)));
            Emulator.Tap("imgvPlay", 0);
            MediaPlayerService objService = Service;
            Emulator.Tap("imgvStoryText", 0);
            Assert.IsType<StoryActivity>(Emulator.Current);
            // The player is taken out of the playing state, 3, before the text screen opens.
            Assert.Equal(1, objService.MediaPlayerState);
        }
    }
}
