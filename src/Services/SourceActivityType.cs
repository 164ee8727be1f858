/*
 * Numbers source activity kinds from 0 to 4.
 */
namespace com.mibevo.skbh.Services
{
    public enum SourceActivityType
    {
        StoryList = 0,
        Player = 1,
        NewAddition = 2,
        LatestStories=3,
        PlayList=4
    }
}
