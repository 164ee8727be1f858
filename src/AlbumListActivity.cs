using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using com.mibevo.skbh.Adapters;
using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh
{
    /// <summary>
    /// The app's start and home screen: the albums of a genre (extra GenreID, else the first
    /// genre). A new install opens the first-run screen instead, until a country is chosen.
    /// </summary>
    [Activity(Label = "@string/app_name", MainLauncher = true, Icon = "@drawable/icon2")]
    public class AlbumListActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            DBHelper objHelper = new DBHelper(this);
            objHelper.SetAppInfo();
            objHelper.FetchPreferences();
            // The video app's albums are of every mode, so it keeps Mode at None.
            if (AppInfo.AppType == AppType.Video)
                StaticProperties.Mode = AppMode.None;
            objHelper.SetDrivers();

            if (objHelper.GetCountryID() == 0)
            {
                StartActivity(new Intent(this, typeof(UserDataActivity)));
                Finish();
                return;
            }

            CheckWeeklyUpdate(objHelper);

            SetContentView(Resource.Layout.album_list);

            int GenreID = Intent.GetIntExtra("GenreID", 0);
            if (GenreID == 0)
                GenreID = objHelper.GetFirstGenreID();

            Genre objGenre = new Genre(GenreID, this);
            IList<Album> lstAlbums = objGenre.AlbumList();

            if (Intent.GetBooleanExtra("FirstScreen", false))
                Title = GetString(Resource.String.app_name);
            else
                Title = AppInfo.TextLanguage == TextLanguage.Hindi ? objGenre.GenreNameHindi : objGenre.GenreName;

            ListView lsvAlbums = FindViewById<ListView>(Resource.Id.lsvAlbums);
            if (AppInfo.AppType == AppType.Video)
                lsvAlbums.Adapter = new AlbumAdapter(this, lstAlbums, StaticProperties.HasAlbumImages);
            else
                lsvAlbums.Adapter = new TextAlbumAdapter(this, lstAlbums, StaticProperties.HasAlbumImages);
        }

        /// <summary>
        /// With weekly updates, checks once a run when the last check is a week or more old.
        /// </summary>
        void CheckWeeklyUpdate(DBHelper objHelper)
        {
            if (StaticProperties.UpdatesVerified || StaticProperties.UpdateType != UpdateDurationType.Weekly)
                return;

            DateTime LastUpdate;
            UpdateInfo objInfo = objHelper.GetUpdateInfo();
            if (objInfo != null && DateTime.TryParse(objInfo.LastUpdateDate, out LastUpdate) && (DateTime.Today - LastUpdate).TotalDays < 7)
                return;

            Connectivity.ConnectionStatus status = Connectivity.VerifyConnection(this);
            if (status == Connectivity.ConnectionStatus.WiFi || status == Connectivity.ConnectionStatus.Mobile)
            {
                new CheckUpdates(this, 1);
                StaticProperties.UpdatesVerified = true;
            }
        }
    }
}
