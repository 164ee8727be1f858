namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// Another app of the maker, listed under More Apps.
    /// </summary>
    public class App
    {
        public int AppID { get; set; }
        public string AppName { get; set; }
        public string AppPlayStoreID { get; set; }
        public string AppThumbnailURL { get; set; }
        public int FeaturedApp { get; set; }
    }
}
