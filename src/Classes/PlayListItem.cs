/*
 * Extends Story with a playlist ID and a playlist-item ID.
 */
using Android.Content;

using com.mibevo.skbh.Adapters;

namespace com.mibevo.skbh.Classes
{
    public class PlayListItem : Story
    {
        private int intPlayListID;
        private int intPlayListItemID;


        public int PlayListID { get { return this.intPlayListID; } set { this.intPlayListID = value; } }
        public int PlayListItemID { get { return this.intPlayListItemID; } set { this.intPlayListItemID = value; } }

        /// <summary>
        /// Overrides Story.FillDetails with fixed values and does not call the base DBHelper
        /// lookup, so StoryContext is not used here.
        /// </summary>
        public override void FillDetails()
        {
            // Load Static Data
            this.intPlayListItemID = 1;
            this.intPlayListID = 1;
            this.StoryID = 1;
            this.AlbumID= 1;
            this.StoryName = "Birbal ki Khichadi";
            this.AlbumName = "Akbar-Birbal Stories";
        }
     }
}
