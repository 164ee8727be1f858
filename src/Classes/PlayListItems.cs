using System.Collections.Generic;
using System.Linq;
using Android.Content;
using com.mibevo.skbh.Classes;
using com.mibevo.skbh.Adapters;

namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// Defines the Playlist
    /// </summary>
    public class PlayList
    {
        /// <summary>
        /// Every call opens its own DBHelper from objContext, so PlayListItemContext must be set
        /// before any add, delete or list call.
        /// </summary>
        private int intPlayListID;
        private string strName;
        private Context objContext;

        public int PlayListID { get { return this.intPlayListID; } set { this.intPlayListID = value; } }
        public string PlayListName { get { return this.strName; } set { this.strName = value; } }
        public Context PlayListItemContext { get { return this.objContext; } set { this.objContext = value; } }

        /// <summary>
        /// Add a story into Playlist
        /// </summary>
        /// <param name="StoryID"></param>
        /// <returns></returns>
        public bool AddItem(int StoryID)
        {
            DBHelper objDBHelper = new DBHelper(objContext);
            return (objDBHelper.AddPlayListItem(StoryID, intPlayListID));
        }

        /// <summary>
        /// Deletes Story from Playlist
        /// </summary>
        /// <param name="PlayListItemID"></param>
        /// <returns></returns>
        public bool DeleteItem(int PlayListItemID)
        {
            DBHelper objDBHelper = new DBHelper(objContext);
            return (objDBHelper.DeletePlayListItem(PlayListItemID));
        }
        
        /// <summary>
        /// Fills the details of Playlist
        /// </summary>
        public void FillDetails()
        {
            // Only the name is filled, with fixed text; nothing is read from the database.
            this.strName = "Playlist Sample Name";
        }

        /// <summary>
        /// Add a story into Favourite Playlist
        /// </summary>
        /// <param name="StoryID"></param>
        /// <returns></returns>
        public bool AddToFav(int StoryID)
        {
            DBHelper objDBHelper = new DBHelper(objContext);
            return (objDBHelper.AddPlayListItem(StoryID, 1));
        }

        /// <summary>
        /// Add a story into NewArrival Playlist
        /// </summary>
        /// <param name="StoryID"></param>
        /// <returns></returns>
        public bool AddToNewArrival(short StoryID)
        {
            DBHelper objDBHelper = new DBHelper(objContext);
            return (objDBHelper.AddPlayListItem(StoryID, 2));
        }

        /// <summary>
        /// Clears the NewArrival Playlist
        /// </summary>
        /// <returns>Status of Operation</returns>
        public bool ClearNewArrival()
        {
            DBHelper objDBHelper = new DBHelper(objContext);
            return (objDBHelper.ClearNewArrival());
        }

        /// <summary>
        /// Gets Playlist items into a collection
        /// </summary>
        /// <returns>Collection of Playlist with item details</returns>
        public IList<PlayListItem> PlayListItemList()
        {
            DBHelper objDBHelper = new DBHelper(objContext);
            return (objDBHelper.GetPlayListItems(intPlayListID));
        }
    }

    /// <summary>
    /// Defines the collection of PlayList
    /// </summary>
    public class PlayListCollection
    {
        private int intPlayListID;
        private string strPlayListName;
        private Context objContext;

        public int PlayListID { get { return this.intPlayListID; } set { this.intPlayListID = value; } }
        public string Name { get { return this.strPlayListName; } set { this.strPlayListName = value; } }
        public Context PlayListContext { get { return this.objContext; } set { this.objContext = value; } }

        /// <summary>
        /// Adds Playlist into the SQLite
        /// </summary>
        /// <param name="Name"></param>
        /// <returns>Operation Status</returns>
        public bool AddPlayList(string Name)
        {

            return (true);
        }

        /// <summary>
        /// Deletes Playlist from the SQLite
        /// </summary>
        /// <param name="PlayListID"></param>
        /// <returns>Stauts of Operation</returns>
        public bool DeletePlayList(int PlayListID)
        {
            DBHelper objDBHelper = new DBHelper(objContext);
            return (objDBHelper.DeletePlayList(PlayListID));
        }

        /// <summary>
        /// Edit Playlist Name
        /// </summary>
        /// <param name="PlayListID"></param>
        /// <param name="PlayListName"></param>
        /// <returns>Status of Operation</returns>
        public bool EditPlayList(int PlayListID, string PlayListName)
        {
            DBHelper objDBHelper = new DBHelper(objContext);
            return (objDBHelper.AddPlayList(PlayListName, PlayListID));
        }

        /// <summary>
        /// Populates Playlist Details
        /// </summary>
        public void FillDetails()
        {
            this.strPlayListName = "Playlist Sample Name";
        }

        /// <summary>
        /// Gets Playlist collection from SQLite
        /// </summary>
        /// <returns></returns>
        public IList<PlayList> PlayListList()
        {
            DBHelper objDBHelper = new DBHelper(objContext);
            return (objDBHelper.GetPlayLists());
        }
    }
}
