/*
 * Applies server responses, parsed as System.Json values, to the local SQLite database and to
 * shared static settings. The Update methods each read one named result array and insert its rows
 * inside one transaction. Most of them also record a bookkeeping value in the UpdateInfo table,
 * and several return a map of what they inserted. The deletion methods take a comma-separated ID
 * string and delete the matching rows. GetServerUpdateInfo and SetDrivers copy settings into
 * StaticProperties and Drivers, while GetAdItems, SetAppInfo and UpdateViewCount read or adjust
 * stored rows. Many methods swallow exceptions, so callers learn of a failure only through empty
 * or partial results.
 */
using System;
using System.Json;
using System.Collections.Generic;

using Android.Content;
using Android.Content.Res;
using Android.Database;
using Android.Database.Sqlite;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;

namespace com.mibevo.skbh.Classes
{
    public partial class DBHelper:SQLiteOpenHelper
    {
        #region -----Functions-----

        /// <summary>
        /// Builds an UpdateInfo from the GetAppUpdatesResult object, pushes part of it into
        /// StaticProperties and Drivers, and writes part of it to the UpdateInfo table. Returns
        /// null when that object has no members, and in that case nothing in memory or on disk
        /// changes.
        /// </summary>
        public UpdateInfo GetServerUpdateInfo(JsonValue UpdateInfo)
        {
            // ReadableDatabase serves the Update call below; SQLiteOpenHelper normally hands back
            // the same writable connection here. The other methods in this class use the same
            // pattern.
            SQLiteDatabase db = ReadableDatabase;
            UpdateInfo info = null;

            // Count on a JSON object is its number of members, so an empty result object skips all
            // work and the method returns null.
            if (UpdateInfo["GetAppUpdatesResult"].Count > 0)
            {
                // LatestVer, LastGenreID, LastAlbumID, LastItemID and the three deletion dates are
                // only returned in info. This method neither stores them nor applies them.
                info = new UpdateInfo
                {
                    LatestVer = (string)UpdateInfo["GetAppUpdatesResult"]["LatestVer"],
                    LastGenreID = (short)UpdateInfo["GetAppUpdatesResult"]["LastGenreID"],
                    LastAlbumID = (short)UpdateInfo["GetAppUpdatesResult"]["LastAlbumID"],
                    LastItemID = (int)UpdateInfo["GetAppUpdatesResult"]["LastItemID"],
                    OnlyAdmobInterstatial = (bool)UpdateInfo["GetAppUpdatesResult"]["OnlyAdmobInterstatial"],
                    InterMediateAds = (short)UpdateInfo["GetAppUpdatesResult"]["InterMediateAds"],
                    ClosingAds = (short)UpdateInfo["GetAppUpdatesResult"]["ClosingAds"],
                    GenreDeletionDate = (string)UpdateInfo["GetAppUpdatesResult"]["GenreDeletionDate"],
                    AlbumDeletionDate = (string)UpdateInfo["GetAppUpdatesResult"]["AlbumDeletionDate"],
                    ItemDeletionDate = (string)UpdateInfo["GetAppUpdatesResult"]["ItemDeletionDate"],
                    YoutubeAPIKey = (string)UpdateInfo["GetAppUpdatesResult"]["YoutubeAPIKey"],
                    APIURL = (string)UpdateInfo["GetAppUpdatesResult"]["APIURL"],
                    ChannelURL = (string)UpdateInfo["GetAppUpdatesResult"]["ChannelURL"],
                    UpdateURL = (string)UpdateInfo["GetAppUpdatesResult"]["UpdateURL"],
                    AdTimeInterval = (short)UpdateInfo["GetAppUpdatesResult"]["AdTimeInterval"],
                    DeletedApps = (string)UpdateInfo["GetAppUpdatesResult"]["DeletedApps"],
                    AppSharingText = (string)UpdateInfo["GetAppUpdatesResult"]["AppSharingText"]
                };

                // The in-memory settings are assigned before the database write, so they take
                // effect even if that write fails and its exception is swallowed below.
                StaticProperties.YoutubeAPIKey = info.YoutubeAPIKey;
                StaticProperties.APIURL = info.APIURL;
                StaticProperties.ChannelURL = info.ChannelURL;

                Drivers.OnlyAdMob = info.OnlyAdmobInterstatial;
                Drivers.IntermediateAds = info.InterMediateAds;
                Drivers.ClosingAds = info.ClosingAds;
                Drivers.UpdateURL = info.UpdateURL;
                Drivers.YoutubeAPI = info.YoutubeAPIKey;

                ContentValues values = null;

                try
                {
                    values = new ContentValues();
                    // The three ad settings are always written, even when they are zero or false.
                    // The fields below are written only when the server sent a value, so an empty
                    // string or a zero interval keeps what the table already holds. For example,
                    // an AdTimeInterval of 0 leaves the stored interval unchanged.
                    values.Put("OnlyAdmobInterstatial", info.OnlyAdmobInterstatial);
                    values.Put("InterMediateAds", info.InterMediateAds);
                    values.Put("ClosingAds", info.ClosingAds);

                    if (!string.IsNullOrEmpty(info.YoutubeAPIKey))
                    {
                        values.Put("YoutubeAPIKey", info.YoutubeAPIKey);
                    }

                    if (!string.IsNullOrEmpty(info.APIURL))
                    {
                        values.Put("APIURL", info.APIURL);
                    }

                    if (!string.IsNullOrEmpty(info.ChannelURL))
                    {
                        values.Put("ChannelURL", info.ChannelURL);
                    }

                    if (!string.IsNullOrEmpty(info.UpdateURL))
                    {
                        values.Put("UpdateURL", info.UpdateURL);
                    }

                    if (info.AdTimeInterval > 0)
                    {
                        values.Put("AdTimeInterval", info.AdTimeInterval);
                    }

                    if (!string.IsNullOrEmpty(info.DeletedApps))
                    {
                        values.Put("DeletedApps", info.DeletedApps);
                    }

                    if (!string.IsNullOrEmpty(info.AppSharingText))
                    {
                        values.Put("AppSharingText", info.AppSharingText);
                    }

                    // A null where clause updates every row of UpdateInfo. Every UpdateInfo write
                    // in this class uses the same form.
                    db.Update("UpdateInfo", values, null, null);
                }
                catch
                {
                }
                finally
                {
                    values = null;
                }
            }

            return info;
        }

        /// <summary>
        /// Inserts every album from GetAppAlbumsResult into the Album table and stores LastAlbumID,
        /// all in one transaction. The returned map is keyed by album name. Its value is the album
        /// ID when StaticProperties.AlbumType is Default, and the SearchTag JSON value's ToString
        /// text when it is SearchTag. For any other AlbumType the rows are still inserted, but no
        /// entries are added.
        /// </summary>
        public Dictionary<string, object> UpdateVideoAlbums(JsonValue Albums, int LastAlbumID)
        {
            SQLiteDatabase db = ReadableDatabase;
            // One ContentValues object is reused for every row. Each pass puts the same keys
            // again, so every insert carries only the current album's values.
            ContentValues values = new ContentValues();
            Dictionary<string, object> dict = new Dictionary<string, object>();

            // An empty result array skips the transaction, leaves LastAlbumID as stored and
            // returns an empty map.
            if (Albums["GetAppAlbumsResult"].Count > 0)
            {
                try
                {
                    db.BeginTransaction();

                    for (int i = 0; i < Albums["GetAppAlbumsResult"].Count; i++)
                    {
                        values.Put("AlbumID", (int)Albums["GetAppAlbumsResult"][i]["AppAlbumID"]);
                        values.Put("AlbumName", (string)Albums["GetAppAlbumsResult"][i]["AppAlbumName"]);
                        values.Put("GenreID", (string)Albums["GetAppAlbumsResult"][i]["AppGenreID"]);
                        values.Put("AlbumImage", (string)Albums["GetAppAlbumsResult"][i]["AppAlbumImage"]);
                        values.Put("SearchTag", (string)Albums["GetAppAlbumsResult"][i]["SearchTag"]);
                        values.Put("AlbumNameHindi", (string)Albums["GetAppAlbumsResult"][i]["AlbumNameHindi"]);
                        values.Put("Description", (string)Albums["GetAppAlbumsResult"][i]["Description"]);
                        values.Put("DescriptionHindi", (string)Albums["GetAppAlbumsResult"][i]["DescriptionHindi"]);
                        values.Put("Mode", (string)Albums["GetAppAlbumsResult"][i]["Mode"]);
                        values.Put("FileName", (string)Albums["GetAppAlbumsResult"][i]["FileName"]);

                        this.Insert("Album", values);

                        if (StaticProperties.AlbumType == AlbumType.Default)
                        {
                            // A repeated album name keeps the last album's value.
                            dict[(string)Albums["GetAppAlbumsResult"][i]["AppAlbumName"]] = (int)Albums["GetAppAlbumsResult"][i]["AppAlbumID"];
                        }
                        else if (StaticProperties.AlbumType == AlbumType.SearchTag)
                        {
                            dict[(string)Albums["GetAppAlbumsResult"][i]["AppAlbumName"]] = Albums["GetAppAlbumsResult"][i]["SearchTag"].ToString();
                        }
                    }

                    ContentValues valuesLargest = null;

                    try
                    {
                        valuesLargest = new ContentValues();
                        // LastAlbumID comes from the caller, not from the inserted rows. A failure
                        // of this update is swallowed by its own catch, so it cannot roll back the
                        // inserted albums.
                        valuesLargest.Put("LastAlbumID", LastAlbumID);

                        db.Update("UpdateInfo", valuesLargest, null, null);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        valuesLargest = null;
                    }

                    // Nothing is committed unless this line is reached. Any exception above skips
                    // it and EndTransaction rolls back, and the caller gets an empty map.
                    db.SetTransactionSuccessful();
                }
                catch (Exception exc)
                {
                    // Clearing the map means that a loop which throws partway returns no entries
                    // for albums whose rows are being rolled back.
                    dict.Clear();
                }
                finally
                {
                    db.EndTransaction();
                }
            }

            return dict;
        }

        /// <summary>
        /// Same flow as UpdateVideoAlbums, but for GetAppGenresResult into the Genre table. It uses
        /// one transaction, stores LastGenreID as given by the caller, and returns a map from genre
        /// name to genre ID. The map is emptied if anything in the loop throws.
        /// </summary>
        public Dictionary<string, int> UpdateVideoGenres(JsonValue Genres, int LastGenreID)
        {
            SQLiteDatabase db = ReadableDatabase;
            ContentValues values = new ContentValues();
            Dictionary<string, int> dict = new Dictionary<string, int>();

            if (Genres["GetAppGenresResult"].Count > 0)
            {
                try
                {
                    db.BeginTransaction();

                    for (int i = 0; i < Genres["GetAppGenresResult"].Count; i++)
                    {
                        values.Put("GenreName", (string)Genres["GetAppGenresResult"][i]["AppGenreName"]);
                        values.Put("GenreID", (string)Genres["GetAppGenresResult"][i]["AppGenreID"]);
                        values.Put("GenreImage", (string)Genres["GetAppGenresResult"][i]["GenreImageURL"]);
                        values.Put("GenreNameHindi", (string)Genres["GetAppGenresResult"][i]["GenreNameHindi"]);
                        values.Put("Description", (string)Genres["GetAppGenresResult"][i]["Description"]);
                        values.Put("DescriptionHindi", (string)Genres["GetAppGenresResult"][i]["DescriptionHindi"]);
                        values.Put("Mode", (string)Genres["GetAppGenresResult"][i]["Mode"]);
                        values.Put("SortType", (short)Genres["GetAppGenresResult"][i]["SortType"]);
                        values.Put("ListingSource", (short)Genres["GetAppGenresResult"][i]["ListingSource"]);

                        this.Insert("Genre", values);

                        // A repeated genre name keeps the last genre's ID, as in UpdateVideoAlbums.
                        dict[(string)Genres["GetAppGenresResult"][i]["AppGenreName"]] = (int)Genres["GetAppGenresResult"][i]["AppGenreID"];
                    }

                    ContentValues valuesLargest = null;

                    try
                    {
                        valuesLargest = new ContentValues();
                        valuesLargest.Put("LastGenreID", LastGenreID);

                        db.Update("UpdateInfo", valuesLargest, null, null);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        valuesLargest = null;
                    }
                    // Reached only when every genre was inserted. The LastGenreID update above
                    // cannot stop it, because that update's own catch swallows its errors.
                    db.SetTransactionSuccessful();
                }
                catch (Exception exc)
                {
                    dict.Clear();
                }
                finally
                {
                    db.EndTransaction();
                }
            }

            return dict;
        }

        /// <summary>
        /// Inserts each item of GetAppYoutubeItemsResult into AppYoutubeItems, all in one
        /// transaction. It then stores the caller's LastItemID together with the item ID that was
        /// last in the table before this batch. Returns a map from ItemID to ItemTitle for the
        /// inserted items.
        /// </summary>
        public Dictionary<int, string> UpdateYoutubeItems(JsonValue YoutubeItems, int LastItemID)
        {
            SQLiteDatabase db = ReadableDatabase;

            // Read before any insert, so it captures the boundary between the items already stored
            // and this batch. It is recorded below as PrevItemID.
            int prevItemID = GetLastID("AppYoutubeItems", "ItemID", false);
            ContentValues values = null;
            ContentValues idValues = null;

            Dictionary<int, string> dict = new Dictionary<int, string>();

            // An empty array leaves LastItemID and PrevItemID as stored and returns an empty map,
            // though prevItemID has already been read above.
            if (YoutubeItems["GetAppYoutubeItemsResult"].Count > 0)
            {
                try
                {
                    values = new ContentValues();
                    db.BeginTransaction();

                    for (int i = 0; i < YoutubeItems["GetAppYoutubeItemsResult"].Count; i++)
                    {
                        values.Put("AlbumID", (string)YoutubeItems["GetAppYoutubeItemsResult"][i]["AlbumID"]);
                        values.Put("ItemID", (string)YoutubeItems["GetAppYoutubeItemsResult"][i]["ItemID"]);
                        values.Put("ItemTitle", (string)YoutubeItems["GetAppYoutubeItemsResult"][i]["ItemTitle"]);
                        values.Put("ChannelTitle", (string)YoutubeItems["GetAppYoutubeItemsResult"][i]["ChannelTitle"]);
                        values.Put("VideoID", (string)YoutubeItems["GetAppYoutubeItemsResult"][i]["VideoID"]);
                        values.Put("DefaultThumbnail", (string)YoutubeItems["GetAppYoutubeItemsResult"][i]["DefaultThumbnail"]);
                        values.Put("MediumThumbnail", (string)YoutubeItems["GetAppYoutubeItemsResult"][i]["MediumThumbnail"]);
                        values.Put("HighThumbnail", (string)YoutubeItems["GetAppYoutubeItemsResult"][i]["HighThumbnail"]);
                        values.Put("MaxResThumbnail", (string)YoutubeItems["GetAppYoutubeItemsResult"][i]["MaxResThumbnail"]);
                        values.Put("Duration", (string)YoutubeItems["GetAppYoutubeItemsResult"][i]["Duration"]);
                        values.Put("AppItemOrderID", (int)YoutubeItems["GetAppYoutubeItemsResult"][i]["AppItemOrderID"]);
                        values.Put("ViewCount", (long)YoutubeItems["GetAppYoutubeItemsResult"][i]["ViewCount"]);
                        values.Put("SubTitle", (string)YoutubeItems["GetAppYoutubeItemsResult"][i]["SubTitle"]);
                        values.Put("Tags", (string)YoutubeItems["GetAppYoutubeItemsResult"][i]["Tags"]);
                        values.Put("ChannelID", (string)YoutubeItems["GetAppYoutubeItemsResult"][i]["ChannelID"]);

                        this.Insert("AppYoutubeItems", values);

                        // Dictionary.Add throws on a repeated ItemID, and the catch below then
                        // rolls the whole batch back. Unlike the album and genre methods, this map
                        // is not cleared, so it still holds the entries added before the
                        // duplicate.
                        dict.Add((int)YoutubeItems["GetAppYoutubeItemsResult"][i]["ItemID"], (string)YoutubeItems["GetAppYoutubeItemsResult"][i]["ItemTitle"]);
                    }

                    try
                    {
                        idValues = new ContentValues();
                        // Both IDs go into one Update, so they are written together or not at all.
                        idValues.Put("LastItemID", LastItemID);
                        idValues.Put("PrevItemID", prevItemID);

                        db.Update("UpdateInfo", idValues, null, null);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        idValues = null;
                    }

                    db.SetTransactionSuccessful();
                }
                catch (Exception exc)
                {
                }
                finally
                {
                    db.EndTransaction();

                    values = null;
                    idValues = null;
                }
            }

            return dict;
        }

        /// <summary>
        /// Text counterpart of UpdateYoutubeItems, inserting GetTextItemsResult into the Items
        /// table. Here PrevItemID is supplied by the caller rather than read from the table, and it
        /// is stored with LastItemID. A repeated ItemID makes Add throw and rolls the batch back,
        /// and the returned map keeps the entries added up to that point.
        /// </summary>
        public Dictionary<int, string> UpdateTextItems(JsonValue TextItems, int LastItemID, int PrevItemID)
        {
            SQLiteDatabase db = ReadableDatabase;
            ContentValues values = null;
            ContentValues idValues = null;

            Dictionary<int, string> dict = new Dictionary<int, string>();

            if (TextItems["GetTextItemsResult"].Count > 0)
            {
                try
                {
                    values = new ContentValues();

                    db.BeginTransaction();

                    for (int i = 0; i < TextItems["GetTextItemsResult"].Count; i++)
                    {
                        // The JSON member is spelled AlbumId here, while the column is AlbumID;
                        // the two spellings must stay as they are.
                        values.Put("AlbumID", (string)TextItems["GetTextItemsResult"][i]["AlbumId"]);
                        values.Put("ItemID", (string)TextItems["GetTextItemsResult"][i]["ItemID"]);
                        values.Put("ItemName", (string)TextItems["GetTextItemsResult"][i]["ItemName"]);
                        values.Put("Description", (string)TextItems["GetTextItemsResult"][i]["Description"]);
                        values.Put("DescriptionHindi", (string)TextItems["GetTextItemsResult"][i]["DescriptionHindi"]);
                        values.Put("ItemNameHindi", (string)TextItems["GetTextItemsResult"][i]["ItemNameHindi"]);
                        values.Put("FileName", (string)TextItems["GetTextItemsResult"][i]["FileName"]);
                        values.Put("ItemImage", (string)TextItems["GetTextItemsResult"][i]["ItemImage"]);
                        values.Put("Tags", (string)TextItems["GetTextItemsResult"][i]["Tags"]);
                        this.Insert("Items", values);

                        dict.Add((int)TextItems["GetTextItemsResult"][i]["ItemID"], (string)TextItems["GetTextItemsResult"][i]["ItemName"]);
                    }

                    try
                    {
                        idValues = new ContentValues();
                        idValues.Put("LastItemID", LastItemID);
                        idValues.Put("PrevItemID", PrevItemID);

                        db.Update("UpdateInfo", idValues, null, null);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        idValues = null;
                    }

                    db.SetTransactionSuccessful();
                }
                catch (Exception exc)
                {
                }
                finally
                {
                    db.EndTransaction();
                    values = null;
                    idValues = null;

                }
            }

            return dict;
        }

        /// <summary>
        /// Returns every AppID in the Apps table, or an empty list when the table has none. If
        /// reading stops partway, it returns what was collected before the failure; if the query
        /// itself throws, it returns null. The db argument is overwritten with ReadableDatabase, so
        /// the value the caller passes is not used.
        /// </summary>
        public List<int> GetAppIds(SQLiteDatabase db)
        {
            ICursor cursor = null;
            List<int> AppIds = null;

            try
            {
                db = ReadableDatabase;
                cursor = db.RawQuery("select AppID from Apps", null);
                AppIds = new List<int>();

                while (cursor.MoveToNext())
                {
                    AppIds.Add(cursor.GetInt(0));
                }

                return AppIds;
            }
            catch (Exception exc)
            {
                return AppIds;
            }
            finally
            {
                if (cursor != null)
                {
                    cursor.Close();
                }
                cursor = null;
                // Setting the local to null does not change the result, because the return
                // expression was evaluated before this finally block ran.
                AppIds = null;
            }
        }

        /// <summary>
        /// Inserts the apps from GetAppMoreAppsResult whose AppID is not already in the Apps table,
        /// then stores the last newly inserted AppID as LastAppID. Apps that already exist are
        /// skipped, not updated.
        /// </summary>
        public void UpdateMoreApps(JsonValue MoreApps)
        {
            SQLiteDatabase db = ReadableDatabase;

            int largestID = 0;
            // The ID list is read once, before the loop, so apps inserted during this loop are not
            // in it. An AppID repeated within one response is therefore passed to Insert again.
            List<int> sub = GetAppIds(db);
            bool exists = false;
            int AppID = 0;

            ContentValues values = new ContentValues();

            if (MoreApps["GetAppMoreAppsResult"].Count > 0)
            {
                try
                {
                    db.BeginTransaction();

                    for (int i = 0; i < MoreApps["GetAppMoreAppsResult"].Count; i++)
                    {
                        // AppID is read first because it decides whether the row is written at
                        // all.
                        AppID = (int)MoreApps["GetAppMoreAppsResult"][i]["AppID"];

                        // When the table held no apps, exists keeps its initial false and every
                        // app is inserted. Otherwise it is recomputed for each app.
                        if (sub.Count > 0)
                        {
                            exists = sub.Contains(AppID);
                        }

                        if (!exists)
                        {
                            values.Put("AppID", AppID);
                            values.Put("AppName", (string)MoreApps["GetAppMoreAppsResult"][i]["AppName"]);
                            values.Put("AppPlayStoreID", (string)MoreApps["GetAppMoreAppsResult"][i]["AppPlayStoreID"]);
                            values.Put("AppThumbnailURL", (string)MoreApps["GetAppMoreAppsResult"][i]["AppThumbnailURL"]);
                            values.Put("LanguageID", (string)MoreApps["GetAppMoreAppsResult"][i]["LanguageID"]);
                            values.Put("PrimaryCategoryID", (string)MoreApps["GetAppMoreAppsResult"][i]["PrimaryCategoryID"]);
                            values.Put("SecondaryCategoryID", (string)MoreApps["GetAppMoreAppsResult"][i]["SecondaryCategoryID"]);

                            // largestID holds the last inserted AppID in response order, not the
                            // numeric maximum. For example, with new IDs 5, 9 and 7 it ends at 7.
                            largestID = AppID;

                            this.Insert("Apps", values);
                        }
                    }
                    // The transaction is marked successful before LastAppID is written, so the
                    // inserted apps are kept even if that write fails. The write still runs before
                    // EndTransaction.
                    db.SetTransactionSuccessful();

                    // Zero means no new app was inserted, so LastAppID is left unchanged.
                    if (largestID > 0)
                    {
                        ContentValues valuesLargest = null;

                        try
                        {
                            valuesLargest = new ContentValues();
                            valuesLargest.Put("LastAppID", largestID);

                            db.Update("UpdateInfo", valuesLargest, null, null);
                        }
                        catch
                        {
                        }
                        finally
                        {
                            valuesLargest = null;
                        }
                    }
                }
                catch (Exception exc)
                {
                }
                finally
                {
                    db.EndTransaction();
                }
            }
        }

        /// <summary>
        /// Replaces the whole AdItems table with the rows from GetAdItemsResult, then refreshes the
        /// ad flags through SetDrivers.
        /// </summary>
        public void UpdateAdItems(JsonValue AdItems)
        {
            SQLiteDatabase db = ReadableDatabase;
            ContentValues values = new ContentValues();
            Dictionary<string, int> dict = new Dictionary<string, int>();

            // The delete runs before the transaction and outside it, so it is kept even when the
            // result is empty or the inserts roll back. In either case the table ends up empty and
            // SetDrivers is not called.
            db.ExecSQL("delete from AdItems");

            if (AdItems["GetAdItemsResult"].Count > 0)
            {
                try
                {
                    db.BeginTransaction();

                    for (int i = 0; i < AdItems["GetAdItemsResult"].Count; i++)
                    {
                        values.Put("AdID", (string)AdItems["GetAdItemsResult"][i]["AdID"]);
                        values.Put("AdText", (string)AdItems["GetAdItemsResult"][i]["AdText"]);
                        values.Put("AlternateDisplay", (string)AdItems["GetAdItemsResult"][i]["AlternateDisplay"]);
                        values.Put("EndDate", (string)AdItems["GetAdItemsResult"][i]["EndDate"]);
                        values.Put("IFrameText", (string)AdItems["GetAdItemsResult"][i]["IFrameText"]);
                        values.Put("ImageURL", (string)AdItems["GetAdItemsResult"][i]["ImageURL"]);
                        values.Put("ImageURLLarge", (string)AdItems["GetAdItemsResult"][i]["ImageURLLarge"]);
                        values.Put("PositionID", (string)AdItems["GetAdItemsResult"][i]["PositionID"]);
                        values.Put("TargetURL", (string)AdItems["GetAdItemsResult"][i]["TargetURL"]);
                        values.Put("TypeID", (string)AdItems["GetAdItemsResult"][i]["TypeID"]);

                        this.Insert("AdItems", values);
                    }

                    db.SetTransactionSuccessful();

                    // SetDrivers runs inside the open transaction on the same connection, so it
                    // sees the new rows. It only ever sets the Show flags to true, so a flag set
                    // by an ad that has since been removed stays set.
                    SetDrivers();
                }
                catch (Exception exc)
                {
                }
                finally
                {
                    db.EndTransaction();
                }
            }
        }

        /// <summary>
        /// Returns the stored ads for one position, ordered by ViewCount ascending so the
        /// least-shown ad comes first. AdType.None matches any type; any other value also filters
        /// on TypeID. Both enums are bound as the text of their numeric value; for example, a
        /// position whose value is 2 binds "2".
        /// </summary>
        public List<AdItem> GetAdItems(AdPosition PositionType, AdType adType)
        {
            SQLiteDatabase db = null;

            ICursor c = null;
            List<AdItem> lstAdItems = null;

            try
            {
                db = ReadableDatabase;

                if (adType == AdType.None)
                {
                    c = db.Query("AdItems", new string[] { "AdID", "TypeID", "AlternateDisplay", "PositionID", "AdText", "ImageURL", "ImageURLLarge", "TargetURL", "IFrameText", "EndDate", "ViewCount" }, "PositionID=?", new string[] { Convert.ToInt16(PositionType).ToString() }, null, null, "ViewCount", null);
                }
                else
                {
                    c = db.Query("AdItems", new string[] { "AdID", "TypeID", "AlternateDisplay", "PositionID", "AdText", "ImageURL", "ImageURLLarge", "TargetURL", "IFrameText", "EndDate", "ViewCount" }, "PositionID=? and TypeID=?", new string[] { Convert.ToInt16(PositionType).ToString(), Convert.ToInt16(adType).ToString() }, null, null, "ViewCount", null);
                }

                // An empty list, not null, is returned when no ad matches.
                lstAdItems = new List<AdItem>();

                while (c.MoveToNext())
                {
                    // The cursor indexes must follow the projection order above, from AdID at 0 to
                    // ViewCount at 10.
                    lstAdItems.Add(new AdItem
                    {
                        AdID = c.GetInt(0),
                        TypeID = c.GetShort(1),
                        AlternateDisplay = c.GetShort(2),
                        PositionID = c.GetShort(3),
                        AdText = c.GetString(4),
                        ImageURL = c.GetString(5),
                        ImageURLLarge = c.GetString(6),
                        TargetURL = c.GetString(7),
                        IFrameText = c.GetString(8),
                        EndDate = c.GetString(9),
                        ViewCount = c.GetShort(10)
                    });
                }
                return lstAdItems;
            }
            catch (Exception exc)
            {
                return lstAdItems;
            }
            finally
            {
                c.Close();

                c = null;
                lstAdItems = null;
            }
        }

        /// <summary>
        /// Scans every stored ad and turns on the Drivers flag for each position found. The
        /// featured video flag needs both the Featured position and the Video type. It then copies
        /// UpdateURL and YoutubeAPIKey from the first UpdateInfo row into Drivers and sets
        /// StaticProperties.ItemList from Drivers.ClosingAds. No flag is turned off here, and
        /// exceptions are not caught.
        /// </summary>
        public void SetDrivers()
        {
            SQLiteDatabase db = null;
            ICursor c = null;

            try
            {
                db = ReadableDatabase;
                c = db.Query("AdItems", new string[] { "PositionID", "TypeID" }, null, null, null, null, null, null);

                while (c.MoveToNext())
                {
                    // The checks are independent, so each row sets only the flags its own values
                    // match. For example, a row with the Banner position and the Video type sets
                    // ShowExBanner only.
                    if (c.GetShort(0) == Convert.ToInt16(AdPosition.Banner))
                    {
                        Drivers.ShowExBanner = true;
                    }

                    if (c.GetShort(0) == Convert.ToInt16(AdPosition.Closing))
                    {
                        Drivers.ShowExClosing = true;
                    }

                    if (c.GetShort(0) == Convert.ToInt16(AdPosition.Intermidiate))
                    {
                        Drivers.ShowExIntermediate = true;
                    }

                    if (c.GetShort(0) == Convert.ToInt16(AdPosition.Featured) && c.GetShort(1) == Convert.ToInt16(AdType.Video))
                    {
                        Drivers.ShowFeaturedVideo = true;
                    }

                    if (c.GetShort(0) == Convert.ToInt16(AdPosition.List))
                    {
                        Drivers.ShowListAds = true;
                    }
                }

                // The first cursor is closed here before the variable is reused; the finally block
                // closes only the second one.
                c.Close();
                c = db.Query("UpdateInfo", new string[] { "UpdateURL", "YoutubeAPIKey" }, null, null, null, null, null, null);

                // An empty UpdateInfo table leaves the Drivers values as they were.
                if ((c != null) && c.MoveToFirst())
                {
                    Drivers.UpdateURL = c.GetString(0);
                    Drivers.YoutubeAPI = c.GetString(1);
                }

                // ItemList is true exactly when ClosingAds equals the numeric value of
                // AdSource.Dormat.
                StaticProperties.ItemList = Drivers.ClosingAds == Convert.ToInt16(AdSource.Dormat);
            }
            finally
            {
                c.Close();
                c = null;
            }
        }

        #endregion

        #region -----GetFunctions-----

        /// <summary>
        /// Loads the first AppInfo row into the static AppInfo properties. Short flags become
        /// booleans through Convert.ToBoolean, so any non-zero value is true. AppType and
        /// TextLanguage are cast from their stored numbers. An empty table leaves every property
        /// unchanged.
        /// </summary>
        public void SetAppInfo()
        {
            ICursor c = null;

            try
            {
                c = ReadableDatabase.Query("AppInfo", new string[] { "AppID", "LanguageID", "PrimaryCategoryID", "SecondaryCategoryID", "MoreAppsCount", "AppType", "TTS", "TextLanguage", "TextMultipleLanguages", "YouTubeLoadList" }, null, null, null, null, null, null);

                if (c != null)
                {
                    if (c.MoveToFirst())
                    {
                        AppInfo.AppID = c.GetInt(0);
                        AppInfo.LanguageID = c.GetShort(1);
                        AppInfo.PrimaryCategoryID = c.GetShort(2);
                        AppInfo.SecondaryCategoryID = c.GetShort(3);
                        AppInfo.MoreAppsCount = c.GetShort(4);
                        AppInfo.AppType = (AppType)c.GetShort(5);
                        AppInfo.TTS = Convert.ToBoolean(c.GetShort(6));
                        AppInfo.TextLanguage = (TextLanguage)c.GetShort(7);
                        AppInfo.TextMultipleLanguages = Convert.ToBoolean(c.GetShort(8));
                        AppInfo.YouTubeLoadList = Convert.ToBoolean(c.GetShort(9));
                    }
                }
            }
            catch (Exception exc)
            {

            }
            finally
            {
                c.Close();
                c = null;
            }
        }

        /// <summary>
        /// Deletes the albums listed in the comma-separated GetAppUpdatesDeletedAlbumsResult
        /// string, then stores AlbumDeletionDate. An empty string does nothing, not even the date
        /// update.
        /// </summary>
        public void GetAppUpdatesDeletedAlbums(JsonValue DeletedAlbums, string AlbumDeletionDate)
        {
            SQLiteDatabase db = ReadableDatabase;
            ContentValues values = new ContentValues();

            // The result here is a plain string, not an array, and only its emptiness decides
            // whether anything happens.
            if ((string)DeletedAlbums["GetAppUpdatesDeletedAlbumsResult"] != string.Empty)
            {
                try
                {
                    db.BeginTransaction();

                    string deletedAlbumIDs = (string)DeletedAlbums["GetAppUpdatesDeletedAlbumsResult"];
                    // Each comma-separated entry becomes one bind argument. For example, "3,7,9"
                    // yields three values, and makePlaceholders is asked for three.
                    db.Delete("Album", "AlbumID in (" + makePlaceholders(deletedAlbumIDs.Split(',').Length) + ")", deletedAlbumIDs.Split(','));

                    // Marked successful before the date is stored. The date write still runs
                    // inside the transaction, and its failure is swallowed, so the deletion is
                    // kept either way.
                    db.SetTransactionSuccessful();

                    ContentValues valuesLargest = null;

                    try
                    {
                        valuesLargest = new ContentValues();
                        valuesLargest.Put("AlbumDeletionDate", AlbumDeletionDate);

                        db.Update("UpdateInfo", valuesLargest, null, null);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        valuesLargest = null;
                    }
                }
                catch (Exception exc)
                {
                }
                finally
                {
                    db.EndTransaction();
                }
            }
        }

        /// <summary>
        /// Same as GetAppUpdatesDeletedAlbums, but for the Genre table and GenreDeletionDate.
        /// </summary>
        public void GetAppUpdatesDeletedGenres(JsonValue DeletedGenres, string GenreDeletionDate)
        {
            SQLiteDatabase db = ReadableDatabase;
            ContentValues values = new ContentValues();

            if ((string)DeletedGenres["GetAppUpdatesDeletedGenresResult"] != string.Empty)
            {
                try
                {
                    db.BeginTransaction();

                    string deletedIDs = (string)DeletedGenres["GetAppUpdatesDeletedGenresResult"];
                    db.Delete("Genre", "GenreID in (" + makePlaceholders(deletedIDs.Split(',').Length) + ")", deletedIDs.Split(','));

                    db.SetTransactionSuccessful();

                    ContentValues valuesLargest = null;

                    try
                    {
                        valuesLargest = new ContentValues();
                        valuesLargest.Put("GenreDeletionDate", GenreDeletionDate);

                        db.Update("UpdateInfo", valuesLargest, null, null);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        valuesLargest = null;
                    }
                }
                catch (Exception exc)
                {
                }
                finally
                {
                    db.EndTransaction();
                }
            }
        }

        /// <summary>
        /// Deletes the listed item IDs from the table that matches AppInfo.AppType, which
        /// SetAppInfo fills from the AppInfo table. Video uses AppYoutubeItems, DynamicContentImage
        /// uses Items, and DynamicContentText and AudioStories use story, keyed on StoryID. Any
        /// other app type deletes nothing but still stores ItemDeletionDate.
        /// </summary>
        public void GetAppUpdatesDeletedItems(JsonValue DeletedItems, string ItemDeletionDate)
        {
            SQLiteDatabase db = ReadableDatabase;

            if ((string)DeletedItems["GetAppUpdatesDeletedItemsResult"] != string.Empty)
            {
                try
                {
                    db.BeginTransaction();

                    string deletedIDs = (string)DeletedItems["GetAppUpdatesDeletedItemsResult"];
                    // The IDs are split once and reused for both the placeholder count and the
                    // bind arguments.
                    string[] strIDs = deletedIDs.Split(',');

                    if (!string.IsNullOrEmpty(deletedIDs))
                    {
                        if (AppInfo.AppType == AppType.Video)
                        {
                            db.Delete("AppYoutubeItems", "ItemID in (" + makePlaceholders(strIDs.Length) + ")", strIDs);
                        }
                        else if (AppInfo.AppType == AppType.DynamicContentImage)
                        {
                            db.Delete("Items", "ItemID in (" + makePlaceholders(strIDs.Length) + ")", strIDs);
                        }
                        else if (AppInfo.AppType == AppType.DynamicContentText || AppInfo.AppType == AppType.AudioStories)
                        {
                            db.Delete("story", "StoryID in (" + makePlaceholders(strIDs.Length) + ")", strIDs);
                        }                        
                    }

                    // A failed delete jumps to the catch and skips both this call and the date
                    // update, so neither the deletion nor the new date is stored.
                    db.SetTransactionSuccessful();

                    ContentValues valuesLargest = null;

                    try
                    {
                        valuesLargest = new ContentValues();
                        valuesLargest.Put("ItemDeletionDate", ItemDeletionDate);

                        db.Update("UpdateInfo", valuesLargest, null, null);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        valuesLargest = null;
                    }
                }
                catch (Exception exc)
                {
                }
                finally
                {
                    db.EndTransaction();
                    db = null;
                }
            }
        }

        /// <summary>
        /// Overload for the GetAppsResult list. It inserts every app into OtherApps with Clicked
        /// and Deleted set to 0, and returns each AppImage through ImageNames in response order. It
        /// also stores today's date as LastUpdateDate, all in one transaction.
        /// </summary>
        public void UpdateMoreApps(JsonValue Apps, out string[] ImageNames)
        {
            SQLiteDatabase db = ReadableDatabase;
            ContentValues values = new ContentValues();
            Dictionary<string, int> dict = new Dictionary<string, int>();

            // The array is sized before the count check, so an empty result gives a zero-length
            // array. If an insert throws, the later slots stay null.
            ImageNames = new string[Apps["GetAppsResult"].Count];

            if (Apps["GetAppsResult"].Count > 0)
            {
                try
                {
                    db.BeginTransaction();

                    for (int i = 0; i < Apps["GetAppsResult"].Count; i++)
                    {
                        values.Put("AppID", (int)Apps["GetAppsResult"][i]["AppID"]);
                        values.Put("AppName", (string)Apps["GetAppsResult"][i]["AppName"]);
                        values.Put("AppImage", (string)Apps["GetAppsResult"][i]["AppImage"]);
                        values.Put("AppURL", (string)Apps["GetAppsResult"][i]["AppURL"]);
                        values.Put("AppLanguage", (string)Apps["GetAppsResult"][i]["AppLanguage"]);
                        values.Put("AppType", (string)Apps["GetAppsResult"][i]["AppType"]);
                        values.Put("Clicked", 0);
                        values.Put("Deleted", 0);

                        this.Insert("OtherApps", values);

                        // ImageNames[i] lines up with the i-th app in the response.
                        ImageNames[i] = (string)Apps["GetAppsResult"][i]["AppImage"];
                    }
                    ContentValues valuesLargest = null;

                    try
                    {
                        valuesLargest = new ContentValues();
                        // ToShortDateString follows the current culture, so the stored text format
                        // depends on the device's locale. setUpdateDate writes the same format.
                        valuesLargest.Put("LastUpdateDate", DateTime.Today.ToShortDateString());

                        db.Update("UpdateInfo", valuesLargest, null, null);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        valuesLargest = null;
                    }

                    db.SetTransactionSuccessful();
                }
                catch (Exception exc)
                {
                }
                finally
                {
                    db.EndTransaction();
                }
            }
        }

        /// <summary>
        /// Stores today's date as LastUpdateDate in every UpdateInfo row, outside any transaction,
        /// and swallows any failure.
        /// </summary>
        public void setUpdateDate()
        {
            ContentValues valuesLargest = null;
            SQLiteDatabase db = ReadableDatabase;

            try
            {
                valuesLargest = new ContentValues();
                valuesLargest.Put("LastUpdateDate", DateTime.Today.ToShortDateString());

                db.Update("UpdateInfo", valuesLargest, null, null);
            }
            catch
            {
            }
            finally
            {
                valuesLargest = null;
            }
        }

        /// <summary>
        /// Adds one to the ViewCount of the ad with the given AdID by reading the count and writing
        /// it back. If several rows share that AdID, the loop keeps the last row's count and the
        /// update writes count + 1 to all of them. If none exist, the count starts at 0 and the
        /// update changes nothing.
        /// </summary>
        public void UpdateViewCount(int AdID)
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor c = null;

            short viewCount = 0;
            ContentValues values = null;
            try
            {                
                c = db.Query("AdItems", new string[] { "ViewCount" }, "AdID=?", new string[] { AdID.ToString() }, null, null, null, null);

                while (c.MoveToNext())
                {
                    viewCount = c.GetShort(0);
                }
                c.Close();

                values = new ContentValues();
                // The sum is computed as an int and cast back to short; for example, 4 becomes 5.
                // In the default unchecked context, 32767 becomes -32768.
                viewCount = (short)(viewCount + 1);
                values.Put("ViewCount", viewCount);

                db.Update("AdItems", values, "AdID=?", new string[] { AdID.ToString() });
            }
            catch
            {
            }
            finally
            {
                values = null;
                c = null;
            }
        }
        #endregion

        /// <summary>
        /// Sets RatingsGiven to 1 in every UpdateInfo row. Failures are swallowed, so the caller is
        /// not told if the flag was not stored.
        /// </summary>
        public void setRatingsGiven()
        {
            ContentValues valuesLargest = null;
            SQLiteDatabase db = ReadableDatabase;

            try
            {
                valuesLargest = new ContentValues();
                valuesLargest.Put("RatingsGiven", 1);
                db.Update("UpdateInfo", valuesLargest, null, null);
            }
            catch (Exception exc)
            {

            }
            finally
            {
                valuesLargest = null;
            }
        }
    }
}
