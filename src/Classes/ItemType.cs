namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// What an ItemMetaData row is about (its IsAlbum column).
    /// </summary>
    public enum ItemType
    {
        Story = 0
    }
}
