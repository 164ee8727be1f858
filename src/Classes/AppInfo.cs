namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// The app's own row of the AppInfo table, loaded by DBHelper.SetAppInfo; AppType chooses
    /// which variant of the app runs.
    /// </summary>
    public static class AppInfo
    {
        public static int AppID { get; set; }
        public static AppType AppType { get; set; }
        public static short LanguageID { get; set; }
        public static short MoreAppsCount { get; set; }
        public static short PrimaryCategoryID { get; set; }
        public static short SecondaryCategoryID { get; set; }
        public static bool TTS { get; set; }
        public static TextLanguage TextLanguage { get; set; }
        public static bool TextMultipleLanguages { get; set; }
        public static bool YouTubeLoadList { get; set; }
    }
}
