/*
 * Reads and writes the app's SQLite tables for text items, stories, promoted apps, preferences and
 * the single UpdateInfo settings row. Each list method maps a list type and a sort setting to a
 * query, reads the cursor into model objects by column index, and closes it. Several methods
 * depend on shared static settings or fill them. StaticProperties.Mode filters story queries, and
 * FetchPreferences and GetUpdateInfo copy stored values into StaticProperties, AppInfo and
 * Drivers. UpdateAudioStories inserts synced stories and moves UpdateInfo.PrevItemID, which the
 * UpdateList queries and GetUnListenedStoryCount then use as the lower bound for new stories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Database;
using Android.Database.Sqlite;
using System.Json;
using Android.Views;
using Android.Widget;
using Android.Media;

namespace com.mibevo.skbh.Classes
{
    public partial class DBHelper : SQLiteOpenHelper
    {

        #region fetch data functions

        /// <summary>
        /// Returns items for one list type, and for Favourite and Recent also returns album
        /// entries. Album entries are read by a second query from Album joined to ItemMetaData and
        /// can be told apart because their ItemID is -1.
        /// </summary>
        public IList<TextItem> GetTextItems(int AlbumID,  ItemListType ListType, ListSorting SortType, string SearchTags)
        {
            ICursor c = null;
            SQLiteDatabase db = ReadableDatabase;

            string OrderBy = string.Empty;

            // The sort setting only affects the All, ThreeDImages and AlbumTag branches. The other
            // branches use their own fixed ORDER BY, and an unmatched value falls back to newest
            // ItemID first.
            if (SortType == ListSorting.ItemOrderIDDesc)
                OrderBy = "ItemID Desc";
            else if (SortType == ListSorting.ItemOrderIDAsc)
                OrderBy = "ItemID Asc";
            else if (SortType == ListSorting.TitleAsc)
                OrderBy = "ItemName Asc";
            else if (SortType == ListSorting.TitleDesc)
                OrderBy = "ItemName Desc";
            else
                OrderBy = "ItemID Desc";
            
            // The Query-based branches return columns in this order, and the reader at 87 uses
            // indexes 0 to 9 positionally, so the order here must stay aligned with it.
            string[] Columns = new string[] { "AlbumID", "ItemID", "ItemName", "FileName", "Description", "ItemImage", "ItemNameHindi", "DescriptionHindi", "Tags", "ItemName" };
            // A left join keeps items that have no ItemMetaData row yet, so the tag search also
            // finds items that were never viewed.
            string SelectStatement = "select AlbumID, I.ItemID, ItemName, [FileName], Description, ItemImage, ItemNameHindi, DescriptionHindi, Tags, D.LastViewDate from Items I left  join ItemMetaData D on I.Itemid = D.Itemid";

			// An inner join keeps only items that already have a metadata row. The callers add
			// D.Album=0 because ItemMetaData.Itemid holds both item IDs and album IDs, and that
			// flag tells them apart.
			string FavSelectStatement = "select AlbumID, I.ItemID, ItemName, [FileName], Description, ItemImage, ItemNameHindi, DescriptionHindi, Tags, D.LastViewDate from Items I inner  join ItemMetaData D on I.Itemid = D.Itemid";
            // Album rows are matched on A.AlbumID = D.Itemid. The column order 0 to 7 here is what
            // the second reader at 106 expects.
            string AlbumSelectStatement = "select AlbumID, AlbumName, [FileName], Description, AlbumImage, AlbumNameHindi, DescriptionHindi, D.LastViewDate from Album A inner join ItemMetaData D on A.AlbumID = D.Itemid";

            if (ListType == ItemListType.All)
            {
                c = db.Query("Items", Columns, null, null, null, null, OrderBy);
            }
            else if (ListType == ItemListType.ThreeDImages)
            {
                // Only the items of the given album are returned, using the caller's sort order.
                c = db.Query("Items", Columns, "AlbumID=?", new string[] { AlbumID.ToString() },null, null, OrderBy);
            }
            // The newest items
            else if (ListType == ItemListType.LatestStories)
            {
                // The newest 20 items by ItemID are returned, regardless of SortType; the "20"
                // argument is the query's limit.
                c = db.Query("Items", Columns, null, null, null, null, "ItemID Desc", "20");
            }

                // Favourites
            else if (ListType == ItemListType.Favourite)
            {
                // check D.Favourite=1
                c = db.RawQuery(FavSelectStatement + " where D.Album=0 and Favourite=1 order by I.ItemID desc", null);    
            }

                // Most viewed
            else if (ListType == ItemListType.MostViewed)
            {
                // The top 20 items are ranked by view count, and only items with a metadata row
                // can appear.
                c = db.RawQuery(FavSelectStatement + " where D.Album=0 order by D.ViewCount desc limit 20", null);
            }

                // Recently viewed
            else if (ListType == ItemListType.Recent)
            {
                // Binding an empty string drops rows whose LastViewDate is ''. Rows where it is
                // NULL also drop out, because in SQL the comparison NULL != '' is not true.
                c = db.RawQuery(FavSelectStatement + " where D.Album=0 and LastViewDate!=? order by D.LastViewDate desc limit 20", new string[] { string.Empty });
            }
            else if (ListType == ItemListType.AlbumTag)
            {
                // SearchTags is wrapped in % signs so any substring of the Tags column matches.
                // For example, "king" matches "lion,king,forest".
                string WhereCondition = " where Tags like ? ";
                // OrderBy is concatenated rather than bound, but it only ever holds one of the
                // fixed strings chosen above.
                SelectStatement = SelectStatement + WhereCondition + " order by " + OrderBy;
                c = db.RawQuery(SelectStatement, new string[] { "%" + SearchTags + "%" });
            }

            List<TextItem> Items = new List<TextItem>();
            while (c.MoveToNext())
            {
                // The indexes follow the column order of both the Columns array and the select
                // statements. Tags and the tenth column fill Tags and LastViewDate.
                Items.Add(new TextItem { AlbumID = c.GetInt(0), ItemID = c.GetInt(1), ItemName = c.GetString(2), FileName = c.GetString(3), Description = c.GetString(4), ItemImage = c.GetString(5), ItemNameHindi = c.GetString(6), DescriptionHindi = c.GetString(7), Tags = c.GetString(8), LastViewDate = c.GetString(9) });
            }

            // If user has selected favorite story type,fetch favorite stories also
            if (ListType == ItemListType.Favourite)
            {
                // check D.Favourite=1
                c.Close();
                // After the item rows, favourite albums are queried so that both kinds appear in
                // one list, with items first.
                c = db.RawQuery(AlbumSelectStatement + " where D.Album=1 and Favourite=1 order by A.AlbumID desc", null);
            }
            else if (ListType == ItemListType.Recent)
            {
                c.Close();
                // Recently viewed albums are queried with the same empty-string filter as the
                // items, capped at 20.
                c = db.RawQuery(AlbumSelectStatement + " where D.Album=1 and LastViewDate!=? order by D.LastViewDate desc limit 20", new string[] { string.Empty });
            }


            // For list types other than Favourite and Recent, the cursor was already read to its
            // end above, so this loop adds nothing.
            while (c.MoveToNext())
            {
                // ItemID -1 is the marker for an album entry. Tags is left unset because the album
                // query does not select it.
                Items.Add(new TextItem { AlbumID = c.GetInt(0), ItemID = -1, ItemName = c.GetString(1), FileName = c.GetString(2), Description = c.GetString(3), ItemImage = c.GetString(4), ItemNameHindi = c.GetString(5), DescriptionHindi = c.GetString(6), LastViewDate = c.GetString(7) });
            }

            c.Close();

            // For recent story type, sort by last view date
            if (ListType == ItemListType.Recent)
            {
                // Items and albums each contribute up to 20 rows, so up to 40 entries are merged
                // here. They are re-sorted by LastViewDate compared as strings with the default
                // comparer, which is chronological only when dates are stored in a sortable text
                // form.
                return Items.OrderByDescending(o => o.LastViewDate).ToList();
            }

            return Items;           
        }




        /// <summary>
        /// Reads one item together with its album names, then calls UpdateMetaData(ItemID, 0) on
        /// every call, even when no row was found. Because of the inner join, an item whose album
        /// row is missing comes back as a TextItem with default values.
        /// </summary>
        public TextItem GetTextItemDetails(int ItemID)
        {
            ICursor c = null;
           
            c = ReadableDatabase.RawQuery("select I.AlbumID, I.ItemID, ItemName, I.[FileName], I.Description, ItemImage, ItemNameHindi, I.DescriptionHindi, Tags, A.AlbumName, A.AlbumNameHindi from Items I inner join Album A on I.Albumid = A.Albumid where I.itemID =? ", new string[] { ItemID.ToString() });

            TextItem txtItem = new TextItem();
            // Only the first row is read; ItemID is expected to identify a single item.
            if (c.MoveToFirst())
            {
                txtItem.AlbumID = c.GetInt(0);
                txtItem.ItemID = c.GetInt(1);
                txtItem.ItemName = c.GetString(2);
                txtItem.FileName = c.GetString(3);
                txtItem.Description = c.GetString(4);
                txtItem.ItemImage = c.GetString(5);
                txtItem.ItemNameHindi = c.GetString(6);
                txtItem.DescriptionHindi = c.GetString(7);
                txtItem.Tags = c.GetString(8);
                txtItem.ItemAlbumName = c.GetString(9);
                txtItem.ItemAlbumNameHindi = c.GetString(10);
                
            }
            c.Close();
            
           
            UpdateMetaData(ItemID, 0);
            return txtItem;
        }


        /// <summary>
        /// Builds the bound-parameter list for an IN clause, such as "?,?,?" for len 3. The
        /// StringBuilder capacity of 2*len-1, here 5, is exactly the final length.
        /// </summary>
        private string makePlaceholders(int len)
        {
            // A value of zero or less would produce "IN ()", so it is rejected with an exception
            // instead.
            if (len < 1)
            {
                // It will lead to an invalid query anyway ..
                throw new Java.Lang.RuntimeException("No placeholders");
            }
            else
            {
                StringBuilder sb = new StringBuilder(len * 2 - 1);
                sb.Append("?");
                for (int i = 1; i < len; i++)
                {
                    sb.Append(",?");
                }
                return sb.ToString();
            }
        }



        /// <summary>
        /// Builds the promoted-app list. The first entry is at most one current featured ad,
        /// followed by rows from Apps picked by least display count. When Type is nonzero, every
        /// other app is returned unfiltered. When Type is 0, deleted and clicked apps are skipped,
        /// the list is capped at about 11 entries, and the display counts of the chosen apps are
        /// then raised so the next call rotates to other apps.
        /// </summary>
        public IList<App> GetMoreApps(int Type)
        {

            ICursor curMoreApp = null;
            SQLiteDatabase db = null;
            StringBuilder sbIDs = null;
            List<App> Apps = null;
            // AppCount includes the featured entry, and the tier limits below are computed from
            // it.
            short AppCount = 0; ;
            try
            {
                db = ReadableDatabase;
                sbIDs = new StringBuilder();
                Apps = new List<App>();

                // Only one featured app is taken. An end date of '1980-01-01' means the ad has no
                // end date; otherwise the stored yyyy-MM-dd date is compared as a string with
                // today's date in the same form.
                curMoreApp = db.Query("AdItems", new string[] { "AdText", "TargetURL", "ImageURL" }, "TypeID=? and PositionID=? and (enddate='1980-01-01' or endDate>=?)", new string[] { Convert.ToInt16(AdType.App).ToString(), Convert.ToInt16(AdPosition.Featured).ToString(), DateTime.UtcNow.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) },null,null,null,"1");
                // The query's limit of "1" means at most one featured row is added.
                if (curMoreApp.Count > 0)
                {
                    while (curMoreApp.MoveToNext())
                    {
                        // For the featured ad, TargetURL is stored as AppPlayStoreID and ImageURL
                        // as the thumbnail. AppID is not set, so the ad's ID never enters sbIDs.
                        Apps.Add(new App { AppName = curMoreApp.GetString(0), AppPlayStoreID = curMoreApp.GetString(1), AppThumbnailURL = curMoreApp.GetString(2), FeaturedApp = 1 });
                        AppCount++;
                    }
                }
                curMoreApp.Close();


                if (Type != 0)
                {
                    // This branch has no deleted, clicked or count cap filter. Its IDs do reach
                    // sbIDs, but the display-count update at 236 only runs in the Type 0 branch.
                    curMoreApp = db.RawQuery("select AppID, AppName, AppPlayStoreID, AppThumbnailURL, DisplayCount  from Apps where AppID!=? order by displaycount asc", new string[] { AppInfo.AppID.ToString() });
                    AppCount = AddMoreAppsToList(curMoreApp, Apps, sbIDs, AppCount);
                }
                else
                {
                    // When the configured number of more-apps fits in the space left, the 10
                    // least-shown apps are taken without any category preference. For example, a
                    // MoreAppsCount of 8 with one featured entry gives 8 <= 9, so this branch runs
                    // and the list holds up to 11 entries.
                    if (AppInfo.MoreAppsCount <= (10 - AppCount))
                    {
                        curMoreApp = db.RawQuery("select AppID, AppName, AppPlayStoreID, AppThumbnailURL, DisplayCount  from Apps where AppID!=? and deleted = 0 and clicked = 0 order by displaycount asc limit ?", new string[] { AppInfo.AppID.ToString(), "10" });
                        AppCount = AddMoreAppsToList(curMoreApp, Apps, sbIDs, AppCount);
                    }
                    else
                    {
                        // The first tier is the primary category in the app's language, filling
                        // the list up to 7 entries. With one featured entry the limit is 6; with
                        // none it is 7.
                        curMoreApp = db.RawQuery("select AppID, AppName, AppPlayStoreID, AppThumbnailURL, DisplayCount  from Apps where AppID!=? and deleted = 0 and clicked = 0 and PrimaryCategoryID=? and LanguageID=? order by displaycount asc limit ?", new string[] { AppInfo.AppID.ToString(), AppInfo.PrimaryCategoryID.ToString(), AppInfo.LanguageID.ToString(), (7 - AppCount).ToString() });
                        AppCount = AddMoreAppsToList(curMoreApp, Apps, sbIDs, AppCount);

                        // The second tier is the secondary category, matched against the
                        // PrimaryCategoryID column, filling the list up to 9 entries. Since
                        // AppCount is at most 7 here, the limit is at least 2.
                        curMoreApp = db.RawQuery("select AppID, AppName, AppPlayStoreID, AppThumbnailURL, DisplayCount  from Apps where AppID!=? and deleted = 0 and clicked = 0 and PrimaryCategoryID=? and LanguageID=? order by displaycount asc limit ?", new string[] { AppInfo.AppID.ToString(), AppInfo.SecondaryCategoryID.ToString(), AppInfo.LanguageID.ToString(), (9 - AppCount).ToString() });
                        AppCount = AddMoreAppsToList(curMoreApp, Apps, sbIDs, AppCount);

                        // The third tier is any other category in the same language, filling the
                        // list up to 11 entries. AppCount is at most 9 here, so the limit is at
                        // least 2.
                        curMoreApp = db.RawQuery("select AppID, AppName, AppPlayStoreID, AppThumbnailURL, DisplayCount  from Apps where AppID!=? and deleted = 0 and clicked = 0 and PrimaryCategoryID!=? and PrimaryCategoryID!=? and LanguageID=? order by displaycount asc limit ?", new string[] { AppInfo.AppID.ToString(), AppInfo.PrimaryCategoryID.ToString(), AppInfo.SecondaryCategoryID.ToString(), AppInfo.LanguageID.ToString(), (11 - AppCount).ToString() });
                        AppCount = AddMoreAppsToList(curMoreApp, Apps, sbIDs, AppCount);

                        // If the list is still short, it is filled up to 11 entries from apps in
                        // other categories and other languages.
                        if (AppCount < 11)
                        {
                            curMoreApp = db.RawQuery("select AppID, AppName, AppPlayStoreID, AppThumbnailURL, DisplayCount  from Apps where AppID!=? and deleted = 0 and clicked = 0 and PrimaryCategoryID!=? and PrimaryCategoryID!=? and LanguageID!=? order by displaycount asc limit ?", new string[] { AppInfo.AppID.ToString(), AppInfo.PrimaryCategoryID.ToString(), AppInfo.SecondaryCategoryID.ToString(), AppInfo.LanguageID.ToString(), (11 - AppCount).ToString() });
                            AppCount = AddMoreAppsToList(curMoreApp, Apps, sbIDs, AppCount);
                        }
                    }

                    // sbIDs ends with a trailing comma, for example "12,15,". A length above 1
                    // means at least one ID was collected, and the comma is removed to give
                    // "12,15".
                    if (sbIDs.Length > 1)
                    {
                        sbIDs.Remove(sbIDs.Length - 1, 1);
                        // The IDs are concatenated into the SQL rather than bound. They come from
                        // integer columns read by AddMoreAppsToList, so the text holds only digits
                        // and commas.
                        db.ExecSQL("update Apps set displaycount = displaycount+1 where AppID in (" + sbIDs.ToString() + ")");
                    }
                }

               
                return Apps;
            }
            catch (Exception ex)
            {
                // Any failure returns whatever has been collected so far. If the failure happens
                // before the list is created, null is returned.
                return Apps;
            }
            finally
            {
                // Cursors are also closed by AddMoreAppsToList. This close covers a cursor left
                // open when an exception is thrown.
                if (curMoreApp != null)
                    curMoreApp.Close();
                // The returned reference is already taken before the finally block runs, so
                // clearing these locals does not affect what the caller receives.
                sbIDs = null;
                Apps = null;
            }
        }



        /// <summary>
        /// Returns Story objects for a list type. Unlike GetTextItems, the sort order comes from
        /// StaticProperties.AlbumSortType and is only applied in the AlbumTag branch.
        /// </summary>
        public IList<Story> GetStories(int AlbumID, ItemListType ListType, string SearchTags)
        {
            ICursor c = null;
            SQLiteDatabase db = ReadableDatabase;
            string OrderBy;
            if (StaticProperties.AlbumSortType == ListSorting.ItemOrderIDDesc)
                OrderBy = "StoryID Desc";
            else if (StaticProperties.AlbumSortType == ListSorting.ItemOrderIDAsc)
                OrderBy = "StoryID Asc";
            else if (StaticProperties.AlbumSortType == ListSorting.TitleAsc)
                OrderBy = "StoryName Asc";
            else if (StaticProperties.AlbumSortType == ListSorting.TitleDesc)
                OrderBy = "StoryName Desc";
            else
                OrderBy = "StoryID Desc";

            // Both joins are left joins, so stories with no metadata row or no album row are still
            // listed, with NULL album names.
            string selectStatement = "select s.AlbumID, StoryID, StoryName, s.ImageID, FileSize, FileDuration, StoryNameHindi, s.DescriptionHindi, StoryTextHindi, a.AlbumName, a.AlbumNameHindi,  s.Mode, s.Tags, D.Favourite  from Story S left join ItemMetaData D on S.storyid = D.Itemid left join Album A on S.AlbumID=A.AlbumID";
			// Inner joins keep only stories that have both a metadata row and an album row. This
			// statement is used for the favourite, most viewed and recent lists.
			string FavSelectStatement = "select s.AlbumID, StoryID, StoryName, s.ImageID, FileSize, FileDuration, StoryNameHindi, s.DescriptionHindi, StoryTextHindi, a.AlbumName, a.AlbumNameHindi,  s.Mode, s.Tags, D.Favourite  from Story S inner join ItemMetaData D on S.storyid = D.Itemid inner join Album A on S.AlbumID=A.AlbumID";

            // Show stories as per album
            if (ListType == ItemListType.ThreeDImages)
            {
                // For an int-backed enum, GetHashCode returns the numeric value, so the stored
                // Mode integer is compared with the current mode. AudioAndText stories are always
                // included alongside the current mode.
                c = db.RawQuery(selectStatement + " where s.albumid=?  and (s.Mode=? or s.Mode=?) order by storyid desc", new string[] { AlbumID.ToString(), StaticProperties.Mode.GetHashCode().ToString(), AppMode.AudioAndText.GetHashCode().ToString() });
            }

            // Show favourite stories
            else if (ListType == ItemListType.Favourite)
            {
                c = db.RawQuery(FavSelectStatement + " where D.Favourite=1 order by S.StoryID desc", null);
            }

            // Most viewed stories
            else if (ListType == ItemListType.MostViewed)
            {
                // This list has no mode filter; the 20 most viewed stories with metadata are
                // returned from every mode.
                c = db.RawQuery(FavSelectStatement + " order by D.ViewCount desc limit 20", null);
            }

            // Recently viewed
            else if (ListType == ItemListType.Recent)
            {
                // The empty-string bind excludes stories whose LastViewDate is '' or NULL.
                c = db.RawQuery(FavSelectStatement + " where LastViewDate!=? order by D.LastViewDate desc limit 20", new string[] { string.Empty });
            }
            else if (ListType == ItemListType.AlbumTag)
            {
                string WhereCondition = " where Tags like ? ";
                selectStatement = selectStatement + WhereCondition + " order by " + OrderBy;
                c = db.RawQuery(selectStatement, new string[] { "%" + SearchTags + "%" });
            }

            else if (ListType == ItemListType.UpdateList)
            {
                // UpdateInfo.PrevItemID marks the last story ID before the most recent sync, so
                // stories with higher IDs are the ones that sync added.
                c = db.Query("UpdateInfo", new string[] { "PrevItemID" }, null, null, null, null, null);
                try
                {
                    c.MoveToFirst();
                   
                    // The value read is an int, so the concatenated condition contains only a
                    // number.
                    selectStatement = selectStatement + " where storyID> " + c.GetInt(0);
                    c.Close();
                    c = db.RawQuery(selectStatement, null);
                    
                }
                catch (Exception ex)
                {

                }
            }

            // The newest stories of the current mode
            else if (ListType == ItemListType.LatestStories)
            {
                // The 20 newest stories are returned for the current mode or AudioAndText. The OR
                // needs no parentheses because it is the only condition.
                c = db.RawQuery(selectStatement + " where s.Mode=? or s.Mode=? order by S.StoryID desc limit 20", new string[] { StaticProperties.Mode.GetHashCode().ToString(), AppMode.AudioAndText.GetHashCode().ToString() });
            }

            List<Story> Story = new List<Story>();
            while (c.MoveToNext())
            {
                Story.Add(new Story { AlbumID = c.GetInt(0), StoryID = c.GetInt(1), StoryName = c.GetString(2), ImageID = c.GetString(3), FileSize = c.GetString(4), FileDuration = c.GetString(5), StoryNameHindi = c.GetString(6), DescriptionHindi = c.GetString(7), StoryTextHindi = c.GetString(8), AlbumName = c.GetString(9), AlbumNameHindi = c.GetString(10),Mode = c.GetInt(11),Tags = c.GetString(12) });
            }
            c.Close();

            return Story;
        }



        /// <summary>
        /// Returns stories as TextItem objects, carrying the story text and a favourite flag.
        /// Unlike GetStories, there is an All list here, and every branch uses left joins, so
        /// stories without an album row can also appear in the favourite, most viewed and recent
        /// lists.
        /// </summary>
        public IList<TextItem> GetTextStories(int AlbumID, ItemListType ListType, string SearchTags)
        {
            ICursor c = null;
            SQLiteDatabase db = ReadableDatabase;
            string OrderBy;
            if (StaticProperties.AlbumSortType == ListSorting.ItemOrderIDDesc)
                OrderBy = "StoryID Desc";
            else if (StaticProperties.AlbumSortType == ListSorting.ItemOrderIDAsc)
                OrderBy = "StoryID Asc";
            else if (StaticProperties.AlbumSortType == ListSorting.TitleAsc)
                OrderBy = "StoryName Asc";
            else if (StaticProperties.AlbumSortType == ListSorting.TitleDesc)
                OrderBy = "StoryName Desc";
            else
                OrderBy = "StoryID Desc";


            // A trailing space lets the where clauses below be appended directly to this
            // statement.
            string selectStatement = "select s.AlbumID, StoryID, StoryName, s.ImageID, StoryNameHindi, s.DescriptionHindi, StoryTextHindi, a.AlbumName, a.AlbumNameHindi,  s.Tags, D.Favourite  from Story S left join ItemMetaData D on S.storyid = D.Itemid left join Album a on s.albumId=a.albumID ";
            
            // Show stories as per album
            if (ListType == ItemListType.ThreeDImages)
            {
                c = db.RawQuery(selectStatement + " where s.albumid=?  and (s.Mode=? or s.Mode=?) order by storyid desc", new string[] { AlbumID.ToString(), StaticProperties.Mode.GetHashCode().ToString(), AppMode.AudioAndText.GetHashCode().ToString() });
            }

            // All stories, and the newest ones, of the current mode
            else if (ListType == ItemListType.All || ListType == ItemListType.LatestStories)
            {
                // All uses the user's sort order, while LatestStories replaces it with the fixed
                // "newest 20" ordering and limit.
                c = db.RawQuery(selectStatement + " where s.Mode=? or s.Mode=? order by " + (ListType == ItemListType.All ? OrderBy : "S.StoryID desc limit 20"), new string[] { StaticProperties.Mode.GetHashCode().ToString(), AppMode.AudioAndText.GetHashCode().ToString() });
            }

            // Show favourite stories
            else if (ListType == ItemListType.Favourite)
            {
                // With a left join, stories that have no metadata row have a NULL Favourite, so
                // the condition D.Favourite=1 filters them out.
                c = db.RawQuery(selectStatement + " where D.Favourite=1 order by S.StoryID desc", null);
            }

            // Most viewed stories
            else if (ListType == ItemListType.MostViewed)
            {
                // Stories without metadata have a NULL ViewCount. SQLite sorts NULL as the
                // smallest value, so in descending order they come last.
                c = db.RawQuery(selectStatement + " order by D.ViewCount desc limit 20", null);
            }

            // Recently viewed
            else if (ListType == ItemListType.Recent)
            {
                c = db.RawQuery(selectStatement + " where LastViewDate!=? order by D.LastViewDate desc limit 20", new string[] { string.Empty });
            }
            else if (ListType == ItemListType.AlbumTag)
            {
                string WhereCondition = " where Tags like ? ";
                selectStatement = selectStatement + WhereCondition + " order by " + OrderBy;
                c = db.RawQuery(selectStatement, new string[] { "%" + SearchTags + "%" });
            }

            else if (ListType == ItemListType.UpdateList)
            {
                // This uses the same PrevItemID boundary as GetStories, so only stories added by
                // the last sync are listed.
                c = db.Query("UpdateInfo", new string[] { "PrevItemID" }, null, null, null, null, null);
                try
                {
                    c.MoveToFirst();

                    selectStatement = selectStatement + " where storyID> " + c.GetInt(0);
                    c.Close();
                    c = db.RawQuery(selectStatement, null);

                }
                catch (Exception ex)
                {

                }
            }
            List<TextItem> Item = new List<TextItem>();
            while (c.MoveToNext())
            {
                // A nonzero Favourite value becomes true. The story's image ID is stored in
                // ItemImage.
                Item.Add(new TextItem { AlbumID = c.GetInt(0), ItemID = c.GetInt(1), ItemName = c.GetString(2), ItemImage = c.GetString(3), ItemNameHindi = c.GetString(4), DescriptionHindi = c.GetString(5), StoryTextHindi = c.GetString(6), ItemAlbumName = c.GetString(7), ItemAlbumNameHindi = c.GetString(8),  Tags = c.GetString(9), Favourite = Convert.ToBoolean(c.GetInt(10)) });
            }
            c.Close();

            return Item;
        }


        /// <summary>
        /// Inserts each story in the JSON array "GetStoriesResult", counts the inserted stories by
        /// mode into ModeCount, and records the new LastItemID and PrevItemID in UpdateInfo, all
        /// inside one transaction. The transaction is committed only if SetTransactionSuccessful is
        /// reached; otherwise EndTransaction rolls back every insert. An empty array skips all of
        /// this and returns an empty list.
        /// </summary>
        public List<Story> UpdateAudioStories(JsonValue Stories, int LastItemID, int PrevItemID, NewAdditionMode ModeCount)
        {
            SQLiteDatabase db = ReadableDatabase;
            // One ContentValues object is reused for every row. Each row puts the same set of
            // keys, so each Put replaces the previous row's value for that key.
            ContentValues values = new ContentValues();
            List<Story> NewStories = new List<Story>();

            if (Stories["GetStoriesResult"].Count > 0)
            {
                try
                {
                    db.BeginTransaction();

                    int Mode;
                    NewOfflineStoryCount = 0;
                    NewOnlineStoryCount = 0;
                    // Get story details now
                    for (int i = 0; i < Stories["GetStoriesResult"].Count; i++)
                    {
                        // Each cast from JsonValue requires the key to be present with a matching
                        // type. If a cast fails, control jumps to the outer catch and the batch is
                        // rolled back, while the returned list still holds the stories added
                        // before the failure.
                        values.Put("StoryID", (int)Stories["GetStoriesResult"][i]["StoryID"]);
                        values.Put("StoryName", (string)Stories["GetStoriesResult"][i]["StoryName"]);
                        values.Put("AlbumID", (int)Stories["GetStoriesResult"][i]["AlbumID"]);
                        values.Put("Description", (string)Stories["GetStoriesResult"][i]["Description"]);
                        values.Put("StoryNameHindi", (string)Stories["GetStoriesResult"][i]["StoryNameHindi"]);
                        values.Put("DescriptionHindi", (string)Stories["GetStoriesResult"][i]["DescriptionHindi"]);
                        values.Put("ImageID", (string)Stories["GetStoriesResult"][i]["ImageID"]);
                        values.Put("FileSize", (string)Stories["GetStoriesResult"][i]["FileSize"]);
                        values.Put("FileDuration", (string)Stories["GetStoriesResult"][i]["FileDuration"]);
                        values.Put("StoryNameHindi", (string)Stories["GetStoriesResult"][i]["StoryNameHindi"]);
                        values.Put("StoryTextHindi", (string)Stories["GetStoriesResult"][i]["StoryTextHindi"]);
                        values.Put("DescriptionHindi", (string)Stories["GetStoriesResult"][i]["DescriptionHindi"]);
                        values.Put("Tags", (string)Stories["GetStoriesResult"][i]["Tags"]);
                        Mode = (int)Stories["GetStoriesResult"][i]["Mode"];
                        values.Put("Mode", Mode);
                        values.Put("ListenCount", 0);
                        // The result of Insert is not checked, so this story is still counted and
                        // returned whether or not the row was written.
                        Insert("Story", values);

                        // Audio and AudioAndText stories count as offline, and Video stories count
                        // as online. Any other mode is not counted.
                        if (Mode == AppMode.Audio.GetHashCode() || Mode == AppMode.AudioAndText.GetHashCode())
                            ModeCount.StoryOfflineCount += 1;
                        else if (Mode == AppMode.Video.GetHashCode() || Mode == AppMode.AudioAndText.GetHashCode())
                            ModeCount.StoryOnlineCount += 1;


                        NewStories.Add(new Story { StoryID = (int)Stories["GetStoriesResult"][i]["StoryID"], StoryName = (string)Stories["GetStoriesResult"][i]["StoryName"], AlbumID = (int)Stories["GetStoriesResult"][i]["AlbumID"], StoryNameHindi = (string)Stories["GetStoriesResult"][i]["StoryNameHindi"] });
                    }

                    // Update LastItemUpdate
                    try
                    {
                        ContentValues val = new ContentValues();
                        val.Put("LastItemID", LastItemID);
                        val.Put("PrevItemID", PrevItemID);
                        // With a null where clause, every row of UpdateInfo gets the new IDs. A
                        // failure here is ignored, so the story inserts are still committed.
                        db.Update("UpdateInfo", val, null, null);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        values = null;
                    }

                    db.SetTransactionSuccessful();
                }
                catch (Exception ex)
                {

                }
                finally
                {
                    db.EndTransaction();
                }
            }
            return NewStories;
        }



        /// <summary>
        /// Counts stories newer than UpdateInfo.PrevItemID, in the current mode or AudioAndText,
        /// that have a metadata row with a view count of 0. Because the test is on D.viewcount,
        /// stories with no metadata row have NULL there and are not counted.
        /// </summary>
        public int GetUnListenedStoryCount()
        {
            ICursor c = null;
            SQLiteDatabase db = ReadableDatabase;

            c = db.Query("UpdateInfo", new string[] { "PrevItemID" }, null, null, null, null, null);
            c.MoveToFirst();
            int PrevItemID = c.GetInt(0);
            c.Close();
            // Mode values are bound as their numeric enum values, as in the story list queries.
            c = db.RawQuery("select count(storyid) from story s left join ItemMetaData D on d.itemid = s.storyid where D.viewcount=0 and storyid >? and (Mode=? or Mode=?)  ", new string[] { PrevItemID.ToString(), StaticProperties.Mode.GetHashCode().ToString(), AppMode.AudioAndText.GetHashCode().ToString() });
            c.MoveToFirst();
            int Count = c.GetInt(0);
            c.Close();
            

            return Count;
        }


        /// <summary>
        /// Loads the stored Preferences key/value rows into static settings, ignoring keys it does
        /// not recognise. It then calls GetUpdateInfo, which also copies API, URL and ad settings
        /// into StaticProperties and Drivers.
        /// </summary>
        public void FetchPreferences()
        {
            ICursor curPref = WritableDatabase.Query("Preferences", new string[] { "PreferenceType", "PreferenceValue" }, null, null, null, null, null);
            if (curPref != null)
            {
                while (curPref.MoveToNext())
                {
                    if (curPref.GetString(0) == "TextLanguage")
                    {
                        // The stored text language is only applied when the app supports several
                        // text languages. The value is stored as numeric text and converted to the
                        // enum.
                        if (AppInfo.TextMultipleLanguages)
                            AppInfo.TextLanguage = (TextLanguage)Convert.ToInt16(curPref.GetString(1));
                    }
                    else if (curPref.GetString(0) == "ConnectWhileRoaming")
                    {

                        // Flags are stored as text: exactly "1" means true, and any other value
                        // means false.
                        StaticProperties.ConnectWhileRoaming = curPref.GetString(1) == "1";
                    }
                    else if (curPref.GetString(0) == "ConnectWithMobileData")
                    {
                        StaticProperties.ConnectWithMobileData = curPref.GetString(1) == "1";
                    }
                    else if (curPref.GetString(0) == "UpdateType")
                    {
                        // UpdateType and PlayerType are stored as numeric text and cast to their
                        // enums.
                        StaticProperties.UpdateType = (UpdateDurationType)Convert.ToInt32(curPref.GetString(1));
                    }
                    else if (curPref.GetString(0) == "PlayerType")
                    {
                        StaticProperties.Mode = (AppMode)Convert.ToInt32(curPref.GetString(1));
                    }
                }
                curPref.Close();
            }

            StaticProperties.StoryPrevUpdateNo = GetUpdateInfo().PrevItemID;
        }


        /// <summary>
        /// Changes the value of an existing preference row. If no row with that PreferenceType
        /// exists, nothing is inserted, and any error is swallowed.
        /// </summary>
        public void SetPreference(string PreferenceType, string PreferenceValue)
        {
            SQLiteDatabase db = ReadableDatabase;
            ContentValues val = null;
            try
            {
                val = new ContentValues();
                val.Put("PreferenceValue", PreferenceValue);
                db.Update("Preferences", val, "PreferenceType=?", new string[] { PreferenceType });
            }
            catch
            {
            }
            finally
            {
                val = null;
            }
        }


        #endregion




        #region private functions




        /// <summary>
        /// Appends one App per cursor row, adds one to the count per row, and appends "id," to
        /// sbIDs for the display-count update in GetMoreApps. It closes the cursor and returns the
        /// new count, so the caller must use the returned value rather than its own copy.
        /// </summary>
        private short AddMoreAppsToList(ICursor c, List<App> Apps, StringBuilder sbIDs, short AppCount)
        {
            while (c.MoveToNext())
            {
                Apps.Add(new App { AppID = c.GetInt(0), AppName = c.GetString(1), AppPlayStoreID = c.GetString(2), AppThumbnailURL = c.GetString(3), FeaturedApp = 0 });
                AppCount++;
                sbIDs.Append(c.GetInt(0).ToString() + ",");
            }
            c.Close();

            return AppCount;
        }

        #endregion


        #region Launch Additional Apps and Hard/Soft IApp Deletion

        /// <summary>
        /// Returns the app's AppPlayStoreID, or an empty string if no row matches. It also sets
        /// Clicked to 1, which removes the app from the Type 0 lists in GetMoreApps.
        /// </summary>
        public string GetAppLink(int AppID)
        {
            SQLiteDatabase db = WritableDatabase;
            string AppTitle = string.Empty;
            ICursor curApps = db.Query("Apps", new string[] { "AppPlayStoreID" }, "AppID=?", new string[] { AppID.ToString() }, null, null, null);

            while (curApps.MoveToNext())
            {
                AppTitle = curApps.GetString(0);
            }
            curApps.Close();

            ContentValues values = new ContentValues();
            values.Put("Clicked", 1);
            db.Update("Apps", values, "AppID=?", new string[] { AppID.ToString() });
            return AppTitle;
        }


        /// <summary>
        /// Sets the same Clicked flag as GetAppLink without reading the store ID.
        /// </summary>
        public void MoreAppsClicked(int AppID)
        {
            SQLiteDatabase db = WritableDatabase;
            ContentValues values = new ContentValues();
            values.Put("Clicked", 1);
            db.Update("Apps", values, "AppID=?", new string[] { AppID.ToString() });
        }


        /// <summary>
        /// For a hard delete, AppIDs is a comma-separated list such as "4,9", which becomes "AppID
        /// in (?,?)" with the arguments "4" and "9". Those apps are flagged HardDeleted and removed
        /// from MenuApps. A soft delete binds the whole string as a single AppID and sets Deleted,
        /// which GetMoreApps filters out for Type 0. String.Split always returns at least one
        /// element, so makePlaceholders is never given 0 here.
        /// </summary>
        public void AppDeleted(string AppIDs, bool HardDelete)
        {
            SQLiteDatabase db = WritableDatabase;
            ContentValues values = new ContentValues();

            if (HardDelete)
            {
                values.Put("HardDeleted", 1);
                db.Update("Apps", values, "AppID in (" + makePlaceholders(AppIDs.Split(',').Length) + ")", AppIDs.Split(','));
                // delete from menu
                db.Delete("MenuApps", "AppID in (" + makePlaceholders(AppIDs.Split(',').Length) + ")", AppIDs.Split(','));
            }
            else
            {
                values.Put("Deleted", 1);
                db.Update("Apps", values, "AppID=?", new string[] { AppIDs.ToString() });
            }
        }


        #endregion



        /// <summary>
        /// Writes one row through the writable database. A true result only means no exception was
        /// thrown.
        /// </summary>
        public bool Insert(string TableName, ContentValues Vals)
        {
            SQLiteDatabase db = WritableDatabase;
            try
            {
                db.Insert(TableName, null, Vals);
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Updates rows matching Condition with Parameter as bound arguments. As with Insert, true
        /// only means no exception was thrown.
        /// </summary>
        public bool Update(string TableName, ContentValues Vals, string Condition, string[] Parameter)
        {
            SQLiteDatabase db = WritableDatabase;
            try
            {
                db.Update(TableName, Vals, Condition, Parameter);
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Public function to fetch update info
        /// </summary>
        public UpdateInfo GetUpdateInfo()
        {
            // A new UpdateInfo is built for each row, so if several rows exist the last one wins.
            // With no rows, null is returned, and any exception also returns null.
            SQLiteDatabase db = ReadableDatabase;
            UpdateInfo Info = null;
            ICursor c = null;
            try
            {
                c = db.RawQuery("select LatestVer,LastAppID, LastGenreID, LastAlbumID, LastItemID, OnlyAdmobInterstatial, InterMediateAds, ClosingAds, GenreDeletionDate, AlbumDeletionDate, ItemDeletionDate, LastUpdateDate,sessionCount, RatingsGiven, YoutubeAPIKey, APIURL, PrevItemID,ChannelURL, UpdateURL, AppSharingText  from UpdateInfo", null);
                while (c.MoveToNext())
                {
                    Info = new UpdateInfo();
                    Info.LatestVer = c.GetString(0);
                    Info.LastAppID = c.GetInt(1);
                    Info.LastGenreID = c.GetShort(2);
                    Info.LastAlbumID = c.GetShort(3);
                    Info.LastItemID = c.GetInt(4);
                    // The flag is stored as a number, and any nonzero value becomes true.
                    Info.OnlyAdmobInterstatial = Convert.ToBoolean(c.GetShort(5));
                    Info.InterMediateAds = c.GetShort(6);
                    Info.ClosingAds = c.GetShort(7);
                    Info.GenreDeletionDate = c.GetString(8);
                    Info.AlbumDeletionDate = c.GetString(9);
                    Info.ItemDeletionDate = c.GetString(10);
                    Info.LastUpdateDate = c.GetString(11);
                    Info.SessionCount = c.GetShort(12);
                    Info.RatingsGiven = c.GetShort(13);
                    // The chained assignments store each value both on the returned object and in
                    // the shared StaticProperties fields.
                    StaticProperties.YoutubeAPIKey = Info.YoutubeAPIKey = c.GetString(14);
                    StaticProperties.APIURL = Info.APIURL = c.GetString(15);
                    Info.PrevItemID = c.GetInt(16);
                    StaticProperties.ChannelURL = Info.ChannelURL = c.GetString(17);
                    Info.UpdateURL = c.GetString(18);
                    Info.AppSharingText = c.GetString(19);
                  
                    // The ad and update settings are also pushed into Drivers, so every successful
                    // read refreshes them as a side effect.
                    Drivers.OnlyAdMob = Info.OnlyAdmobInterstatial;
                    Drivers.IntermediateAds = Info.InterMediateAds;
                    Drivers.ClosingAds = Info.ClosingAds;
                    Drivers.UpdateURL = Info.UpdateURL;
                    Drivers.YoutubeAPI = Info.YoutubeAPIKey;
                }
                
               
                return Info;
            }
            catch
            {
                return null;
            }
            finally
            {
                // The cursor is closed after the return value has been taken. Clearing Info here
                // does not change the object returned to the caller.
                c.Close();
                Info = null;
                c = null;
            }
        }

    }
}
