/*
 * Menu kinds numbered 0 to 3.
 */
namespace com.mibevo.skbh.Classes
{
    public enum MenuType
    {
        Albums = 0,
        LatestAddition = 1,
        LatestStories = 2,
        Preferences = 3
    }
}
