/*
 * Numbers ad content kinds from 0 to 6, with None last.
 */
namespace com.mibevo.skbh.Classes
{
    public enum AdType
    {
        Interstatial = 0,
        Amazon = 1,
        Affiliate = 2,
        App = 3,
        Video = 4,
        Website = 5,
        None = 6
    }
}
