/*
 * App content kinds 0 to 6; Text, NeemLecture, DynamicContent and DynamicContentImage are all
 * aliases equal to FixedContentText (0), so they compare equal.
 */
namespace com.mibevo.skbh.Classes
{
    public enum AppType
    {
        FixedContentText = 0,
        DynamicContentText = 1,
        Audio = 2,
        Video = 3,
        Mix = 4,
        AudioStories = 5,
        Slider = 6,
        Text = FixedContentText,
        NeemLecture = FixedContentText,
        DynamicContent = FixedContentText,
        DynamicContentImage = FixedContentText
    }
}
