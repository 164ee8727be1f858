/*
 * Drives the emulated story app through its playlist screens and checks both what the screen shows
 * and what the database holds afterwards. Each test starts from a new install through
 * OpenPlaylists. It builds playlists with Create, which taps through the add/modify screen and
 * returns to the collection. It then works the rows by tapping controls by id and row index. The
 * asserted IDs 101 and 102 come from creating two playlists, in order, on a fresh database, so the
 * Create calls come first and in the order shown.
 */
using System.Linq;
using Android.Host;
using Android.Widget;
using com.mibevo.skbh;
using com.mibevo.skbh.Classes;
using Xunit;

namespace Tests
{
    /// <summary>Playlists, their create/rename screen and their entries.</summary>
    public class PlaylistTests
    {
        /// <summary>
        /// Reads the text of the view with this id in the given list row; the cast throws if that
        /// view is not a TextView.
        /// </summary>
        static string Text(string id, int row) => ((TextView)Emulator.Find(id, row)).Text;

        /// <summary>New install of the story app, then the Playlists item of its list's options menu.</summary>
        static void OpenPlaylists()
        {
            TestApp.StoryAppFirstRun();
            Emulator.Option("Playlists");
        }

        /// <summary>
        /// Adds one playlist through the add/modify screen: open it, type the name, save, then
        /// cancel so the test is back on the collection for the next call.
        /// </summary>
        static void Create(string strName)
        {
            Emulator.Tap("btnAddModifyPlayList");
            Emulator.Type("txvPlayList", strName);
            Emulator.Tap("btnSave");
            Emulator.Tap("btnCancelPlayListEdit");
        }

        [Fact]
        public void CreateRenameBlankAndCancel()
        {
            OpenPlaylists();
            Create("Songs");
            Create("Tales");
            // On a fresh install the first two playlists get IDs 101 and 102, in creation order.
            Assert.Equal(new[] { 101, 102 }, TestApp.Db.GetPlayLists().Select(p => p.PlayListID));

            Emulator.Tap("btnAddModifyPlayList");
            // A name of only spaces is rejected with a toast; cancel then leaves the list at two
            // rows, with the edit screen gone from the stack.
            Emulator.Type("txvPlayList", "   ");
            Emulator.Tap("btnSave");
            Assert.Equal("toast: Playlist name can not be a blank.", Emulator.Events.Last());
            Emulator.Tap("btnCancelPlayListEdit");
            Assert.Equal(2, ((ListView)Emulator.Find("lsvPlaylistCollection")).ChildCount);
            Assert.DoesNotContain(Emulator.Stack, a => a is PlayListAddModify);

            // Row 0's edit icon opens the edit screen prefilled with that playlist's name, and
            // saving renames it in place without changing the list order.
            Emulator.Tap("plRow_imgvEdit", 0);
            Assert.Equal("Songs", ((TextView)Emulator.Find("txvPlayList")).Text);
            Emulator.Type("txvPlayList", "Old Songs");
            Emulator.Tap("btnSave");
            Assert.Equal(new[] { "Old Songs", "Tales" }, TestApp.Db.GetPlayLists().Select(p => p.PlayListName));
        }

        [Fact]
        public void EntriesListedLinkedAndDeletedWithTheirPlaylist()
        {
            OpenPlaylists();
            Create("Songs");
            Create("Tales");
            // The PlayList object is bound directly to playlist 101 (Songs) so entries can be
            // added without the UI; each Story row is inserted first, in album 2, so every entry
            // refers to an existing story.
            var objPlayList = new PlayList { PlayListID = 101, PlayListItemContext = Emulator.Application };
            foreach (int intStoryID in new[] { 5, 6, 7 })
            {
                TestApp.Db.WritableDatabase.ExecSQL("insert into Story(StoryID, AlbumID, StoryName) values (?, 2, ?)", new Java.Lang.Object[] { intStoryID, "Story " + intStoryID });
                objPlayList.AddItem(intStoryID);
            }

            Emulator.Item("lsvPlaylistCollection", 0);
            Assert.IsType<PlayListListActivity>(Emulator.Current);
            // Row 1 is story 6 because entries are listed in the order added (5, 6, 7), and album
            // 2 shows as Pets.
            Assert.Equal("Story 6", Text("pliName", 1));
            Assert.Equal("Album: Pets", Text("pliAlbum", 1));

            Emulator.Tap("pliText", 1);
            Assert.Contains("activity started: StoryActivity {StoryID=6}", Emulator.Events);
            Emulator.Back();
            Emulator.Tap("pliAlbum", 1);
            Assert.Contains("activity started: StoryListActivity {AlbumID=2}", Emulator.Events);
            Emulator.Back();
            // Play passes the tapped story, its position 1 and all of the playlist's story IDs, in
            // order, to the player.
            Emulator.Tap("pliPlay", 1);
            Assert.Contains("activity started: PlayerActivity {StoryID=6, Position=1, IDs=[5,6,7]}", Emulator.Events);
            Assert.Equal("Story 6", ((TextView)Emulator.Find("textDetail")).Text);
            Emulator.Back();
            // Deleting row 0 twice removes story 5, then story 6, which has moved up to row 0,
            // leaving only 7 in the database and one row on screen.
            Emulator.Tap("pliDelete", 0);
            Assert.Equal("toast: Story 5 deleted.", Emulator.Events.Last());
            Emulator.Tap("pliDelete", 0);
            Assert.Equal(new[] { 7 }, TestApp.Db.GetPlayListItems(101).Select(i => i.StoryID));
            Assert.Equal("Story 7", Text("pliName", 0));
            Assert.Equal(1, ((ListView)Emulator.Find("lsvPlayList")).ChildCount);

            Emulator.Back();
            // Deleting both playlists from the collection also removes playlist 101's entries.
            Emulator.Tap("plRow_imgvDelete", 0);
            Emulator.Tap("plRow_imgvDelete", 0);
            Assert.Empty(TestApp.Db.GetPlayLists());
            Assert.Empty(TestApp.Db.GetPlayListItems(101));
            Assert.Equal(0, ((ListView)Emulator.Find("lsvPlaylistCollection")).ChildCount);
        }
    }
}
