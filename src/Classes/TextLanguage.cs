/*
 * Text language choice; Hindi is an alias equal to Regional (0).
 */
namespace com.mibevo.skbh.Classes
{
    public enum TextLanguage
    {
        Regional=0,
        Hingli=1,
        Hindi = Regional
    }
   
}
