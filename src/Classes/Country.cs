namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// A row of the Countries table; CountryID 0 is the "--Select--" row.
    /// </summary>
    public class Country
    {
        public int CountryID { get; set; }
        public string CountryName { get; set; }
    }
}
