/*
 * Menu entry kinds numbered 0 to 4.
 */
namespace com.mibevo.skbh.Classes
{
    public enum MenuItemType
    {
        Genre=0,
        Album=1,
        Listing=2,
        Apps=3,
        Others=4
    }
}
