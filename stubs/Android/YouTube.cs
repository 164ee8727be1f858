// Stand-in for Google.YouTube.Player (the YouTube Android Player API): YouTubeStandalonePlayer builds the
// intent that starts YouTube's player app; the device (Android.Host.Emulator) records it as an external
// intent ("plays video X" / "plays list from N").
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Google.YouTube.Player
{
    public class YouTubeStandalonePlayer : Java.Lang.Object
    {
        public const string ActionStartVideo = "com.google.android.youtube.api.StandalonePlayerActivity.START_VIDEO";
        public const string ActionStartPlaylist = "com.google.android.youtube.api.StandalonePlayerActivity.START_PLAYLIST";

        public static Intent CreateVideoIntent(Activity activity, string developerKey, string videoId) =>
            CreateVideoIntent(activity, developerKey, videoId, 0, false, false);

        public static Intent CreateVideoIntent(Activity activity, string developerKey, string videoId, int timeMillis, bool autoplay, bool lightboxMode)
        {
            if (videoId == null) throw new ArgumentNullException(nameof(videoId), "videoId cannot be null");
            return Build(ActionStartVideo, activity, developerKey, timeMillis, autoplay, lightboxMode).PutExtra("video_id", videoId);
        }

        public static Intent CreateVideosIntent(Activity activity, string developerKey, IList<string> videoIds) =>
            CreateVideosIntent(activity, developerKey, videoIds, 0, 0, false, false);

        public static Intent CreateVideosIntent(Activity activity, string developerKey, IList<string> videoIds, int startIndex, int timeMillis, bool autoplay, bool lightboxMode)
        {
            if (videoIds == null) throw new ArgumentNullException(nameof(videoIds), "videoIds cannot be null");
            if (videoIds.Count == 0) throw new ArgumentException("videoIds cannot be empty");
            if (startIndex < 0 || startIndex >= videoIds.Count) throw new ArgumentException("startIndex has to be between 0 and the number of videos");
            return Build(ActionStartPlaylist, activity, developerKey, timeMillis, autoplay, lightboxMode)
                .PutExtra("video_ids", string.Join(",", videoIds))
                .PutExtra("start_index", startIndex);
        }

        static Intent Build(string action, Activity activity, string developerKey, int timeMillis, bool autoplay, bool lightboxMode)
        {
            if (activity == null) throw new ArgumentNullException(nameof(activity), "activity cannot be null");
            if (developerKey == null) throw new ArgumentNullException(nameof(developerKey), "developerKey cannot be null");
            return new Intent(action)
                .PutExtra("developer_key", developerKey)
                .PutExtra("start_time_millis", timeMillis)
                .PutExtra("autoplay", autoplay)
                .PutExtra("lightbox_mode", lightboxMode);
        }
    }
}
