using System.Collections.Generic;
using Android.Content;
using Android.Database;

namespace com.mibevo.skbh.Classes
{
    public partial class DBHelper
    {
        public int GetAppID()
        {
            return GetInt("select AppID from AppInfo", null);
        }

        /// <summary>
        /// The country the user chose at first run; 0 while none is chosen.
        /// </summary>
        public int GetCountryID()
        {
            return GetInt("select CountryID from AppInfo", null);
        }

        public void UpdateCountryID(int CountryID)
        {
            ContentValues values = new ContentValues();
            values.Put("CountryID", CountryID);
            WritableDatabase.Update("AppInfo", values, null, null);
        }

        /// <summary>
        /// Every country in ID order, the "--Select--" row (ID 0) first, so a spinner position is
        /// the row's place in this list.
        /// </summary>
        public List<Country> GetCountries()
        {
            List<Country> Countries = new List<Country>();
            ICursor cursor = ReadableDatabase.Query("Countries", new string[] { "CountryID", "CountryName" }, null, null, null, null, "ID");
            try
            {
                while (cursor.MoveToNext())
                    Countries.Add(new Country { CountryID = cursor.GetInt(0), CountryName = cursor.GetString(1) });
            }
            finally
            {
                cursor.Close();
            }
            return Countries;
        }

        /// <summary>
        /// The lowest album id that is not deleted; with CurrentMode only among the albums that
        /// GetAlbums lists in the current mode, and for tag listing only albums that have a tag.
        /// </summary>
        public int GetFirstAlbumID(AlbumType ListingSource, bool CurrentMode)
        {
            string Condition = "AlbumID>0 and Deleted=0";
            List<string> Args = new List<string>();
            if (CurrentMode && StaticProperties.Mode != AppMode.None)
            {
                Condition += " and (Mode=? or Mode=2)";
                Args.Add(((int)StaticProperties.Mode).ToString());
            }
            if (ListingSource == AlbumType.SearchTag)
                Condition += " and SearchTag<>''";
            return GetInt("select min(AlbumID) from Album where " + Condition, Args.ToArray());
        }

        public int GetFirstGenreID()
        {
            return GetInt("select min(GenreID) from Genre where GenreID>0 and Deleted=0", null);
        }

        /// <summary>
        /// Rows of a table that meet a condition written by the caller.
        /// </summary>
        public int GetRowCount(string TableName, string Condition)
        {
            return GetInt("select count(*) from " + TableName + " where " + Condition, null);
        }

        /// <summary>
        /// The highest id of a table's column, 0 for an empty table.
        /// </summary>
        public int GetLastID(string TableName, string ColumnName, bool ActiveOnly)
        {
            return GetInt("select max(" + ColumnName + ") from " + TableName + (ActiveOnly ? " where Deleted=0" : ""), null);
        }

        private int GetInt(string Sql, string[] Args)
        {
            ICursor cursor = ReadableDatabase.RawQuery(Sql, Args);
            try
            {
                return cursor.MoveToFirst() ? cursor.GetInt(0) : 0;
            }
            finally
            {
                cursor.Close();
            }
        }
    }
}
