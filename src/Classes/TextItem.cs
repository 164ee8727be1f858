/*
 * Holds one text story or text item, with English and Hindi fields and a saved scroll offset. It
 * wraps the DBHelper calls that load items, insert them and record the last viewed position. The
 * two getters return TextItem objects from DBHelper instead of filling this one, and every method
 * needs ItemContext set.
 */
using System;

using Android.Content;

namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// Item Details for Text Items
    /// </summary>
    public class TextItem
    {
        // Private Values
        private float fltYAxis;

        public int ItemID { get; set; }
        public int AlbumID { get; set; }
        public string ItemName { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public string ItemImage { get; set; }
        public string ItemNameHindi { get; set; }
        public string DescriptionHindi { get; set; }
        public string Tags{ get; set; }
        public string ItemAlbumName { get; set; }
        public string ItemAlbumNameHindi { get; set; }
        public string StoryText { get; set; }
        public string StoryTextHindi { get; set; }
        public Context ItemContext { get; set; }
        public bool Favourite { get; set; }
        public string LastViewDate { get; set; }
        public float YAxis { get { return this.fltYAxis; } set { this.fltYAxis = value; } }

        public TextItem GetTextItem(int ItemID)
        {
            try
            {
                DBHelper objDBhelper = new DBHelper(ItemContext);
                // Any exception raised by DBHelper turns into null here, so a null result does not
                // say what went wrong.
                return (objDBhelper.GetTextItemDetails(ItemID));
            }
            catch (Exception ex)
            {
                return (null);
            }
            finally
            {
            }
        }

        public TextItem GetTextStory(int StoryID)
        {
            try
            {
                DBHelper objDBHelper = new DBHelper(ItemContext);
                // Looks up by story ID through a different DBHelper query than GetTextItem uses.
                // Errors are likewise turned into null.
                return (objDBHelper.GetTextStoryDetails(StoryID));
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Inserts into the Items table; SetLastPosition below writes to the LastPosition table
        /// instead.
        /// </summary>
        public bool AddItem(ContentValues Vals)
        {
            // Unlike the getters, the insert methods have no catch, so exceptions pass to the
            // caller.
            DBHelper objDBHelper = new DBHelper(ItemContext);
            return (objDBHelper.Insert("Items", Vals));
        }

        /// <summary>
        /// Sets Last Viewed Position for the story
        /// </summary>
        /// <param name="Vals"></param>
        /// <returns></returns>
        public bool SetLastPosition(ContentValues Vals)
        {
            DBHelper objDBHelper = new DBHelper(ItemContext);
            // Writes to the same LastPosition table as AppYoutubeItem.SetLastPosition, but lets
            // exceptions escape instead of returning false.
            return (objDBHelper.Insert("LastPosition", Vals));
        }
    }
}
