/*
 * Numbers the ad placement kinds from 1 to 5.
 */
namespace com.mibevo.skbh.Classes
{
    public enum AdPosition
    {
        Banner = 1,
        Closing = 2,
        Intermidiate = 3,
        List = 4,
        Featured = 5
    }
}
