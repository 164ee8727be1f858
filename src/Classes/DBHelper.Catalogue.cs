/*
 * Reads and updates the app's catalogue in SQLite (albums, genres, audio and text stories, video
 * items, menus and playlists) and writes resource thumbnails to local storage. Read methods query
 * through ReadableDatabase and build model objects by reading each cursor column by its position
 * in the projection. Filters and sort orders come from shared static settings:
 * StaticProperties.Mode, StaticProperties.AlbumSortType and AppInfo.TextLanguage. ItemMetaData is
 * the shared per-item table: UpdateMetaData and SetFavourite write it, and the Favourite, Recent
 * and MostViewed lists join it. OnUpgrade drops the catalogue tables and rebuilds and refills
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.Util;
using Android.Database;
using Android.Database.Sqlite;
using Android.Content;
using Android.Graphics;
using System.IO;

namespace com.mibevo.skbh.Classes
{
    public partial class DBHelper : SQLiteOpenHelper
    {
        private void MoveAudioImagesFromResource()
        {
        }

        private void CreateAudioTables(SQLiteDatabase db)
        {
        }

        private void CreateVideoTables(SQLiteDatabase db)
        {

        }

        private void CreateTextTables(SQLiteDatabase db)
        {
            // The embedded \r\n sequences are only whitespace inside the SQL text. "If Not Exists"
            // lets this run against a database that already has Items without throwing.
            db.ExecSQL("Create Table If Not Exists Items(\r\n                        Id INTEGER PRIMARY KEY AUTOINCREMENT,\r\n                        ItemID INTEGER,\r\n                        AlbumId INTEGER,\r\n                        ItemText varchar(200),\r\n                        FileName varchar(200))");
        }

        private void MoveImagesFromResource()
        {
        }

        /// <summary>
        /// Writes a resource image as a square PNG named ImageName in the Personal folder. If
        /// ScaleImage returns null, nothing is written and no error is raised.
        /// </summary>
        private void SaveImage(int Thumbnail, string ImageName) {
            int ThumbnailWidth = 70;
            Bitmap bmp = ScaleImage(Thumbnail);
            string ThumbnailPath = Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), ImageName);

            if (bmp != null)
            {
                float Density = context.Resources.DisplayMetrics.Density;
                // Converts the 70-unit size to pixels for this screen, rounding to nearest. For
                // example, density 2.0 gives 70*2.0+0.5 = 140.5, which truncates to 140; density
                // 1.5 gives 105.5, which becomes 105.
                int ThumbnailHeight = (int)(ThumbnailWidth * Density + 0.5f);

                // Both dimensions use ThumbnailHeight, so the output is always square and a
                // non-square source is stretched to fit.
                var ModifiedBmp = Bitmap.CreateScaledBitmap(bmp, ThumbnailHeight, ThumbnailHeight, true);

                // FileMode.Create replaces any existing file with the same name, so saving the
                // same ImageName again overwrites the earlier thumbnail.
                var stream = new FileStream(ThumbnailPath, FileMode.Create);
                ModifiedBmp.Compress(Bitmap.CompressFormat.Png, 100, stream);
                stream.Close();
            }
        }

        /// <summary>
        /// Returns a reduced copy of a drawable resource, or null on any failure. The sample size
        /// is found by halving the bounds until either side would fall below 70. For example, a
        /// 560x400 image goes to 280x200 (size 2), then 140x100 (size 3); 70x50 would put the
        /// height under 70, so the loop stops with inSampleSize 3.
        /// </summary>
        private Bitmap ScaleImage(int Thumbnail)
        {
            var options = new BitmapFactory.Options();
            // With InJustDecodeBounds set, the first DecodeResource call only fills OutWidth and
            // OutHeight and allocates no pixel data, so the size can be measured cheaply.
            options.InJustDecodeBounds = true;

            try
            {
                BitmapFactory.DecodeResource(context.Resources, Thumbnail, options);
                int ThumbnailWidth = 70;
                int width = options.OutWidth;
                int height = options.OutHeight;
                int inSampleSize = 1;

                while (true)
                {
                    // The loop stops as soon as either half would fall below 70, so the smaller
                    // side decides. An image already under 140 on one side keeps inSampleSize 1.
                    if (width / 2 < ThumbnailWidth || height / 2 < ThumbnailWidth)
                        break;

                    width /= 2;
                    height /= 2;
                    inSampleSize++;
                }
                BitmapFactory.Options sampleOptions = new BitmapFactory.Options();
                sampleOptions.InSampleSize = inSampleSize;

                // The resource is decoded in full, encoded to PNG in memory, and then decoded
                // again so that sampleOptions, which carries the sample size, applies to the second
                // decode.
                Bitmap bmp = BitmapFactory.DecodeResource(context.Resources, Thumbnail);
                MemoryStream ms = new MemoryStream();
                bmp.Compress(Bitmap.CompressFormat.Png, 100, ms);
                byte[] pngBytes = ms.ToArray();
                return BitmapFactory.DecodeByteArray(pngBytes, 0, pngBytes.Length, sampleOptions);
            }
            catch
            {
                // Any exception, including running out of memory while decoding, ends here. The
                // method then asks for a collection and returns null, which SaveImage treats as
                // "write nothing".
                GC.Collect();
                return null;
            }
        }

        /// <summary>
        /// Drops the catalogue tables only. ItemMetaData, PlayList and PlayListItem are not in this
        /// list, so this method leaves their rows alone.
        /// </summary>
        private void DropTables(SQLiteDatabase db)
        {
            db.ExecSQL("DROP TABLE IF EXISTS Album");
            db.ExecSQL("DROP TABLE IF EXISTS Genre");
            db.ExecSQL("DROP TABLE IF EXISTS AppYoutubeItems");

            db.ExecSQL("DROP TABLE IF EXISTS Items");
            db.ExecSQL("DROP TABLE IF EXISTS Story");
            db.ExecSQL("DROP TABLE IF EXISTS Apps");

            db.ExecSQL("DROP TABLE IF EXISTS AdItems");
            db.ExecSQL("DROP TABLE IF EXISTS UpdateInfo");

            db.ExecSQL("DROP TABLE IF EXISTS MenuApps");
            db.ExecSQL("DROP TABLE IF EXISTS MenuItems");
        }


        /// <summary>
        /// Runs on any version change. It rebuilds rather than migrates: the drop must come first
        /// so the create step starts from absent tables, and InsertData then reloads the catalogue
        /// rows through a new DBInsert.
        /// </summary>
        public override void OnUpgrade(SQLiteDatabase db, int oldVersion, int newVersion)
        {
            DropTables(db);
            CreateTables(db);

            DBInsert dbInsert = new DBInsert();
            InsertData(db, dbInsert);
        }

        #region Common Methods

        /// <summary>
        /// Lists the non-deleted albums of one genre, or returns null if anything throws. No
        /// matching rows gives an empty list, not null.
        /// </summary>
        public IList<Album> GetAlbums(int GenreID)
        {
            SQLiteDatabase db = null;
            ICursor cursor = null;
            List<Album> Albums = null;
            string SortOrder = string.Empty;

            // Maps the shared album sort setting to an ORDER BY clause. Any value other than the
            // four checked falls back to "AlbumID Asc".
            if (StaticProperties.AlbumSortType == ListSorting.ItemOrderIDDesc)
                SortOrder = "AlbumID Desc";
            else if (StaticProperties.AlbumSortType == ListSorting.ItemOrderIDAsc)
                SortOrder = "AlbumID Asc";
            else if (StaticProperties.AlbumSortType == ListSorting.TitleAsc)
                SortOrder = "AlbumName Asc";
            else if (StaticProperties.AlbumSortType == ListSorting.TitleDesc)
                SortOrder = "AlbumName Desc";
            else SortOrder = "AlbumID Asc";

            try
            {
                db = ReadableDatabase;

                // With Mode None, no mode filter is applied. Otherwise only albums whose mode
                // equals the current mode or is 2 are returned.
                if (StaticProperties.Mode == AppMode.None)
                    cursor = db.Query("Album", new

                string[] { "AlbumID", "AlbumName", "AlbumNameHindi", "AlbumImage", "SearchTag", "Description", "DescriptionHindi", "FileName", "Mode" },
                    "GenreId=? and Deleted=0", new string[] { GenreID.ToString() },
                    null, null, SortOrder);
                else
                    cursor = db.Query("Album", new

     string[] { "AlbumID", "AlbumName", "AlbumNameHindi", "AlbumImage", "SearchTag", "Description", "DescriptionHindi", "FileName", "Mode" },
         "GenreId=? and Deleted=0 and (mode=? or mode=2)", new string[] { GenreID.ToString(), ((int)StaticProperties.Mode).ToString() },
         null, null, SortOrder);

                Albums = new List<Album>();

                while (cursor.MoveToNext())
                {
                    // Column indexes follow the projection order above, so adding or reordering a
                    // projected column means shifting every index after it.
                    Albums.Add(new Album
                    {
                        AlbumID = cursor.GetInt(0),
                        AlbumName = cursor.GetString(1),
                        AlbumNameHindi = cursor.GetString(2),
                        AlbumImage = cursor.GetString(3),
                        SearchTag = cursor.GetString(4),
                        Description = cursor.GetString(5),
                        DescriptionHindi = cursor.GetString(6),
                        FileName = cursor.GetString(7),
                        Mode = cursor.GetShort(8)
                    });
                }
            }
            catch
            {
                return null;
            }
            finally { if (cursor != null) cursor.Close(); }
            // The cursor is closed in finally on both the success path and the null-return path.
            return Albums;
        }

        /// <summary>
        /// Loads one album by ID. If no row matches, the caller gets an Album with default field
        /// values rather than null; null comes back only when the query throws.
        /// </summary>
        public Album GetAlbumDetails(int AlbumID)
        {
            Album album = null; ;
            ICursor cursor = null;
            try
            {
                album = new Album();
                cursor = ReadableDatabase.Query("Album", new
           string[] { "AlbumID", "AlbumName", "AlbumNameHindi", "AlbumImage", "SearchTag", "Description", "DescriptionHindi", "FileName", "Mode" },
               "AlbumId=?", new string[] { AlbumID.ToString() },
               null, null, null);


                // If several rows were ever returned, each one overwrites the same object, so the
                // last row's values win.
                while (cursor.MoveToNext())
                {
                    album.AlbumID = cursor.GetInt(0);
                    album.AlbumName = cursor.GetString(1);
                    album.AlbumNameHindi = cursor.GetString(2);
                    album.AlbumImage = cursor.GetString(3);
                    album.SearchTag = cursor.GetString(4);
                    album.Description = cursor.GetString(5);
                    album.DescriptionHindi = cursor.GetString(6);
                    album.FileName = cursor.GetString(7);
                    album.Mode = cursor.GetShort(8);
                }

                return album;
            }
            catch
            {
                return null;
            }
            finally
            {
                if (cursor != null)
                    cursor.Close();
                // Clearing the local in finally does not affect the caller, because the return
                // value was already evaluated before finally runs.
                album = null;
                cursor = null;
            }
        }

        /// <summary>
        /// Lists the non-deleted genres with GenreID greater than 1, so genre 1 and lower never
        /// appear. Mode filtering works as in GetAlbums. No ORDER BY is given, so rows come back in
        /// whatever order SQLite returns them.
        /// </summary>
        public IList<Genre> GetGenres()
        {
            SQLiteDatabase db = null;
            ICursor cursor = null;
            List<Genre> Genres = null;

            try
            {
                db = ReadableDatabase;
                if (StaticProperties.Mode == AppMode.None)
                    cursor = db.Query("Genre", new
                        string[] { "GenreID", "GenreName", "GenreImage", "GenreNameHindi", "Description", "DescriptionHindi", "Mode", "SortType", "ListingSource" }, "Deleted=0 and GenreID>1", null,
              null, null, null);
                else
                    cursor = db.Query("Genre", new
                        string[] { "GenreID", "GenreName", "GenreImage", "GenreNameHindi", "Description", "DescriptionHindi", "Mode", "SortType", "ListingSource" }, "Deleted=0 and GenreID>1 and (mode=? or mode=2)", new string[] { ((int)StaticProperties.Mode).ToString() },
              null, null, null);

                Genres = new List<Genre>();

                while (cursor.MoveToNext())
                {
                    // Mode, SortType and ListingSource are stored as integers and cast straight to
                    // their enums; a stored number with no matching enum member still casts
                    // without error.
                    Genres.Add(new Genre
                    {
                        GenreID = cursor.GetInt(0),
                        GenreName = cursor.GetString(1),
                        GenreImage = cursor.GetString(2),
                        GenreNameHindi = cursor.GetString(3),
                        Description = cursor.GetString(4),
                        DescriptionHindi = cursor.GetString(5),
                        Mode = (AppMode)cursor.GetShort(6),
                        SortType = (ListSorting)cursor.GetInt(7),
                        ListingSource = (AlbumType)cursor.GetInt(8)
                    });
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                if (cursor != null)
                    cursor.Close();
                cursor = null;
            }

            return Genres;
        }

        /// <summary>
        /// Loads one genre by ID. Unlike GetGenres, this applies no Deleted or mode filter and also
        /// reads the Deleted flag. With no matching row, a default Genre is returned; null is
        /// returned only on an exception.
        /// </summary>
        public Genre GetGenreDetails(int GenreID)
        {
            SQLiteDatabase db = null;
            ICursor cursor = null;
            Genre genre = null;

            try
            {

                db = ReadableDatabase;
                cursor = db.Query("Genre", new
                    string[] { "GenreID", "GenreName", "GenreImage", "GenreNameHindi", "Description", "DescriptionHindi", "Mode", "Deleted", "SortType", "ListingSource" }, "GenreID=?", new string[] { GenreID.ToString() },
              null, null, null);

                genre = new Genre();

                while (cursor.MoveToNext())
                {
                    genre.GenreID = cursor.GetInt(0);
                    genre.GenreName = cursor.GetString(1);
                    genre.GenreImage = cursor.GetString(2);
                    genre.GenreNameHindi = cursor.GetString(3);
                    genre.Description = cursor.GetString(4);
                    genre.DescriptionHindi = cursor.GetString(5);
                    genre.Mode = (AppMode)cursor.GetShort(6);
                    genre.Deleted = cursor.GetShort(7);
                    genre.SortType = (ListSorting)cursor.GetInt(8);
                    genre.ListingSource = (AlbumType)cursor.GetInt(9);
                }

                return genre;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                if (cursor != null)
                    cursor.Close();
                cursor = null;
                // As in GetAlbumDetails, clearing genre here does not change the value already
                // being returned.
                genre = null;
            }
        }


        /// <summary>
        /// Builds the navigation menu: the MenuItems rows in the current text language, then a
        /// fixed "App Suggestions" group (GroupID 11001, Order 10001) of up to three app entries.
        /// Any exception makes the whole result null.
        /// </summary>
        public List<Menus> GetMenuItems()
        {
            List<Menus> MenuList = null;
            SQLiteDatabase db = null;
            ICursor cursor = null;

            try
            {
                MenuList = new List<Menus>();
                db = this.ReadableDatabase;
                // Both language branches project the title at index 3 under the name MenuTitle;
                // the Hindi branch aliases MenuTitleHindi, so the reading loop is shared. For a
                // language that is neither, cursor stays null, the loop throws, and the method
                // returns null.
                if (AppInfo.TextLanguage == TextLanguage.Hingli)
                    cursor = db.Query("MenuItems", new
                    string[] { "MenuID", "GroupID", "OrderID", "MenuTitle", "IconName", "MenuType" }, null,
              null, null, null, null, null);
                else if (AppInfo.TextLanguage == TextLanguage.Hindi)
                    cursor = db.Query("MenuItems", new
                    string[] { "MenuID", "GroupID", "OrderID", "MenuTitleHindi as MenuTitle", "IconName", "MenuType" }, null,
              null, null, null, null, null);

                short GroupID = 0, GroupCount = 0;

                while (cursor.MoveToNext())
                {
                    MenuList.Add(new Menus
                    {
                        MenuID = cursor.GetShort(0),
                        GroupID = cursor.GetShort(1),
                        Order = cursor.GetShort(2),
                        MenuTitle = cursor.GetString(3),
                        IconName = cursor.GetString(4),
                        MenuType = (MenuItemType)cursor.GetShort(5)
                    });
                    GroupCount++;

                    if (MenuList[MenuList.Count - 1].Order < 9000)
                        GroupID = MenuList[MenuList.Count - 1].GroupID;
                }
                GroupID++;

                // The header entry is marked IsSubMenu. The entries after it share its GroupID and
                // Order and set AddToSubMenu, which ties them to this header.
                MenuList.Add(new Menus
                {
                    MenuID = 0,
                    GroupID = 11001,
                    Order = 10001,
                    MenuTitle = "App Suggestions",
                    IsSubMenu = true
                });

                cursor.Close();
                // Takes the single MenuApps row with the lowest displaycount, since the order is
                // ascending and the limit is "1". If the table is empty, no entry is added.
                cursor = db.Query("MenuApps", new
                    string[] { "AppID", "AppName" }, null,
              null, null, null, "displaycount", "1");
                if (cursor.MoveToFirst())
                {
                    MenuList.Add(new Menus
                    {
                        MenuID = Convert.ToInt16(MenuOptions.MoreAppsBase + cursor.GetShort(0)),
                        GroupID = 11001,
                        Order = 10001,
                        MenuTitle = cursor.GetString(1),
                        MenuType = MenuItemType.Apps,
                        IsSubMenu = false,
                        AddToSubMenu = true
                    });
                }

                cursor.Close();
                // Adds the Apps row with the highest AppID, again only when one exists.
                cursor = db.Query("Apps", new
                    string[] { "AppID", "AppName" }, null,
              null, null, null, "AppID Desc", "1");
                if (cursor.MoveToFirst())
                {
                    MenuList.Add(new Menus
                    {
                        MenuID = Convert.ToInt16(MenuOptions.MoreAppsBase + cursor.GetShort(0)),
                        GroupID = 11001,
                        Order = 10001,
                        MenuTitle = cursor.GetString(1),
                        MenuType = MenuItemType.Apps,
                        IsSubMenu = false,
                        AddToSubMenu = true
                    });
                }

                // The "More Apps" entry is always appended last, whatever the two queries above
                // found.
                MenuList.Add(new Menus
                {
                    MenuID = MenuOptions.MoreApps,
                    GroupID = 11001,
                    Order = 10001,
                    MenuTitle = "More Apps",
                    MenuType = MenuItemType.Apps,
                    IsSubMenu = false,
                    AddToSubMenu = true
                });

                return MenuList;
            }
            catch
            {
                return null;
            }
            finally
            {
                if (cursor != null)
                    cursor.Close();
                cursor = null;
                MenuList = null;
            }
        }

        /// <summary>
        /// Adds at most one featured video, built from an ad, to the list passed in. It does
        /// nothing when ShowFeaturedVideo is off or no ad is found. Exceptions are swallowed, so
        /// the list is simply returned without the ad.
        /// </summary>
        private void SetVideoAdvertisement(List<AppYoutubeItem> AppYoutubeItems)
        {
            AdItem adItem = null;
            AppYoutubeItem youtubeItem = null;
            try
            {
                if (Drivers.ShowFeaturedVideo)
                {
                    adItem = new AdItem();
                    adItem = adItem.GetAdItem(AdPosition.Featured, AdType.Video, context);

                    if (adItem != null)
                    {
                        youtubeItem = new AppYoutubeItem();
                        youtubeItem.ItemTitle = adItem.AdText;
                        // As with the featured app, the ad's TargetURL names what it shows: here the video to play.
                        youtubeItem.VideoID = adItem.TargetURL;
                        youtubeItem.MediumThumbnail = adItem.ImageURL;
                        youtubeItem.HighThumbnail = adItem.ImageURLLarge;
                        youtubeItem.Featured = true;
                        AppYoutubeItems.Add(youtubeItem);
                    }
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                youtubeItem = null;
                adItem = null;
            }

        }

        /// <summary>
        /// Returns video items for one list type, or null if anything throws. A list type that none
        /// of the branches handles leaves cursor null, and the read loop then throws into the
        /// catch.
        /// </summary>
        public IList<AppYoutubeItem> GetYoutubeItems(int AlbumID, ItemListType ListType, ListSorting SortType, string SearchTags)
        {
            ICursor cursor = null;
            SQLiteDatabase db = null;
            List<AppYoutubeItem> YoutubeItems = null;
            string SortOrder = string.Empty;

            // SortType applies only to the All, Album, Favourite and AlbumTag lists. Values other
            // than the four checked default to "AppItemOrderID Desc".
            if (SortType == ListSorting.ItemOrderIDDesc)
                SortOrder = "AppItemOrderID Desc";
            else if (SortType == ListSorting.ItemOrderIDAsc)
                SortOrder = "AppItemOrderID Asc";
            else if (SortType == ListSorting.TitleAsc)
                SortOrder = "ItemTitle Asc";
            else if (SortType == ListSorting.TitleDesc)
                SortOrder = "ItemTitle Desc";
            else SortOrder = "AppItemOrderID Desc";

            try
            {
                YoutubeItems = new List<AppYoutubeItem>();

                db = ReadableDatabase;

                // The left join keeps videos that have no metadata row yet. The inner join in
                // FavSelectClause is used where a metadata row is required, as for Favourite and
                // Recent.
                string SelectClause = "select A.ItemID, ItemTitle, ChannelTitle, VideoID, DefaultThumbnail, MediumThumbnail, Duration, AppItemOrderID, A.ViewCount, M.Favourite, SubTitle, ChannelID  from AppYoutubeItems A left join ItemMetaData M on A.ItemID=M.ItemID ";
                string FavSelectClause = "select A.ItemID, ItemTitle, ChannelTitle, VideoID, DefaultThumbnail, MediumThumbnail, Duration, AppItemOrderID, A.ViewCount, M.Favourite, SubTitle, ChannelID  from AppYoutubeItems A join ItemMetaData M on M.ItemID=A.ItemID ";

                if (ListType == ItemListType.All)
                {
                    // The ad is added before any rows are read, so when present it is always the
                    // first item of All and Album lists. The other list types never get it.
                    SetVideoAdvertisement(YoutubeItems);
                    SelectClause = SelectClause + " order by " + SortOrder;
                    cursor = db.RawQuery(SelectClause, null);
                }
                else if (ListType == ItemListType.Album)
                {
                    SetVideoAdvertisement(YoutubeItems);
                    SelectClause = SelectClause + " where AlbumID=? order by " + SortOrder;
                    cursor = db.RawQuery(SelectClause, new string[] { AlbumID.ToString() });
                }
                else if (ListType == ItemListType.Favourite)
                {
                    FavSelectClause = FavSelectClause + " where M.Favourite=1 order by " + SortOrder;
                    cursor = db.RawQuery(FavSelectClause, null);
                }
                else if (ListType == ItemListType.MostViewed)
                {
                    // MostViewed and LatestStories ignore SortType and always return at most 20
                    // rows.
                    SelectClause = SelectClause + " order by A.ViewCount desc limit 20";
                    cursor = db.RawQuery(SelectClause, null);
                }
                // The newest videos
                else if (ListType == ItemListType.LatestStories)
                {
                    SelectClause = SelectClause + " order by A.ItemID desc limit 20";
                    cursor = db.RawQuery(SelectClause, null);
                }
                else if (ListType == ItemListType.Recent)
                {
                    // Because Recent uses the inner join, only videos that already have a metadata
                    // row can appear, newest LastViewDate first. LastViewDate is text in
                    // yyyy-MM-dd HH:mm:ss form, so a string sort is also a time sort.
                    FavSelectClause = FavSelectClause + " order by M.LastViewDate desc limit 20";
                    cursor = db.RawQuery(FavSelectClause, null);
                }
                else if (ListType == ItemListType.AlbumTag)
                {
                    string WhereClause = " where Tags like ? ";
                    SelectClause = SelectClause + WhereClause + " order by " + SortOrder;
                    // The search text is bound as a parameter and wrapped in %, so this is a
                    // substring match on Tags. For example, SearchTags "moral" matches a Tags
                    // value of "kids,moral,short".
                    cursor = db.RawQuery(SelectClause, new string[] { "%" + SearchTags + "%" });
                }

                while (cursor.MoveToNext())
                {
                    YoutubeItems.Add(new AppYoutubeItem
                    {
                        ItemID = cursor.GetInt(0),
                        ItemTitle = cursor.GetString(1),
                        ChannelTitle = cursor.GetString(2),
                        VideoID = cursor.GetString(3),
                        DefaultThumbnail = cursor.GetString(4),
                        MediumThumbnail = cursor.GetString(5),
                        Duration = cursor.GetString(6),
                        AppItemOrderID = cursor.GetInt(7),
                        ViewCount = cursor.GetLong(8),
                        Favourite = cursor.GetShort(9),
                        SubTitle = cursor.GetString(10),
                        ChannelID = cursor.GetString(11)
                    });
                }

                return YoutubeItems;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                if (cursor != null)
                    cursor.Close();
                cursor = null;
                YoutubeItems = null;
            }

        }

        /// <summary>
        /// Returns audio stories for one list type. There is no try here, so database errors reach
        /// the caller instead of producing null.
        /// </summary>
        public IList<Story> GetAudioStories(int AlbumID, ItemListType ListType, string SearchTags)
        {
            ICursor cursor = null;
            SQLiteDatabase db = ReadableDatabase;
            string SortOrder = null;

            // This sort order is used only by the AlbumTag branch. The Album and Favourite lists
            // use fixed orders, and the other lists sort by their metadata column.
            if (StaticProperties.AlbumSortType == ListSorting.ItemOrderIDDesc)
                SortOrder = "StoryID Desc";
            else if (StaticProperties.AlbumSortType == ListSorting.ItemOrderIDAsc)
                SortOrder = "StoryID Asc";
            else if (StaticProperties.AlbumSortType == ListSorting.TitleAsc)
                SortOrder = "StoryName Asc";
            else if (StaticProperties.AlbumSortType == ListSorting.TitleDesc)
                SortOrder = "StoryName Desc";
            else SortOrder = "StoryID Desc";

            string SelectClause = "select s.AlbumID, StoryID, StoryName, s.ImageID, FileSize, FileDuration, StoryNameHindi, s.DescriptionHindi, StoryTextHindi, a.AlbumName, a.AlbumNameHindi,  s.Tags, D.Favourite  from Story S left join ItemMetaData D on S.storyid = D.Itemid left join Album a on s.albumId=a.albumID ";
            string FavSelectClause = "select s.AlbumID, StoryID, StoryName, s.ImageID, FileSize, FileDuration, StoryNameHindi, s.DescriptionHindi, StoryTextHindi, a.AlbumName, a.AlbumNameHindi,  s.Tags, D.Favourite  from Story S inner join ItemMetaData D on S.storyid = D.Itemid inner join Album a on s.albumId=a.albumID ";

            string WhereClause;

            // The Album list keeps stories whose Mode equals the current app mode or AppMode.Both,
            // newest StoryID first.
            if (ListType == ItemListType.Album)
                cursor = db.RawQuery(SelectClause + " where s.albumid=?  and (s.Mode=? or s.Mode=?) order by storyid desc", new string[] { AlbumID.ToString(), ((int)StaticProperties.Mode).ToString(), ((int)AppMode.Both).ToString() });
            else if (ListType == ItemListType.Favourite)
            {
                // Favourite, MostViewed and Recent use inner joins, so a story appears in them
                // only if it has an ItemMetaData row and its album exists.
                cursor = db.RawQuery(FavSelectClause + " where D.Favourite=1 order by D.ItemID desc", null);
            }
            else if (ListType == ItemListType.MostViewed)
                cursor = db.RawQuery(FavSelectClause + " order by D.ViewCount desc limit 20", null);
            else if (ListType == ItemListType.Recent)
                cursor = db.RawQuery(FavSelectClause + " where LastViewDate!=? order by D.LastViewDate desc limit 20", new string[] { string.Empty });
            else if (ListType == ItemListType.AlbumTag)
            {
                WhereClause = " where Tags like ? ";
                SelectClause = SelectClause + WhereClause + " order by " + SortOrder;
                cursor = db.RawQuery(SelectClause, new string[] { "%" + SearchTags + "%" });
            }
            else if (ListType == ItemListType.UpdateList)
            {
                // UpdateList shows stories added since the last update: it reads PrevItemID from
                // the first UpdateInfo row and keeps stories with a higher StoryID. For example,
                // PrevItemID 120 lists stories 121 and up.
                cursor = db.Query("UpdateInfo", new string[] { "PrevItemID" }, null, null,
               null, null, null);

                try
                {
                    cursor.MoveToFirst();
                    SelectClause = SelectClause + " where storyID> " + cursor.GetInt(0);
                    cursor.Close();
                    cursor = db.RawQuery(SelectClause, null);
                }
                catch (Exception ex)
                {

                }
            }

            List<Story> Stories = new List<Story>();

            while (cursor.MoveToNext())
            {
                Stories.Add(new Story
                {
                    AlbumID = cursor.GetInt(0),
                    StoryID = cursor.GetInt(1),
                    StoryName = cursor.GetString(2),
                    ImageID = cursor.GetString(3),
                    FileSize = cursor.GetString(4),
                    FileDuration = cursor.GetString(5),
                    StoryNameHindi = cursor.GetString(6),
                    DescriptionHindi = cursor.GetString(7),
                    StoryTextHindi = cursor.GetString(8),
                    AlbumName = cursor.GetString(9),
                    AlbumNameHindi = cursor.GetString(10),
                    Tags = cursor.GetString(11),
                    Favourite = Convert.ToBoolean(cursor.GetInt(12))

                });
            }

            cursor.Close();
            return Stories;
        }

        /// <summary>
        /// Counts Story rows whose GenreID is not null and whose Mode equals the current mode or
        /// AppMode.Both. This counts stories, not distinct genres.
        /// </summary>
        public int GetAudioGenreCount()
        {
            ICursor cursor = ReadableDatabase.RawQuery("select count(genreid) from story where Mode=? or Mode=?", new string[] { ((int)StaticProperties.Mode).ToString(), ((int)AppMode.Both).ToString() });
            cursor.MoveToFirst();
            return cursor.GetInt(0);
        }

        /// <summary>
        /// Fills the given Story in place from its row joined to its album, then adds one to its
        /// stored ListenCount and records a view in ItemMetaData. The in-memory ListenCount keeps
        /// the value read before the increment.
        /// </summary>
        public void GetAudioStoryDetails(Story story)
        {
            SQLiteDatabase db = WritableDatabase;
            // Only the first row is used, and a story whose album row is missing yields no row
            // because of the inner join.
            ICursor cursor = db.RawQuery("select StoryName, s.AlbumID, StoryText, s.Description, s.ImageID,AlbumName,  FileSize, FileDuration, s.StoryNameHindi, s.DescriptionHindi, s.StoryTextHindi, AlbumNameHindi, S.ListenCount, s.Mode from Story S inner join Album A on A.albumid=s.albumid  where StoryID=" + story.StoryID.ToString(), null);

            if (cursor != null)
            {
                if (cursor.MoveToFirst())
                {
                    story.StoryName = cursor.GetString(0);
                    story.AlbumID = cursor.GetInt(1);
                    story.StoryText = cursor.GetString(2);
                    story.Description = cursor.GetString(3);
                    story.ImageID = cursor.GetString(4);
                    story.AlbumName = cursor.GetString(5);
                    story.FileSize = cursor.GetString(6);
                    story.FileDuration = cursor.GetString(7);
                    story.StoryNameHindi = cursor.GetString(8);
                    story.DescriptionHindi = cursor.GetString(9);
                    story.StoryTextHindi = cursor.GetString(10);
                    story.AlbumNameHindi = cursor.GetString(11);
                    story.ListenCount = cursor.GetInt(12);
                    story.Mode = cursor.GetInt(13);
                }
                cursor.Close();

                ContentValues cv = new ContentValues();
                // The new count is derived from the value just read; for example, a stored 4 is
                // written back as 5. If no row was found, the update matches nothing, but
                // UpdateMetaData still runs.
                cv.Put("ListenCount", story.ListenCount + 1);
                db.Update("Story", cv, "StoryID=?", new string[] { story.StoryID.ToString() });

                UpdateMetaData(story.StoryID, 0);
            }
        }

        /// <summary>
        /// Records one view of an item. -1 means no metadata row exists yet; in that case a row is
        /// inserted with ViewCount 1, otherwise the existing count goes up by one. The last view
        /// time is stored as UtcNow text in yyyy-MM-dd HH:mm:ss form, so it sorts as a string.
        /// </summary>
        public void UpdateMetaData(int ItemID, short IsAlbum)
        {
            // The lookup uses both ItemID and the Album flag, so the same ID can have separate
            // rows for an album and for a story. Every caller shown passes 0.
            ICursor cursor = null;
            SQLiteDatabase db = ReadableDatabase;

            cursor = db.Query("ItemMetaData", new string[] { "ViewCount" }, "itemID =? and Album=? ", new string[] { ItemID.ToString(), IsAlbum.ToString() },
                null, null, null);

            int ViewCount = -1;

            if (cursor.MoveToFirst())
            {
                ViewCount = cursor.GetInt(0);
            }
            cursor.Close();

            try
            {
                if (ViewCount >= 0)
                {
                    ContentValues cv = new ContentValues();
                    cv.Put("ViewCount", ++ViewCount);
                    cv.Put("LastViewDate", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));

                    db.Update("ItemMetaData", cv, "itemID =? and Album=?", new string[] { ItemID.ToString(), IsAlbum.ToString() });
                }
                else
                {
                    ContentValues cv = new ContentValues();
                    cv.Put("ViewCount", 1);
                    cv.Put("ItemID", ItemID);
                    cv.Put("Album", IsAlbum);
                    cv.Put("LastViewDate", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                    // Insertion goes through this class's own Insert helper rather than db.Insert,
                    // and any failure in either branch is swallowed.
                    this.Insert("ItemMetaData", cv);
                }
            }
            catch
            {

            }
            cursor.Close();
        }

        /// <summary>
        /// Stores the favourite flag in ItemMetaData. Unlike UpdateMetaData, both the lookup and
        /// the update match on itemID alone, so every metadata row with that ID gets the new flag
        /// whatever its Album value.
        /// </summary>
        public void SetFavourite(int ItemID, bool Favourite)
        {
            ICursor cursor = null;
            SQLiteDatabase db = ReadableDatabase;

            cursor = db.Query("ItemMetaData", new string[] { "ViewCount" }, "itemID =? ", new string[] { ItemID.ToString() },
                null, null, null);

            int ViewCount = -1;

            if (cursor.MoveToFirst())
            {
                ViewCount = cursor.GetInt(0);
            }
            cursor.Close();

            try
            {
                if (ViewCount >= 0)
                {
                    ContentValues cv = new ContentValues();
                    cv.Put("Favourite", Convert.ToInt32(Favourite));

                    db.Update("ItemMetaData", cv, "itemID =? ", new string[] { ItemID.ToString() });
                }
                else
                {
                    // A new row starts with ViewCount 0, so marking a favourite does not count as
                    // a view. Because LastViewDate is filled here too, a story marked favourite
                    // before ever being viewed also passes the Recent filter in GetAudioStories.
                    ContentValues cv = new ContentValues();
                    cv.Put("ViewCount", 0);
                    cv.Put("ItemID", ItemID);
                    cv.Put("Favourite", Convert.ToInt32(Favourite));
                    cv.Put("LastViewDate", DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
                    this.Insert("ItemMetaData", cv);
                }
            }
            catch
            { }
            cursor.Close();
        }

        /// <summary>
        /// Loads a story's text fields and album names into a new TextItem and always records a
        /// view, even when no row matched. In that case the returned TextItem has default values.
        /// </summary>
        public TextItem GetTextStoryDetails(int StoryID)
        {
            SQLiteDatabase db = WritableDatabase;

            TextItem textItem = new TextItem();
            ICursor cursor = db.RawQuery("select StoryName, s.AlbumID, StoryText, s.Description, s.ImageID,AlbumName,  s.StoryNameHindi, s.DescriptionHindi, s.StoryTextHindi, AlbumNameHindi from Story S inner join Album A on A.albumid=s.albumid  where StoryID=" + StoryID.ToString(), null);


            if (cursor != null)
            {
                if (cursor.MoveToFirst())
                {
                    textItem.ItemName = cursor.GetString(0);
                    textItem.AlbumID = cursor.GetInt(1);
                    textItem.StoryText = cursor.GetString(2);
                    textItem.Description = cursor.GetString(3);
                    textItem.ItemImage = cursor.GetString(4);
                    textItem.ItemAlbumName = cursor.GetString(5);

                    textItem.ItemNameHindi = cursor.GetString(6);
                    textItem.DescriptionHindi = cursor.GetString(7);
                    textItem.StoryTextHindi = cursor.GetString(8);
                    textItem.ItemAlbumNameHindi = cursor.GetString(9);
                }

               cursor.Close();
            }
            UpdateMetaData(StoryID, 0);
            return textItem;
        }

        public IList<PlayList> GetPlayLists()
        {

            // Only playlists with an ID above 100 are listed. These are the ones AddPlayList
            // creates from 101 upward; lower IDs, such as the list ClearNewArrival empties, stay
            // hidden.
            ICursor cursor = ReadableDatabase.Query("PlayList", new string[] { "PlayListID", "PlayListName" }, "PlayListID>?", new string[] { "100" },
                      null, null, null, null);


            List<PlayList> PlayLists = new List<PlayList>();
            while (cursor.MoveToNext())
            {
                PlayLists.Add(new PlayList
                {
                    PlayListID = cursor.GetInt(0),
                    PlayListName = cursor.GetString(1)
                });
            }
        
            cursor.Close();
            return PlayLists;
        }

        public IList<PlayListItem> GetPlayListItems(int PlayListID)
        {
            // The inner joins drop any playlist entry whose story or album no longer exists, so
            // the result can be shorter than the PlayListItem rows for that list.
            ICursor cursor = ReadableDatabase.RawQuery("select P.PlayListItemID, P.PlayListID, S.StoryID, S.StoryName,A.AlbumID, A.AlbumName from PlayListItem P " +
                " inner join Story S on P.StoryID=S.StoryID inner join Album A on S.AlbumID=A.AlbumID where PlayListID=" + PlayListID.ToString(), null);


            List<PlayListItem> PlayListItems = new List<PlayListItem>();

            while (cursor.MoveToNext())
            {
                PlayListItems.Add(new PlayListItem
                {
                    PlayListItemID = cursor.GetInt(0),
                    PlayListID = cursor.GetInt(1),
                    StoryID = cursor.GetInt(2),
                    StoryName = cursor.GetString(3),
                    AlbumID = cursor.GetInt(4),
                    AlbumName = cursor.GetString(5)
                });
            }

                       cursor.Close();
            return PlayListItems;
        }

        /// <summary>
        /// Inserts a fixed row into Items, then notifies ItemsUpdated subscribers. Copying the
        /// event to a local first means the null check and the call use the same delegate even if a
        /// subscriber detaches in between.
        /// </summary>
        public void RaiseItemUpdated()
        {
            EventHandler handler = ItemsUpdated;
            EventArgs e = new EventArgs();

            SQLiteDatabase db = this.ReadableDatabase;
            ContentValues cv = new ContentValues();
            cv.Put("ItemID", 100);
            cv.Put("AlbumID", 1);
            cv.Put("ItemName", "testname");
            cv.Put("ItemNameHindi", "testname");
            this.Insert("Items", cv);

            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Appends a story to a playlist, taking the next ID as the highest existing PlayListItemID
        /// plus one. For example, if the highest is 7, the new row gets 8; an empty table gives 1.
        /// Returns false only if an exception is thrown.
        /// </summary>
        public bool AddPlayListItem(int StoryID, int PlayListID)
        {
            SQLiteDatabase db = WritableDatabase;
            int PlayListItemID = 0;

            try
            {
                ICursor cursor = db.RawQuery("select PlayListItemID from PlayListItem order by PlayListItemID desc limit 1", null);
                if (cursor != null)
                {
                    if (cursor.MoveToFirst())
                    {
                        PlayListItemID = cursor.GetInt(0);
                    }
                 cursor.Close();
                }
                PlayListItemID++;

                ContentValues cv = new ContentValues();
                cv.Put("PlayListItemID", PlayListItemID);
                cv.Put("StoryID", StoryID);
                cv.Put("PlayListID", PlayListID);


                db.Insert("PlayListItem", null, cv);
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// A positive PlayListID renames that playlist; zero or negative creates a new one. A
        /// rename returns true even if no row has that ID.
        /// </summary>
        public bool AddPlayList(string PlayListName, int PlayListID)
        {
            SQLiteDatabase db = WritableDatabase;
            int NextPlayListID = 0;

            if (PlayListID > 0)
            {
                try
                {
                    ContentValues cv = new ContentValues();
                    cv.Put("PlayListName", PlayListName);
                    db.Update("PlayList", cv, "PlayListID=?", new string[] { PlayListID.ToString() });
                    return true;
                }
                catch { return false; }
            }

            else
            {
                try
                {
                    ICursor cursor = db.RawQuery("select PlayListID from PlayList order by PlayListID desc limit 1", null);
                    if (cursor != null)
                    {
                        if (cursor.MoveToFirst())
                        {
                            NextPlayListID = cursor.GetInt(0);
                        }
                      cursor.Close();
                    }
                    // New IDs always start at 101 or higher. For example, an empty table or a
                    // highest ID of 50 gives 101, while a highest ID of 105 gives 106.
                    if (NextPlayListID > 100)
                        NextPlayListID++;
                    else
                        NextPlayListID = 101;

                    ContentValues cv = new ContentValues();
                    cv.Put("PlayListID", NextPlayListID);
                    cv.Put("PlayListName", PlayListName);

                    db.Insert("PlayList", null, cv);
                    return true;
                }
                catch { return false; }
            }
        }

        public bool DeletePlayListItem(int PlayListItemID)
        {
            SQLiteDatabase db = ReadableDatabase;
            try
            {
                db.Delete("PlayListItem", "PlaylistItemId=?", new string[] { PlayListItemID.ToString() });
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Removes the playlist row and then its entries. The two deletes are separate statements,
        /// not one transaction.
        /// </summary>
        public bool DeletePlayList(int PlayListID)
        {
            SQLiteDatabase db = ReadableDatabase;
            try
            {
                db.Delete("PlayList", "PlaylistId=?", new string[] { PlayListID.ToString() });
                db.Delete("PlayListItem", "PlaylistId=?", new string[] { PlayListID.ToString() });
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Empties playlist 2 by deleting its entries; the PlayList row itself is kept.
        /// </summary>
        public bool ClearNewArrival()
        {
            SQLiteDatabase db = ReadableDatabase;
            try
            {
                db.Delete("PlayListItem", "PlaylistId=?", new string[] { "2" });
                return true;
            }
            catch { return false; }
        }
        #endregion
    }
}
