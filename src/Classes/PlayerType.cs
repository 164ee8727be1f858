/*
 * Distinguishes Player (0) from Reader (1).
 */
namespace com.mibevo.skbh.Classes
{
    public enum PlayerType
    {
        Player = 0,
        Reader = 1
    }
}
