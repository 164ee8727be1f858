/*
 * Numbers ad sources from 0 to 4, with Off as 0.
 */
namespace com.mibevo.skbh.Classes
{
    public enum AdSource
    {
        Off = 0,
        Admob = 1,
        External = 2,
        Alternate = 3,
        Dormat = 4
    }
}
