using System.Linq;

using Android.Content;
using Android.App;

namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// Static Values to Drive this Android App
    /// </summary>
    public static class Drivers
    {
        #region "Drivers"

        /// <summary>
        /// AdMob Only or Alternate
        /// </summary>
        /// <remarks>
        /// True : Censored Ads through AdMob will be provided
        /// False : AdMob or App Ad will be provided
        /// </remarks>
        public static bool OnlyAdMob { get; set; }

        /// <summary>
        /// Defines where the intermediate Ads to be served from.
        /// </summary>
        /// <remarks>
        /// 0 - Off,
        /// 1- App Ad,
        /// 2- External AD,
        /// 3 - Alternate AD 
        /// </remarks>
        public static short IntermediateAds { get; set; }

        /// <summary>
        /// Defines where the Closing Ad to be served from.
        /// </summary>
        /// <remarks>
        /// 0 - Off,
        /// 1- App Ad,
        /// 2- External AD,
        /// 3 - Alternate AD 
        /// </remarks>
        public static short ClosingAds { get; set; }

        /// <summary>
        /// Banner Ad - Using App or External Ad
        /// </summary>
        public static bool ShowExBanner { get; set; }

        /// <summary>
        /// Intermediate Ad - Using App or External Ad
        /// </summary>
        public static bool ShowExIntermediate { get; set; }

        /// <summary>
        /// Closing Ad - Using App or External Ad
        /// </summary>
        public static bool ShowExClosing { get; set; }

        /// <summary>
        /// Defines if the Youtube Video Player should be shown at Startup
        /// </summary>
        public static bool ShowFeaturedVideo { get; set; }

        /// <summary>
        /// Defines if the Native Ads to be shown in AlbumViewer and ItemViewer
        /// </summary>
        public static bool ShowListAds { get; set; }

        /// <summary>
        /// Update URL for Application Updates
        /// </summary>
        public static string UpdateURL { get; set; }
      
        /// <summary>
        /// Youtube API Key
        /// </summary>
        public static string YoutubeAPI { get; set; }

        /// <summary>
        /// Application ID
        /// </summary>
        public static int AppID { get; set; }
            #endregion
    }
}
