/*
 * Holds separate offline and online counts of new genres, albums and stories, plus an Active flag;
 * it stores values only and has no logic.
 */
using Android.Content;

namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// Counts of newly added content
    /// </summary>
    public class NewAdditionMode
    {
        public int GenreOfflineCount { get; set; }
        public int GenreOnlineCount { get; set; }
        public int AlbumOfflineCount { get; set; }
        public int AlbumOnlineCount { get; set; }
        public int StoryOfflineCount { get; set; }
        public int StoryOnlineCount { get; set; }
        public bool Active { get; set; }
    }
}
