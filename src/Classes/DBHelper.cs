/*
 * Sets up the app's SQLite database. The Android SQLiteOpenHelper base opens the file at the
 * version given here and calls OnCreate only when the file does not exist yet. OnCreate first
 * builds the whole schema (CreateTables, then CreateAppInfo) and only then seeds rows through one
 * DBInsert instance, followed by countries and audio preferences. Each statement is a literal
 * string sent on its own through ExecSQL, with no parameters. Seed helpers for a few genre and
 * album rows, two count properties and an event sit alongside.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Database.Sqlite;
using Android.Database;

namespace com.mibevo.skbh.Classes
{
    public partial class DBHelper : SQLiteOpenHelper
    {
        /// <summary>
        /// File name handed to the base helper, which resolves it inside the app's private database
        /// directory.
        /// </summary>
        private const string APP_DATABASENAME = "com_mibevo_db.db3";
        /// <summary>
        /// Version handed to the base helper. When an existing file has a lower stored version,
        /// SQLiteOpenHelper calls OnUpgrade, not OnCreate. Because every table here uses IF NOT
        /// EXISTS, rerunning this schema never adds columns to tables that already exist.
        /// </summary>
        private const int APP_DATABASE_VERSION = 10;       
  
        Android.Content.Context context;

        /// <summary>
        /// A null cursor factory means default cursors. The base constructor does not open the
        /// file; that waits until the database is first requested.
        /// </summary>
        public DBHelper(Android.Content.Context ctx) : base(ctx, APP_DATABASENAME, null, APP_DATABASE_VERSION)
        {
            context = ctx;
        }
        /// <summary>
        /// The base helper runs this once, for a brand-new file, inside its own transaction. An
        /// exception from any step rolls back the whole setup, so no half-built schema is left. All
        /// tables are created before the first insert, because every seeding call depends on its
        /// tables existing.
        /// </summary>
        public override void OnCreate(SQLiteDatabase db)
        {
            // One DBInsert instance is shared by InsertData and InsertAppInfo below.
            DBInsert _Insert = new DBInsert();

            CreateTables(db);
            // The AppInfo table is created here so that InsertAppInfo at the next step has a table
            // to write into.
            CreateAppInfo(db);

            InsertData(db, _Insert);
            _Insert.InsertAppInfo(db);

            InsertCountries(db);
            InsertAudioPreferences(db);
        }

        /// <summary>
        /// Seeding calls run strictly in this order. A throw from any of them skips the rest and,
        /// inside OnCreate's transaction, undoes the earlier ones too.
        /// </summary>
        private void InsertData(SQLiteDatabase db, DBInsert _Insert)
        {
            _Insert.InsertGenres(db);
            _Insert.InsertAlbums(db);
            _Insert.InsertYoutubeItems(db);
            _Insert.InsertTextItems(db);
            _Insert.InsertAudioStories(db);

            _Insert.InsertUpdateInfo(db);
            _Insert.InsertLanguages(db);
            _Insert.InsertApps(db);

            //For Menu Items
            _Insert.InsertMenuItems(db);
            _Insert.InsertMenuApps(db);
        }

        /// <summary>
        /// Plain auto-properties; nothing in this class sets or stores them.
        /// </summary>
        public int NewOnlineStoryCount { get; set; }
        public int NewOfflineStoryCount { get; set; }
        
        /// <summary>
        /// IF NOT EXISTS makes each statement a no-op for a table that is already present, instead
        /// of an error. Declared lengths such as varchar(50) are not enforced by SQLite. They only
        /// give the column TEXT affinity, so longer strings are stored as-is.
        /// </summary>
        private void CreateTables(SQLiteDatabase db)
        {
            String _Command;

            //Create Table Genre
            _Command = "CREATE TABLE IF NOT EXISTS Genre(\r\n" +
                            "ID INTEGER PRIMARY KEY AUTOINCREMENT,\r\n" +
                            "GenreName varchar(50) NOT NULL,\r\n" +
                            "GenreID  INTEGER,\r\n" +
                            "GenreImage   varchar(50) NULL,\r\n" +
                            "GenreNameHindi Nvarchar(50),\r\n" +
                            "Description varchar(50),\r\n" +
                            "DescriptionHindi varchar(50),\r\n" +
                            "Mode Integer,\r\n" +
                            "SortType Integer,\r\n" +
                            "Deleted Integer  Default 0,\r\n"+
                            "ListingSource Integer)";
            // ID is the local AUTOINCREMENT key, while GenreID is a separate, non-unique column.
            // Two rows may therefore share a GenreID. Deleted falls back to 0 when an insert omits
            // it.
            db.ExecSQL(_Command);

            // Album rows point at a genre through the GenreID value. No foreign key is declared,
            // so an album whose GenreID matches no genre is still accepted.
            _Command = "CREATE TABLE IF NOT EXISTS Album(\r\n" +
                            "ID INTEGER PRIMARY KEY AUTOINCREMENT,\r\n" +
                            "AlbumID INTEGER,\r\n" +
                            "GenreID INTEGER,\r\n" +
                            "AlbumName varchar(50) NOT NULL,\r\n" +
                            "Description  varchar(100) NULL,\r\n" +
                            "AlbumImage   varchar(50) NULL,\r\n" +                            
                            "AlbumNameHindi NVarChar(100) NULL,\r\n" +
                            "DescriptionHindi NVarChar(200) NULL,\r\n" +                              
                            "Mode INTEGER,\r\n" +
                            "Deleted Integer Default 0,\r\n" +
                            "SearchTag Varchar(50),\r\n"+
                            "FileName Varchar(50))";                        
            // Album is created before Items and Story, though nothing in the schema enforces links
            // between them.
            db.ExecSQL(_Command);            

            //Create Story Item
            _Command = "Create Table If Not Exists Items(\r\n" +
                        "Id INTEGER PRIMARY KEY AUTOINCREMENT,\r\n" +
                        "ItemID INTEGER,\r\n" +
                        "AlbumId INTEGER,\r\n" +
                        "ItemName varchar(100),\r\n" +
                        "FileName varchar(100),\r\n" +
	                    "Description varchar(250),\r\n" +
	                    "ItemImage varchar(100),\r\n" +                       
	                    "ItemNameHindi varchar(250),\r\n" +
	                    "DescriptionHindi varchar(250),\t\r\n" +
                        "Tags varchar(1000))";
            // Column names in SQLite are case-insensitive, so AlbumId here and AlbumID elsewhere
            // match the same way in queries. The tab before the line break is just whitespace to
            // the parser.
            db.ExecSQL(_Command);

            // NVarChar(8000) does not cap StoryText; SQLite stores text of any length in a
            // TEXT-affinity column.
            _Command = "CREATE TABLE IF NOT EXISTS Story(\r\n" +
                            "Id INTEGER PRIMARY KEY AUTOINCREMENT,\r\n" +
                            "StoryID INTEGER,\r\n" +
                            "AlbumID INTEGER,\r\n" +                           
                            "StoryName TEXT NOT NULL,\r\n" +
                            "StoryText NVarChar(8000) NULL,\r\n" +
                            "Description  TEXT NULL,\r\n" +
                            "ImageID   varchar(50) NULL,\r\n" +
                            "FileSize  Varchar(10),\r\n" +
                            "FileDuration Varchar(10),\r\n" +
                            "StoryNameHindi NVarChar(50) NULL,\r\n" +
                            "DescriptionHindi NVarChar(200) NULL,\r\n" +
                            "StoryTextHindi NVarChar(8000) NULL,\r\n" +
                            "ListenCount INTEGER,\r\n" +                            
                            "Mode INTEGER,\r\n"+
                            "Tags varchar(1000))";
            // FileSize and FileDuration are text columns, so any numeric comparison on them works
            // on strings unless the values are cast.
            db.ExecSQL(_Command);            

            //Table for AppYoutubeItems
            _Command = "Create Table If Not Exists AppYoutubeItems(\r\n" +
                        "Id INTEGER PRIMARY KEY AUTOINCREMENT,\r\n" +
                        "ItemID INTEGER,\r\n" +
                        "AlbumID INTEGER,\r\n" +
                        "ItemTitle varchar(100),\r\n" +
                        "ChannelTitle varchar(100),\r\n" +
                        "PublishedAt varchar(20),\r\n" +
                        "VideoID varchar(50),\r\n" +
                        "DefaultThumbnail varchar(200),\r\n" +
                        "MediumThumbnail varchar(200),\r\n" +
                        "HighThumbnail varchar(200),\r\n" +
                        "MaxResThumbnail varchar(200),\r\n" +
                        "Duration varchar(20),\r\n" +
                        "Active INTEGER,\r\n" +
                        "AppItemOrderID INTEGER,\r\n" +
                        "ViewCount long,\r\n" +
                        "SubTitle varchar(500),\r\n" +
                        "Tags varchar(1000),\r\n" +
                        "ChannelID varchar(50))";
            // ViewCount is declared as long. Under SQLite's affinity rules that name contains none
            // of INT, CHAR, CLOB, TEXT, BLOB, REAL, FLOA or DOUB, so the column gets NUMERIC
            // affinity rather than INTEGER.
            db.ExecSQL(_Command);

            //Table for MetaData
            _Command = "Create Table If Not Exists ItemMetaData(\r\n" +
                        "ItemID Integer,\r\n" +
                        "ViewCount Integer,\r\n" +
                        "LastViewDate varchar(20),\r\n" +
                        "Favourite Integer,\r\n" +
                        "Album Integer)";
            // ItemMetaData has no primary key or unique constraint, so the table itself allows
            // several rows for the same ItemID.
            db.ExecSQL(_Command);

            //Table for Menu Item
            _Command = "Create Table If Not Exists MenuItems(\r\n" +
                        "MenuID Integer,\r\n" +
                        "GroupID Integer,\r\n" +
                        "OrderID Integer,\r\n" +
                         "MenuTitle varchar(50),\r\n" +
                         "MenuTitleHindi Nvarchar(100),\r\n" +
                         "IconName varchar(20),\r\n" +
                        "MenuType Integer,\r\n" +
                        "IsSubMenu Integer,\r\n" +
                        "AddToSubMenu Integer)";
            // MenuItems has no key either; MenuID values are whatever the inserting code supplies,
            // and duplicates are allowed.
            db.ExecSQL(_Command);

            //Menu Apps
            _Command = "Create Table If Not Exists MenuApps(\r\n" +
                         "ID INTEGER PRIMARY KEY AUTOINCREMENT,\r\n" +
                        "AppID INTEGER,\r\n" +
                        "AppName varchar(50),\r\n" +
                        "DisplayCount INTEGER  Default 0)";
            // DisplayCount defaults to 0, so an insert may give only AppID and AppName.
            db.ExecSQL(_Command);

            //Table for AdItems
            _Command = "Create Table If Not Exists AdItems(\r\n" +
                        "AdID INTEGER,\r\n" +
                        "TypeID INTEGER,\r\n" +
                        "AlternateDisplay INTEGER,\r\n" +
                        "PositionID INTEGER,\r\n" +
                        "AdText varchar(100),\r\n" +
                        "ImageURL varchar(250),\r\n" +
                        "ImageURLLarge varchar(250),\r\n" +
                        "TargetURL varchar(250),\r\n" +
                        "IFrameText varchar(250),\r\n" +
                        "EndDate varchar(20),\r\n" +
                        "ViewCount Integer  Default 0,\r\n" +
                        "ClickCount Integer  Default 0)";
            // ViewCount and ClickCount default to 0, so a new ad row starts with zero counts
            // unless values are given. EndDate is stored as text.
            db.ExecSQL(_Command);
            
            //Table for Apps
            _Command = "Create Table If Not Exists Apps(\r\n" +
                        "ID INTEGER PRIMARY KEY AUTOINCREMENT,\r\n" +
                        "AppID INTEGER,\r\n" +
                        "AppName varchar(50),\r\n" +
                        "AppPlayStoreID varchar(250),\r\n" +
                        "LanguageID INTEGER,\r\n" +
                        "PrimaryCategoryID INTEGER,\r\n" +
                        "SecondaryCategoryID INTEGER,\r\n" +
                        "AppThumbnailURL varchar(250),\r\n" +
                        "DisplayCount INTEGER  Default 0,\r\n" +
                        "Deleted Integer  Default 0,\r\n" +
                        "Clicked Integer Default 0,\r\n" +
                        "HardDeleted Integer Default 0)";
            // DisplayCount, Deleted, Clicked and HardDeleted all default to 0 when an insert
            // leaves them out.
            db.ExecSQL(_Command);           

            // Some fragments end in a comma with no line break. SQL needs only the comma between
            // column definitions, so the joined string still parses. Defaults apply to omitted
            // columns, for example AdTimeInterval 20 and ClosingAds 1.
            _Command = "CREATE TABLE IF NOT EXISTS UpdateInfo(\r\n" +
                        "LatestVer VARCHAR(10) NULL," +
                        "LastAppID INTEGER Default 0," +
                        "LastGenreID INTEGER Default 0," +
                        "LastAlbumID INTEGER Default 0,\r\n" +
                        "LastItemID Integer Default 0,\r\n" +
                        "OnlyAdmobInterstatial INTEGER Default 1,\r\n" +
                        "InterMediateAds INTEGER Default 0,\r\n"+
                        "ClosingAds Integer Default 1,\r\n" +
                        "GenreDeletionDate VARCHAR(20) NULL," +
                        "AlbumDeletionDate VARCHAR(20) NULL," +
                        "ItemDeletionDate VARCHAR(20) NULL," +
                        "LastUpdateDate VARCHAR(20) NULL," +
                        "SessionCount INTEGER Default 0," +
                        "RatingsGiven INTEGER Default 0,\r\n" +
                        "YoutubeAPIKey varchar(50),\r\n" +
                        "APIURL varchar(250),\r\n" +
                        "AdTimeInterval Integer Default 20,\r\n" +
                        "PrevItemID Integer Default 0,\r\n" +
                        "ChannelURL  varchar(250),\r\n"+
                        "UpdateURL varchar(250),\r\n" +
                        "AppSharingText Nvarchar(1000),\r\n" +
                        "DeletedApps Varchar(500) Null)";
            db.ExecSQL(_Command);
            
            //Country Info Table
            _Command = "CREATE TABLE IF NOT EXISTS Countries(\r\n" +
                        "Id INTEGER PRIMARY KEY," +
                        "CountryID Integer," +
                        "CountryName varchar)";
            // Id INTEGER PRIMARY KEY without AUTOINCREMENT becomes an alias for the rowid. After
            // the highest row is deleted its Id can be handed out again, unlike the AUTOINCREMENT
            // tables above. CountryName has TEXT affinity from varchar.
            db.ExecSQL(_Command);

            //Audio Language Info Table
            _Command = "CREATE TABLE IF NOT EXISTS AppLanguages(\r\n" +
                        "LanguageID INTEGER," +
                        "Language varchar(50)," +
                        "LanguageText nvarchar(100))";
            // AppLanguages has no key, so a LanguageID may appear more than once.
            db.ExecSQL(_Command);
          
            //Table for User Preferences
            _Command = "CREATE TABLE IF NOT EXISTS Preferences(\r\n" +
                        "Id INTEGER PRIMARY KEY AUTOINCREMENT,\r\n" +
                        "PreferenceType Text," +
                        "PreferenceValue Text)";
            // Preferences stores free-form type/value text pairs. Nothing makes PreferenceType
            // unique, so a second insert of the same type adds a row instead of replacing the
            // first.
            db.ExecSQL(_Command);

            //Tables for Playlists and their stories
            _Command = "CREATE TABLE IF NOT EXISTS PlayList(\r\n" +
                        "PlayListID INTEGER,\r\n" +
                        "PlayListName varchar(50))";
            // PlayList has no generated key; PlayListID must be supplied by the inserting code.
            db.ExecSQL(_Command);

            // PlayListItem links a PlayListID to a StoryID. Neither column is constrained, so
            // entries can point at playlists or stories that do not exist.
            _Command = "CREATE TABLE IF NOT EXISTS PlayListItem(\r\n" +
                        "PlayListItemID INTEGER,\r\n" +
                        "PlayListID INTEGER,\r\n" +
                        "StoryID INTEGER)";
            db.ExecSQL(_Command);
        }
       
        /// <summary>
        /// Kept as its own step, but OnCreate calls it right after CreateTables and before any
        /// seeding.
        /// </summary>
        private void CreateAppInfo(SQLiteDatabase db)
        {
            // The trailing space before the closing parenthesis is only whitespace. Most columns
            // here have no NULL clause, so they default to NULL when left out.
            string _Command = "CREATE TABLE IF NOT EXISTS AppInfo(\r\n" +
                        "AppID integer," +
                        "CountryID integer," +                        
                        "LanguageID integer," +
                        "PrimaryCategoryID integer," +
                        "SecondaryCategoryID integer," +
                        "MoreAppsCount integer," +
                        "LastUpdateDate VARCHAR(20) NULL," +
                        "AppType integer," +
                        "TTS integer,"+
                        "TextLanguage integer," +
                        "TextMultipleLanguages integer," +
                        "YouTubeLoadList integer," +
                        "AppName VARCHAR(50) " +                        
                        ")";
            db.ExecSQL(_Command);
        }
  
        #region For Music App
        /// <summary>
        /// A field-like event. With no subscribers it holds null, so any code raising it has to
        /// check for that first.
        /// </summary>
        public event EventHandler ItemsUpdated;

        #endregion

        #region "Insert Genres, Albums"
        /// <summary>
        /// Inserts two genre rows, with GenreID 1 and 2. Both have Mode 0, ListingSource 0 and
        /// Deleted 0; the first has SortType 2 and the second SortType 0. Values are spliced into
        /// the SQL text, so a single quote inside a name would have to be doubled.
        /// </summary>
        private void InsertVideoGenres(SQLiteDatabase db)
        {
            String _CommandText;
            // SQLite accepts square-bracket identifiers, so [Genre] and [GenreID] mean Genre and
            // GenreID. The Hindi column gets the localized name, and the description and image
            // columns get empty strings.
            _CommandText = "INSERT INTO [Genre] ([GenreID], [GenreName],[GenreNameHindi],[Description],[DescriptionHindi],[GenreImage], [Mode], [SortType],[ListingSource], [Deleted]) VALUES \t(1, 'Punjabi Movies', 'ਪੰਜਾਬੀ ਫਿਲਮਾਂ','','','',0,2,0,0)";
            db.ExecSQL(_CommandText);
            _CommandText = "INSERT INTO [Genre] ([GenreID], [GenreName],[GenreNameHindi],[Description],[DescriptionHindi],[GenreImage], [Mode], [SortType],[ListingSource], [Deleted]) VALUES \t(2, 'Actors', 'ਕਲਾਕਾਰ','','','',0,0,0,0)";
            db.ExecSQL(_CommandText);                        
        }
        /// <summary>
        /// Inserts five album rows with AlbumIDs 5, 1, 2, 4 and 7, in that order. The first belongs
        /// to GenreID 1 and the other four to GenreID 2, matching the GenreID values seeded above.
        /// </summary>
        private void InsertVideoAlbums(SQLiteDatabase db)
        {
            String _CommandText;
            // On an empty table, AUTOINCREMENT gives these rows ID 1 to 5 in insertion order. This
            // row therefore gets ID 1 while its AlbumID is 5, so lookups must use the right
            // column.
            _CommandText = "INSERT INTO [Album] ([AlbumID], [GenreID], [AlbumName], [AlbumNameHindi], [Description], [DescriptionHindi], [AlbumImage], [Mode], [SearchTag], [FileName], [Deleted]) values (5, 1, 'Punjabi Movies', 'ਪੰਜਾਬੀ ਫਿਲਮਾਂ', 'Description', '', 'Image', 0, 'Punjabi Movies', '',0)";
            db.ExecSQL(_CommandText);
            // Mode differs across these rows (1 here, 2 in the next one, 0 in the others), and
            // SearchTag repeats the album name.
            _CommandText = "INSERT INTO [Album] ([AlbumID], [GenreID], [AlbumName], [AlbumNameHindi], [Description], [DescriptionHindi], [AlbumImage], [Mode], [SearchTag], [FileName], [Deleted]) values (1, 2, 'Jimmy Shergill', 'ਜਿਮ੍ਮੀ ਸ਼ੇਰਗਿੱਲ', 'Description', '', 'Image', 1, 'Jimmy Shergill', '',0)";
            db.ExecSQL(_CommandText);
            _CommandText = "INSERT INTO [Album] ([AlbumID], [GenreID], [AlbumName], [AlbumNameHindi], [Description], [DescriptionHindi], [AlbumImage], [Mode], [SearchTag], [FileName], [Deleted]) values (2, 2, 'Kanwaljit Singh', 'ਕੰਵਲਜੀਤ ਸਿੰਘ', 'Description', '', 'Image', 2, 'Kanwaljit Singh', '',0)";
            db.ExecSQL(_CommandText);
            _CommandText = "INSERT INTO [Album] ([AlbumID], [GenreID], [AlbumName], [AlbumNameHindi], [Description], [DescriptionHindi], [AlbumImage], [Mode], [SearchTag], [FileName], [Deleted]) values (4, 2, 'Deep Dhillon', 'ਡੀਪ ਢਿੱਲੋਂ', 'Description', '', 'Image', 0, 'Deep Dhillon', '',0)";
            db.ExecSQL(_CommandText);
            // Last seeded album. Deleted is written explicitly as 0, the same as the column
            // default.
            _CommandText = "INSERT INTO [Album] ([AlbumID], [GenreID], [AlbumName], [AlbumNameHindi], [Description], [DescriptionHindi], [AlbumImage], [Mode], [SearchTag], [FileName], [Deleted]) values (7, 2, 'Aditi Govitrikar', 'ਆਦਿਤੀ ਗੋਵਿਟਰੀਕਰ', 'Description', '', 'Image', 0, 'Aditi Govitrikar', '',0)";
            db.ExecSQL(_CommandText);
        }
    
        #endregion "Insert Genres, Albums"
    }
}
