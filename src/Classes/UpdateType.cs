namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// Why a CheckUpdates is made; the value goes to its (Context, int) constructor.
    /// </summary>
    public static class UpdateType
    {
        public const int AD = 2;
    }
}
