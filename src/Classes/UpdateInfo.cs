/*
 * Holds values only and has no logic: one property per update mark or app setting. Whatever fills
 * it, the local table read or the server reply, fixes what each value means and how it is
 * formatted. The deletion and update dates and DeletedApps are plain strings, so any parsing or
 * comparing happens in the code that reads them.
 */
namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// The update marks: the local ones from the UpdateInfo table, or the server's from GetAppUpdates.
    /// </summary>
    public class UpdateInfo
    {
        public string LatestVer { get; set; }
        public int LastAppID { get; set; }
        public short LastGenreID { get; set; }
        public short LastAlbumID { get; set; }
        public int LastItemID { get; set; }
        public int PrevItemID { get; set; }
        public bool OnlyAdmobInterstatial { get; set; }
        public short InterMediateAds { get; set; }
        public short ClosingAds { get; set; }
        public short AdTimeInterval { get; set; }
        /// <summary>
        /// Dates are kept as strings, not DateTime, so they are only as comparable as their text
        /// format allows.
        /// </summary>
        public string GenreDeletionDate { get; set; }
        public string AlbumDeletionDate { get; set; }
        public string ItemDeletionDate { get; set; }
        public string DeletedApps { get; set; }
        public string LastUpdateDate { get; set; }
        public short SessionCount { get; set; }
        public short RatingsGiven { get; set; }
        public string YoutubeAPIKey { get; set; }
        public string APIURL { get; set; }
        public string ChannelURL { get; set; }
        public string UpdateURL { get; set; }
        public string AppSharingText { get; set; }
    }
}
