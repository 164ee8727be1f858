/*
 * Seeds a freshly created SQLite database with fixed starting rows: text items, promoted apps,
 * menu entries, menu apps, preferences, one update-info row and one app-info row. Each method
 * takes an open SQLiteDatabase and runs literal INSERT statements through ExecSQL, so every named
 * table must already exist. ExecSQL throws SQLException when a statement fails, and nothing here
 * catches it. Several methods insert no rows at all.
 */
using Android.Content;
using Android.Database.Sqlite;
using Android.Widget;
using com.mibevo.skbh;
namespace com.mibevo.skbh.Classes
{
    public partial class DBHelper : SQLiteOpenHelper
    {
        /// <summary>
        /// Inserts five items, all in AlbumID 1. In these rows FileName ends with the album and
        /// item numbers, so ItemID 3 gets tere_shahar_ha_aaye_1_3.htm. Description,
        /// DescriptionHindi, ItemImage and Tags are empty strings rather than NULL.
        /// </summary>
        void InsertTextItems(SQLiteDatabase db)
        {
            // Values are spliced into SQL as single-quoted literals. A name containing an
            // apostrophe would have to write it as two quotes or the statement would fail.
            db.ExecSQL ("Insert into Items([ItemID],[AlbumID],[ItemName], [ItemNameHindi],  [Description], [DescriptionHindi], [ItemImage], [FileName], [Tags])VALUES(1,1,'Aate Di Chidiyaan','आटे दी चिडीयाँ','','','','aate_di_chidiyan_1_1.htm','')");
            db.ExecSQL ("Insert into Items([ItemID],[AlbumID],[ItemName], [ItemNameHindi],  [Description], [DescriptionHindi], [ItemImage], [FileName], [Tags])VALUES(2,1,'Beehi Di Baati','बीही दी बाटी','','','','beehi_di_batti_1_2.htm','')");
            db.ExecSQL ("Insert into Items([ItemID],[AlbumID],[ItemName], [ItemNameHindi],  [Description], [DescriptionHindi], [ItemImage], [FileName], [Tags])VALUES(3,1,'Tere Shahar haan aaye','तेरे शहर हाँ आए','','','','tere_shahar_ha_aaye_1_3.htm','')");
            db.ExecSQL ("Insert into Items([ItemID],[AlbumID],[ItemName], [ItemNameHindi],  [Description], [DescriptionHindi], [ItemImage], [FileName], [Tags])VALUES(4,1,'Mera Kamara','मेरा कमरा','','','','mera_kamra_1_4.htm','')");
            db.ExecSQL ("Insert into Items([ItemID],[AlbumID],[ItemName], [ItemNameHindi],  [Description], [DescriptionHindi], [ItemImage], [FileName], [Tags])VALUES(5,1,'Charitraheen','चरित्र हीन','','','','chritra_heen_1_5.htm','')");
		}
        /// <summary>
        /// Inserts seven promoted apps with explicit AppIDs, so their order here does not decide
        /// the keys. The IDs run 1, 4, 5, 2, 3, 7, 8, and no row uses 6.
        /// </summary>
        void InsertVideoApps(SQLiteDatabase db)
        {
            // The \t is a C# escape that puts a tab into the SQL text, and SQLite reads it as
            // whitespace.
            db.ExecSQL ("INSERT INTO [apps] ([AppID], [AppName], [AppPlayStoreID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppThumbnailURL]) VALUES \t(1, 'Hindi Kahaniyan', 'com.example.kahaniyan', 10, 25, 26, 'http://storyapps.example/images/apps/thumbnails/abthumb.gif')");
            db.ExecSQL ("INSERT INTO [apps] ([AppID], [AppName], [AppPlayStoreID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppThumbnailURL]) VALUES \t(4, 'Chanakya Niti', 'com.mibevo.cniti', 10, 18, 2, 'http://storyapps.example/images/apps/thumbnails/cniti_moreapps.gif')");
            // This row points at the package com.mibevo.skbh, the same name as this code's
            // namespace, so the app lists itself among the promoted apps.
            db.ExecSQL ("INSERT INTO [apps] ([AppID], [AppName], [AppPlayStoreID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppThumbnailURL]) VALUES \t(5, 'Shiv Kumar Batalvi', 'com.mibevo.skbh', 10, 24, 28, 'http://storyapps.example/images/apps/thumbnails/skbh_moreapps.gif')");
            db.ExecSQL ("INSERT INTO [apps] ([AppID], [AppName], [AppPlayStoreID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppThumbnailURL]) VALUES \t(2, 'Shri Ramcharitmanas', 'com.mibevo.srcm', 10, 2, 29, 'http://storyapps.example/images/apps/thumbnails/AppSRCM1.gif')");
            db.ExecSQL ("INSERT INTO [apps] ([AppID], [AppName], [AppPlayStoreID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppThumbnailURL]) VALUES \t(3, 'Dohe', 'com.mibevo.dohe', 10, 2, 29, 'http://storyapps.example/images/apps/thumbnails/Dohe_more_apps1.gif')");
            db.ExecSQL ("INSERT INTO [apps] ([AppID], [AppName], [AppPlayStoreID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppThumbnailURL]) VALUES \t(7, 'Funny Videos', 'com.mibevo.funnyvideos', 11, 27, 28, 'http://storyapps.example/images/apps/thumbnails/funnyvideos_moreapps.gif')");
            db.ExecSQL ("INSERT INTO [apps] ([AppID], [AppName], [AppPlayStoreID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [AppThumbnailURL]) VALUES \t(8, 'Old Punjabi Movies', 'com.mibevo.oldpunjabifilmaan', 31, 23, 1, 'http://storyapps.example/images/apps/thumbnails/opf.gif')");
        }
        /// <summary>
        /// Menu rows carry a GroupID, a MenuID and an OrderID. The regular entries use OrderIDs 1
        /// to 9. Settings, Share Us, Rate Us and Exit reuse their MenuID, from 9997 to 10000, as
        /// OrderID, so sorting by OrderID puts them after every other entry and Exit last.
        /// </summary>
        void InsertMenuItems(SQLiteDatabase db)
        {
            // Only the three group 1 rows use MenuType 0. Every other row uses 1.
            db.ExecSQL ("Insert into MenuItems(GroupID, MenuID, OrderID, MenuTitle, MenuTitleHindi, IconName, MenuType, IsSubMenu, AddToSubMenu)VALUES(1,101,1, 'Actors','कलाकार', '', 0, 0,0)");
            db.ExecSQL ("Insert into MenuItems(GroupID, MenuID, OrderID, MenuTitle, MenuTitleHindi, IconName, MenuType, IsSubMenu, AddToSubMenu)VALUES(1,102,2, 'Genre', 'सॅंग्रह', '', 0, 0,0)");
            db.ExecSQL ("Insert into MenuItems(GroupID, MenuID, OrderID, MenuTitle, MenuTitleHindi, IconName, MenuType, IsSubMenu, AddToSubMenu)VALUES(1,1000,3, 'All Movies', 'सारी फिल्में', '', 0, 0,0)");

            // The title 'Latest Movies' appears twice, under MenuIDs 201 and 301, each in its own
            // group and with its own Hindi title.
            db.ExecSQL ("Insert into MenuItems(GroupID, MenuID, OrderID, MenuTitle, MenuTitleHindi, IconName, MenuType, IsSubMenu, AddToSubMenu)VALUES(2,201,4, 'Latest Movies', 'फिल्में', '', 1, 0,0)");

            db.ExecSQL ("Insert into MenuItems(GroupID, MenuID, OrderID, MenuTitle, MenuTitleHindi, IconName, MenuType, IsSubMenu, AddToSubMenu)VALUES(3,301,5, 'Latest Movies', 'नई फिल्में', '', 1, 0,0)");
            db.ExecSQL ("Insert into MenuItems(GroupID, MenuID, OrderID, MenuTitle, MenuTitleHindi, IconName, MenuType, IsSubMenu, AddToSubMenu)VALUES(3,302,6, 'Recently Watched', 'हाल ही में देखी गई', '', 1, 0,0)");
            db.ExecSQL ("Insert into MenuItems(GroupID, MenuID, OrderID, MenuTitle, MenuTitleHindi, IconName, MenuType, IsSubMenu, AddToSubMenu)VALUES(3,303,7, 'Most Popular','सबसे लोकप्रिय', '', 1, 0,0)");
            db.ExecSQL ("Insert into MenuItems(GroupID, MenuID, OrderID, MenuTitle, MenuTitleHindi, IconName, MenuType, IsSubMenu, AddToSubMenu)VALUES(10000,10000,10000, 'Exit', 'बाहर जाएं', '', 1, 0,0)");
            db.ExecSQL ("Insert into MenuItems(GroupID, MenuID, OrderID, MenuTitle, MenuTitleHindi, IconName, MenuType, IsSubMenu, AddToSubMenu)VALUES(9999,9999,9999, 'Settings', 'विकल्प', '',  1, 0,0)");
            // Only this row and the two group 4 rows name an icon. All other rows leave IconName
            // empty.
            db.ExecSQL ("Insert into MenuItems(GroupID, MenuID, OrderID, MenuTitle, MenuTitleHindi, IconName, MenuType, IsSubMenu, AddToSubMenu)VALUES(9999,9997,9997, 'Share Us', 'ऐप को शेयर कीजिए', 'ic_action_share',  1, 0,0)");
            db.ExecSQL ("Insert into MenuItems(GroupID, MenuID, OrderID, MenuTitle, MenuTitleHindi, IconName, MenuType, IsSubMenu, AddToSubMenu)VALUES(9999,9998,9998, 'Rate Us', 'ऐप की रेटिंग दीजिए', '',  1, 0,0)");
            // The group 4 entries have the smallest MenuIDs, 11 and 12, but their OrderIDs of 8
            // and 9 still place them after group 3.
            db.ExecSQL ("Insert into MenuItems(GroupID, MenuID, OrderID, MenuTitle, MenuTitleHindi, IconName, MenuType, IsSubMenu, AddToSubMenu)VALUES(4,11,8, 'Full Screen Mode', 'पूरी स्क्रीन पर देखें', 'ic_action_crop_16_9',  1, 0,0)");
            db.ExecSQL ("Insert into MenuItems(GroupID, MenuID, OrderID, MenuTitle, MenuTitleHindi, IconName, MenuType, IsSubMenu, AddToSubMenu)VALUES(4,12,9, 'Cropped  Screen Mode', 'आधी स्क्रीन पर देखें', 'ic_action_filter_none',  1, 0,0)");
        }
        /// <summary>
        /// Inserts no rows, so whatever this seeds starts empty.
        /// </summary>
        void InsertItemMetaData(SQLiteDatabase db)
        {

        }
        void InsertMenuApps(SQLiteDatabase db)
        {
            // DisplayCount starts at zero for both menu apps.
            db.ExecSQL("Insert into MenuApps(AppID, AppName,  DisplayCount) Values (1, 'Hindi Kahaniyan',  0)");
            db.ExecSQL("Insert into MenuApps(AppID, AppName,  DisplayCount) Values (2, 'Shiv Kumar Batalvi Hindi',  0)");
        }

        /// <summary>
        /// Inserts no rows.
        /// </summary>
        void InsertAudioPlayLists(SQLiteDatabase db)
        {

        }
        /// <summary>
        /// Inserts no rows.
        /// </summary>
        void InsertAudioPlayListItems(SQLiteDatabase db)
        {

        }
        /// <summary>
        /// Each preference is a key/value pair, with the value stored as text. Readers must parse
        /// '0' and '1' themselves; here roaming connections start off and mobile-data connections
        /// start on.
        /// </summary>
        void InsertAudioPreferences(SQLiteDatabase db)
        {
            db.ExecSQL ("Insert into Preferences(PreferenceType, PreferenceValue)VALUES('ConnectWhileRoaming', '0')");
            db.ExecSQL ("Insert into Preferences(PreferenceType, PreferenceValue)VALUES('ConnectWithMobileData', '1')");
            db.ExecSQL ("Insert into Preferences(PreferenceType, PreferenceValue)VALUES('TextLanguage', '0')");
            db.ExecSQL ("Insert into Preferences(PreferenceType, PreferenceValue)VALUES('UpdateType', '0')");
            db.ExecSQL ("Insert into Preferences(PreferenceType, PreferenceValue)VALUES('PlayerType', '0')");
        }
        void InsertVideoUpdateInfo(SQLiteDatabase db)
        {
            // Writes the single update-info row. The Last*ID columns start at 1, PrevItemID at 0,
            // and the three deletion dates are empty strings. ChannelURL, UpdateURL and
            // AppSharingText hold their own column names as text. The column list mixes bracketed
            // and bare names, and SQLite accepts both.
            db.ExecSQL ("INSERT INTO [updateinfo] ([LatestVer], [LastGenreID], [LastAlbumID], [LastItemID], [OnlyAdmobInterstatial], [IntermediateAds], [ClosingAds], [GenreDeletionDate], [AlbumDeletionDate], [ItemDeletionDate], [YoutubeAPIKey], [APIURL], [PrevItemID], ChannelURL, UpdateURL, AppSharingText) VALUES \t('1.2.2', 1, 1, 1, 1, 1, 1, '', '', '', 'YOUR_YOUTUBE_API_KEY', 'http://storyapps.example/GetUpdates.svc',0, 'ChannelURL', 'UpdateURL', 'App Sharing Text')");

        }
        void InsertVideoAppInfo(SQLiteDatabase db)
        {
            // AppID 8 with LanguageID 31, PrimaryCategoryID 23 and SecondaryCategoryID 1 matches
            // the 'Old Punjabi Movies' row in apps. LastUpdateDate is stored as a US-style
            // month/day text timestamp, so comparing it as text will not give date order.
            db.ExecSQL ("INSERT INTO [appinfo] ([AppID], [CountryID], [LanguageID], [PrimaryCategoryID], [SecondaryCategoryID], [LastUpdateDate], [AppType], TTS, TextLanguage, TextMultipleLanguages, YouTubeLoadList) VALUES \t(8,0, 31, 23, 1, '1/14/2018 5:29:01 AM',0, 1, 0, 0, 0)");
        }
        /// <summary>
        /// Inserts no rows.
        /// </summary>
        void InsertAdItems(SQLiteDatabase db)
        {

        }
    }
}
