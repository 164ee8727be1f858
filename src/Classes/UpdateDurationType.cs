/*
 * Update schedule kinds: Weekly (0) or Manual (1).
 */
namespace com.mibevo.skbh.Classes
{
    public enum UpdateDurationType
    {
        Weekly=0,
        Manual=1

    }
}
