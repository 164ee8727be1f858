// Stand-in for Google.YouTube.Player (the YouTube Android Player API): YouTubeStandalonePlayer builds the
// intent that starts YouTube's player app; the device (Android.Host.Emulator) records it as an external
// intent ("plays video X" / "plays list from N").
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Google.YouTube.Player
{
    public class YouTubeStandalonePlayer : Java.Lang.Object
    {
        const string ActionStartVideo = "com.google.android.youtube.api.StandalonePlayerActivity.START_VIDEO";
        const string ActionStartPlaylist = "com.google.android.youtube.api.StandalonePlayerActivity.START_PLAYLIST";

        public static Intent CreateVideoIntent(Activity activity, string developerKey, string videoId, int timeMillis, bool autoplay, bool lightboxMode) =>
            Build(ActionStartVideo, developerKey, timeMillis, autoplay, lightboxMode).PutExtra("video_id", videoId);

        public static Intent CreateVideosIntent(Activity activity, string developerKey, IList<string> videoIds, int startIndex, int timeMillis, bool autoplay, bool lightboxMode) =>
            Build(ActionStartPlaylist, developerKey, timeMillis, autoplay, lightboxMode)
                .PutExtra("video_ids", string.Join(",", videoIds))
                .PutExtra("start_index", startIndex);

        static Intent Build(string action, string developerKey, int timeMillis, bool autoplay, bool lightboxMode) =>
            new Intent(action)
                .PutExtra("developer_key", developerKey)
                .PutExtra("start_time_millis", timeMillis)
                .PutExtra("autoplay", autoplay)
                .PutExtra("lightbox_mode", lightboxMode);
    }
}
