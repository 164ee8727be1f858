/*
 * Defines fixed numeric menu IDs and a Menus record that loads the app's menu entries from SQLite
 * through DBHelper. MenuOptions holds only constants. Menus needs a context, set through its
 * constructor or property, before GetMenus can reach the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// This is the Static Menu Options
    /// </summary>
    public class MenuOptions
    {
        public const short SeletedAlbum = 300;
        public const short FullScreen = 11;
        public const short CropScreen = 12;
        public const short Share = 9997;
        public const short Rate = 9998;
        public const short Latest = 301;
        public const short Recent = 302;
        public const short Popular = 303;
        public const short MoreApps = 11000;
        public const short AllItems = 1000; 
        public const short Settings = 9999;
        public const short Exit = 10000;
        /// <summary>
        /// Each Min/Max pair bounds an ID range just above its Base value: 101–199 above 100,
        /// 201–299 above 200, and 11001–11999 above 11000. MoreApps and MoreAppsBase share the
        /// value 11000.
        /// </summary>
        public const short GenreMin = 101;
        public const short GenreMax = 199;
        public const short AlbumMin = 201;
        public const short AlbumMax = 299;
        public const short GenreBase = 100;
        public const short AlbumBase = 200;
        public const short MoreAppsBase = 11000;
        public const short MoreAppsMin = 11001;
        public const short MoreAppsMax = 11999;
    }

    /// <summary>
    /// Menus that shows as Options for application
    /// </summary>
    public class Menus
    {
        public Int16 MenuID { get; set; }
        public Int16 GroupID { get; set; }
        public Int16 Order { get; set; }
        public string MenuTitle { get; set; }
        public string IconName { get; set; }
        public MenuItemType MenuType { get; set; }
        public Context MenuContext { get; set; }
        public bool IsSubMenu { get; set; }
        public bool AddToSubMenu { get; set; }

        
        public Menus()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves MenuContext unset. GetMenus builds its DBHelper
        /// from MenuContext, so it must be set before that call.
        /// </summary>
        public Menus(Context context)
        {
            this.MenuContext = context;
        }

        /// <summary>
        /// Gets collection of Menu Items from SQLite Database
        /// </summary>
        /// <returns>List of Menus for the Application</returns>
        public List<Menus> GetMenus()
        {
            try
            {
                DBHelper objDB = new DBHelper(MenuContext);
                return objDB.GetMenuItems();
            }
            catch (Exception ex)
            {
                // Any database error returns null rather than an empty list, so callers must check
                // for null.
                return null;
            }
            finally
            {
            }
        }
    }
}
