/*
 * List sort orders numbered 0 to 4, with None last.
 */
namespace com.mibevo.skbh.Classes
{
    public enum ListSorting
    {
        ItemOrderIDAsc = 0,
        ItemOrderIDDesc = 1,
        TitleAsc = 2,
        TitleDesc = 3,
        None = 4
    }
}
