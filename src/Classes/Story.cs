/*
 * Holds one audio story's fields, in English and Hindi, and hands loading and inserting to
 * DBHelper. Both methods build a DBHelper from the private context behind StoryContext, so it must
 * be set first. PlayListItem derives from this class and overrides FillDetails.
 */
using Android.Content;

using com.mibevo.skbh.Classes;
using com.mibevo.skbh.Adapters;

namespace com.mibevo.skbh.Classes
{
    public class Story
    {
        private int intID;
        private int intStoryID;
        private int intAlbumID;
        private string strName;
        private string strDescription;
        private string strAlbumName;
        private string strStory;
        /// <summary>
        /// Backs StoryContext. Both methods use this context and no other, so leaving it unset
        /// affects both.
        /// </summary>
        private Context objContext;
        private string strImage;
        private string strFileSize;
        private string strFileDuration;
        private string strNameHindi;
        private string strDescriptionHindi;
        private string strStoryTextHindi;
        private string strAlbumNameHindi;
        private int intListenCount;
        private int intMode;

        public int ID { get { return this.intID; } set { this.intID = value; } }
        public int StoryID { get { return this.intStoryID; } set { this.intStoryID = value; } }
        public int AlbumID { get { return this.intAlbumID; } set { this.intAlbumID = value; } }
        public string StoryName { get { return this.strName; } set { this.strName = value; } }
        public string Description { get { return this.strDescription; } set { this.strDescription = value; } }
        public string AlbumName { get { return this.strAlbumName; } set { this.strAlbumName = value; } }
        public string AlbumNameHindi { get { return this.strAlbumNameHindi; } set { this.strAlbumNameHindi = value; } }
        public string StoryText { get { return this.strStory; } set { this.strStory = value; } }
        public Context StoryContext { get { return this.objContext; } set { this.objContext = value; } }
        public string ImageID { get { return this.strImage; } set { this.strImage = value; } }
        public string FileSize { get { return this.strFileSize; } set { this.strFileSize = value; } }
        public string FileDuration { get { return this.strFileDuration; } set { this.strFileDuration = value; } }
        public string StoryNameHindi { get { return this.strNameHindi; } set { this.strNameHindi = value; } }
        public string DescriptionHindi { get { return this.strDescriptionHindi; } set { this.strDescriptionHindi = value; } }
        public string StoryTextHindi { get { return this.strStoryTextHindi; } set { this.strStoryTextHindi = value; } }
        public int ListenCount { get { return this.intListenCount; } set { this.intListenCount = value; } }
        /// <summary>
        /// Mode is a plain int here, while Genre.Mode is the AppMode enum.
        /// </summary>
        public int Mode { get { return this.intMode; } set { this.intMode = value; } }
        /// <summary>
        /// Unlike the properties above, Favourite and Tags are auto-properties with no named
        /// backing field.
        /// </summary>
        public bool Favourite { get; set; }
        public string Tags { get; set; }

        public virtual void FillDetails()
        {
            DBHelper objDBHelper = new DBHelper(objContext);
            // Passes this instance itself and returns nothing, so any loaded details must reach
            // the caller through changes DBHelper.GetAudioStoryDetails makes to this object.
            objDBHelper.GetAudioStoryDetails(this);
        }

        public bool AddStory(ContentValues Vals)
        {
            DBHelper objDBHelper = new DBHelper(objContext);
            // Inserts the supplied values into the Story table. There is no try/catch here, so
            // database exceptions reach the caller.
            return (objDBHelper.Insert("Story", Vals));
        }
    }
}
