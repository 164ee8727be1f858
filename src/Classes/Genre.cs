using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// Stores about categories or Genre of Audio Story
    /// </summary>
    public class Genre
    {
        #region Constructors
        public Genre()
        {
        }

        /// <summary>
        /// Constructor to Fill Genre Details
        /// </summary>
        /// <param name="GenreID"></param>
        public Genre(int GenreID, Context context)
        {
            this.GenreContext = context;
            this.GenreID = GenreID;
            SetGenreDetails(GenreID);
        }
        #endregion

        #region Properties
        public int GenreID { get; set; }

        public string GenreName { get; set; }
        public string GenreNameHindi { get; set; }
        public string Description { get; set; }
        public string DescriptionHindi { get; set; }
        public string GenreImage { get; set; }
        public Int16 Deleted { get; set; }
        public Context GenreContext { get; set; }
        public AppMode Mode { get; set; }
        public ListSorting SortType { get; set; }
        public AlbumType ListingSource { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Gets Album Collection for this Genre
        /// </summary>
        /// <returns></returns>
        public IList<Album> AlbumList()
        {
            DBHelper objDBHelper = new DBHelper(GenreContext);
            StaticProperties.AlbumSortType = SortType;
            StaticProperties.AlbumType = ListingSource;
            return (objDBHelper.GetAlbums(this.GenreID));
        }

        /// <summary>
        /// Set Genre Details for the List
        /// </summary>
        public void SetGenreDetails()
        {
            SetGenreDetails(this.GenreID);
        }

        /// <summary>
        /// Defines the Collection of Genre in Application
        /// </summary>
        /// <param name="Vals">Content Values Consisting the Video Information</param>
        /// <returns>Stauts of Opertation</returns>
        public bool AddGenre(ContentValues Vals)
        {
            DBHelper objDBHelper = new DBHelper(GenreContext);
            return (objDBHelper.Insert(@"Genre", Vals));
        }

        /// <summary>
        /// Gets Album Collection for this Genre
        /// </summary>
        /// <param name="GenreID">Genre ID</param>
        /// <param name="SortType">List Sort Type</param>
        /// <returns>Collection of List</returns>
        public IList<Album> AlbumList(short GenreID, ListSorting SortType)
        {
            DBHelper objDBHelper = new DBHelper(GenreContext);
            StaticProperties.AlbumSortType = SortType;
            StaticProperties.AlbumType = ListingSource;
            return (objDBHelper.GetAlbums(GenreID));
        }

        /// <summary>
        /// Gets Genre Collection from SQLite
        /// </summary>
        /// <returns></returns>
        public IList<Genre> GenreList()
        {
            DBHelper objDBHelper = new DBHelper(GenreContext);
            return (objDBHelper.GetGenres());
        }

        /// <summary>
        /// Set Genre Details for the List
        /// </summary>
        /// <param name="GenreID">Genre ID</param>
        public void SetGenreDetails(int GenreID)
        {
            try
            {
                DBHelper objDBHelper = new DBHelper(GenreContext);
                Genre objGenre = objDBHelper.GetGenreDetails(GenreID);
                this.GenreID = objGenre.GenreID;
                this.GenreName = objGenre.GenreName;
                this.GenreNameHindi = objGenre.GenreNameHindi;
                this.Description = objGenre.Description;
                this.DescriptionHindi = objGenre.DescriptionHindi;
                this.Mode = objGenre.Mode;
                this.GenreImage = objGenre.GenreImage;
                this.SortType = objGenre.SortType;
                this.ListingSource = objGenre.ListingSource;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Gets Album Collection for this Genre
        /// </summary>
        /// <param name="GenreID"></param>
        /// <returns></returns>
        public IList<Album> AlbumList(int GenreID, ListSorting SortType)
        {
            try
            {
                DBHelper objDBHelper = new DBHelper(GenreContext);
                StaticProperties.AlbumSortType = SortType;
                StaticProperties.AlbumType = ListingSource;

                IList<Album> objAlbum;
                objAlbum = objDBHelper.GetAlbums(GenreID);
                SetGenreDetails(GenreID);

                return (objAlbum);
            }
            finally
            {
            }
        }
        #endregion
    }
}
