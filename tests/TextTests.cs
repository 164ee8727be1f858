/*
 * Exercises the text and story variants of the app. Each test rewrites a new install's AppInfo,
 * adds two albums and their items, then runs FirstRun and reads titles and row texts off the
 * screen. Install returns the data directory, so a test can change the database further before
 * FirstRun picks it up. TextLanguage 0 shows the Hindi names and 1 the English ones, and AppType 1
 * makes stories the content. The asserted titles and row orders follow from these two settings.
 */
using System.Linq;
using Android.Content;
using Android.Host;
using Android.Webkit;
using Android.Widget;
using com.mibevo.skbh;
using com.mibevo.skbh.Classes;
using Xunit;

namespace Tests
{
    /// <summary>The text apps: item lists, album texts, the reader and the viewed lists.</summary>
    public class TextTests
    {
        /// <summary>
        /// Reads the text of one view per row of a list, row 0 first, up to the list's child count;
        /// the defaults read the item list's names.
        /// </summary>
        static string[] Rows(string list = "lsvItem", string text = "txtName") =>
            Enumerable.Range(0, ((ListView)Emulator.Find(list)).ChildCount).Select(i => ((TextView)Emulator.Find(text, i)).Text).ToArray();
        static string[] Albums => Rows("lsvAlbums", "txtName_TextAlbumRow");
        /// <summary>
        /// The HTML content the reader's web view was loaded with.
        /// </summary>
        static string Data => ((WebView)Emulator.Find("wbvText")).Data;

        /// <summary>
        /// Builds ContentValues from alternating name/value arguments: int values are stored as
        /// ints and any other value must be a string, so an odd argument count runs past the array
        /// and throws.
        /// </summary>
        static ContentValues Row(params object[] Pairs)
        {
            ContentValues cv = new ContentValues();
            for (int i = 0; i < Pairs.Length; i += 2)
            {
                if (Pairs[i + 1] is int n) cv.Put((string)Pairs[i], n);
                else cv.Put((string)Pairs[i], (string)Pairs[i + 1]);
            }
            return cv;
        }

        /// <summary>A new install turned into a text app: album 11 with two items, album 12 with a text file.</summary>
        static string Install(int AppType, int TextLanguage)
        {
            string dir = TestApp.Start();
            DBHelper db = TestApp.Db;
            // An update with a null where clause and null arguments rewrites every AppInfo row.
            db.Update("AppInfo", Row("AppType", AppType, "TextLanguage", TextLanguage), null, null);
            db.Insert("Album", Row("AlbumID", 11, "GenreID", 1, "AlbumName", "Poems", "AlbumNameHindi", "कविताएँ", "Mode", 2, "FileName", ""));
            // Album 12 has a file name and album 11 has none, which decides whether tapping the
            // album opens its text or its item list.
            db.Insert("Album", Row("AlbumID", 12, "GenreID", 1, "AlbumName", "About the Poet", "AlbumNameHindi", "कवि परिचय", "Mode", 2, "FileName", "sample_text.htm"));
            TextItem objItem = new TextItem { ItemContext = Emulator.Application };
            // Item 1 reads its text from a file, while item 2 has only a description.
            Assert.True(objItem.AddItem(Row("ItemID", 1, "AlbumID", 11, "ItemName", "First Poem", "ItemNameHindi", "पहली कविता", "FileName", "sample_text.htm")));
            Assert.True(objItem.AddItem(Row("ItemID", 2, "AlbumID", 11, "ItemName", "Second Poem", "ItemNameHindi", "दूसरी कविता", "Description", "A short poem.", "DescriptionHindi", "एक छोटी कविता")));
            return dir;
        }

        [Fact]
        public void FirstRunListsTheOnlyAlbumInHindi()
        {
            string dir = Install(0, 0);
            // With only album 11 left, first run skips the album list and opens its items, with
            // the title and names in Hindi.
            TestApp.Db.WritableDatabase.ExecSQL("delete from Album where AlbumID<>11");
            TestApp.FirstRun(dir);
            Assert.IsType<TextItemListActivity>(Emulator.Current);
            Assert.Equal("कविताएँ", Emulator.Current.Title);
            Assert.Equal(new[] { "पहली कविता", "दूसरी कविता" }, Rows());
            // Latest puts item 2 first, the reverse of the default order; AllItems shows the title
            // Funny Videos and both items.
            Emulator.Nav(MenuOptions.Latest);
            Assert.Equal(new[] { "दूसरी कविता", "पहली कविता" }, Rows());
            Emulator.Nav(MenuOptions.Popular);
            Assert.Equal("सबसे अधिक देखे गये", Emulator.Current.Title);
            Emulator.Nav(MenuOptions.AllItems);
            Assert.Equal("Funny Videos", Emulator.Current.Title);
            Assert.Equal(2, Rows().Length);
        }

        [Fact]
        public void AlbumOpensItsTextOrItsList()
        {
            // With English names the albums are listed by name, so About the Poet is row 0.
            TestApp.FirstRun(Install(0, 1));
            Assert.Equal(new[] { "About the Poet", "Poems" }, Albums);
            // Rebinding before the tap checks that a rebuilt row opens its target once.
            Emulator.Do(() => ((BaseAdapter)((ListView)Emulator.Find("lsvAlbums")).Adapter).NotifyDataSetChanged());
            Emulator.Tap("txtName_TextAlbumRow", 0);
            Assert.IsType<TextItemActivity>(Emulator.Current);
            Assert.Single(Emulator.Stack.OfType<TextItemActivity>());
            Assert.Equal("About the Poet", Emulator.Current.Title);
            Assert.Contains("Sample Text", Data);
            Emulator.Back();
            Emulator.Tap("txtName_TextAlbumRow", 1);
            Assert.IsType<TextItemListActivity>(Emulator.Current);
            Assert.Equal("Poems", Emulator.Current.Title);
            Assert.Equal(new[] { "First Poem", "Second Poem" }, Rows());
        }

        [Fact]
        public void StoryAppReadsTheStoryInTheTextLanguage()
        {
            string dir = Install(1, 0);
            // Story 5 in album 11 has its own text in both languages, while story 6 in album 12
            // has none.
            new Story { StoryContext = Emulator.Application }.AddStory(Row("StoryID", 5, "AlbumID", 11, "StoryName", "The Well", "StoryNameHindi", "कुआँ",
                "StoryText", "Once upon a time", "StoryTextHindi", "एक बार की बात", "Mode", 2));
            new Story { StoryContext = Emulator.Application }.AddStory(Row("StoryID", 6, "AlbumID", 12, "StoryName", "The River", "StoryNameHindi", "नदी", "Mode", 2));
            TestApp.FirstRun(dir);
            // In the story app the names show in Hindi, and album 12 is listed before album 11.
            Assert.Equal(new[] { "कवि परिचय", "कविताएँ" }, Albums);
            Emulator.Tap("txtName_TextAlbumRow", 1);
            // Album 11 lists only story 5, while AllItems lists both stories with story 6 first.
            Assert.Equal(new[] { "कुआँ" }, Rows());
            Emulator.Nav(MenuOptions.AllItems);
            Assert.Equal(new[] { "नदी", "कुआँ" }, Rows());
            // Opening story 5 shows its album's name as the title and its Hindi text as the page.
            Emulator.Tap("txtName", 1);
            Assert.Equal("कविताएँ", Emulator.Current.Title);
            Assert.Equal("कुआँ", ((TextView)Emulator.Find("txtItemName")).Text);
            Assert.Equal("एक बार की बात", Data);
            Emulator.Back();
            // Recent lists the story just read, and Latest ends on a screen titled Funny Videos.
            Emulator.Nav(MenuOptions.Recent);
            Assert.Equal(new[] { "कुआँ" }, Rows());
            Emulator.Nav(MenuOptions.Latest);
            Assert.Equal("Funny Videos", Emulator.Current.Title);
        }

        [Fact]
        public void RecentListsItemAndAlbumTextNewestFirst()
        {
            TestApp.FirstRun(Install(0, 1));
            Emulator.Tap("txtName_TextAlbumRow", 1);
            Emulator.Tap("txtName", 0);
            Assert.Equal("Poems", Emulator.Current.Title);
            Assert.Equal("First Poem", ((TextView)Emulator.Find("txtItemName")).Text);
            Assert.Contains("Sample Text", Data);
            Emulator.Back();
            Emulator.Back();
            // Waiting just over a second makes the album view later than the item view, so Recent
            // can list it first.
            Emulator.Wait(1.1);
            Emulator.Tap("txtName_TextAlbumRow", 0);
            Emulator.Back();
            Emulator.Tap("txtName_TextAlbumRow", 1);
            Emulator.Nav(MenuOptions.Recent);
            Assert.Equal("Recently Viewed", Emulator.Current.Title);
            // Recent mixes the album text and the item, newest first; tapping the album row
            // reopens its text with a single reader on the stack.
            Assert.Equal(new[] { "About the Poet", "First Poem" }, Rows());
            Emulator.Tap("txtName", 0);
            Assert.Single(Emulator.Stack.OfType<TextItemActivity>());
            Assert.Equal("About the Poet", Emulator.Current.Title);
            Emulator.Back();
            // Popular lists only First Poem, not the album text.
            Emulator.Nav(MenuOptions.Popular);
            Assert.Equal(new[] { "First Poem" }, Rows());
        }
    }
}
