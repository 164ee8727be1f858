/*
 * The first screen level: Genre (0), Album (1) or Item (2).
 */
namespace com.mibevo.skbh.Classes
{
    public enum FirstScreenType
    {
        Genre = 0,
        Album = 1,
        Item = 2
    }
}
