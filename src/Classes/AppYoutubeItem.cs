/*
 * Holds one YouTube video row and wraps the DBHelper calls that read, insert and update such rows.
 * Every method builds a DBHelper from ItemContext, so that property must be set before any call.
 */
using System;
using System.Collections.Generic;
using Android.Content;

using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh.Classes
{
    public class AppYoutubeItem
    {
        public Int32 AlbumID { get; set; }
        public Int32 ItemID { get; set; }
        public string ItemTitle { get; set; }
        public string ChannelTitle { get; set; }
        public string PublishedAt { get; set; }
        public string VideoID { get; set; }
        public string DefaultThumbnail { get; set; }
        public string MediumThumbnail { get; set; }
        public string HighThumbnail { get; set; }
        public string MaxThumbnail { get; set; }
        public string Duration { get; set; }
        public Int16 Active { get; set; }
        public Int32 ItemViewCount { get; set; }
        public Int32 AppItemOrderID { get; set; }
        public Int64 ViewCount { get; set; }
        /// <summary>
        /// Not a video field: this is the Android context that each method hands to DBHelper.
        /// </summary>
        public Context ItemContext { get; set; }
        public Int16 Favourite { get; set; }
        public bool Featured { get; set; }
        public string SubTitle { get; set; }
        public string Tags { get; set; }
        public string ChannelID { get; set; }

        // Gets the Item Collection from SQLite
        public IList<AppYoutubeItem> ItemList(ListSorting SortType, string SearchTag)
        {
            DBHelper objDB = new DBHelper(ItemContext);
            // Uses this object's AlbumID with ItemListType.Album, so AlbumID must be set as well
            // as ItemContext. SortType and SearchTag are passed through unchanged.
            return (objDB.GetYoutubeItems(AlbumID, ItemListType.Album, SortType, SearchTag));
        }

        /// <summary>
        /// Add Youtube Item to SQlite
        /// </summary>
        /// <param name="Vals">Content Values Consisting the Video Information</param>
        /// <returns>Stauts of Opertation</returns>
        public bool AddItem(ContentValues Vals)
        {
            try
            {
                DBHelper objDBHelper = new DBHelper(ItemContext);
                // Inserts into the AppYoutubeItem table. Any exception becomes false, so a false
                // result does not show whether the insert or the setup failed.
                return (objDBHelper.Insert(@"AppYoutubeItem", Vals));
            }
            catch (Exception ex)
            {
                return (false);
            }
            finally
            {

            }
        }

        #region Progress and Playlist
        public bool SetLastPosition(ContentValues Vals)
        {
            try
            {
                DBHelper objDBHelper = new DBHelper(ItemContext);
                // Writes to the LastPosition table, the same table that TextItem.SetLastPosition
                // uses. Errors are turned into false.
                return (objDBHelper.Insert("LastPosition", Vals));
            }
            catch (System.Exception Ex)
            {
                return (false);
            }
            finally
            {
            }
        }
        #endregion

        // Updates Video View count after View Making
        public void VideoClicked(int ItemID)
        {
            try
            {
                DBHelper objDBHelper = new DBHelper(ItemContext);
                // Passes the ItemID argument, not this object's ItemID property, with 0 as the
                // second argument. Exceptions are swallowed, so the caller gets no sign of
                // failure.
                objDBHelper.UpdateMetaData(ItemID, 0);
            }
            catch (Exception ex)
            {
            }
            finally
            {

            }
        }
    }
}
