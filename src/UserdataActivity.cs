/*
 * Runs the first-run step where the user picks a country, either from a radio group of common
 * countries or from a spinner filled from the database. On finish, the chosen country ID is saved
 * and an update check starts when a network connection exists. The next screen is then opened
 * according to the app type and the number of albums, with a FirstScreen extra. NoHistory removes
 * this screen from the back stack once it is left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using com.mibevo.skbh.Adapters;
using Android.Util;
using Android.Graphics.Drawables;
using com.mibevo.skbh.Classes;

using Android.Media;
using com.mibevo.skbh;

namespace com.mibevo.skbh
{
    [Activity(Label = "Country", MainLauncher = false, Theme = "@style/MyTheme", NoHistory = true)]
    public class UserDataActivity : Activity
    {
        List<Country> lstCountries;
        DBHelper objHelper;
        Spinner lsvCountries;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.user_data);

            try
            {
                objHelper = new DBHelper(this);
                // The spinner rows come from this list, so spinner positions index directly into
                // lstCountries later.
                lstCountries = objHelper.GetCountries();

                lsvCountries = FindViewById<Spinner>(Resource.Id.lsvCountries);

                CountryAdapter objCountryAdapater = new CountryAdapter(this, lstCountries);
                lsvCountries.Adapter = objCountryAdapater;

                Button btnfinish = FindViewById<Button>(Resource.Id.btnfinish);
                btnfinish.Click += Btnfinish_Click;
            }
            catch (Exception ex)
            {
            }
        }

        private void Btnfinish_Click(object sender, EventArgs e)
        {
            Intent intent = null;
            try
            {
                RadioGroup rdgUserType = FindViewById<RadioGroup>(Resource.Id.rdgUserType);
                // When no button is checked, the group reports no id and the lookup yields null,
                // which the check below relies on.
                RadioButton radioButton = FindViewById<RadioButton>(rdgUserType.CheckedRadioButtonId);
                // Spinner position 0 counts as no selection. A checked radio button is accepted
                // even then, and it takes precedence over the spinner.
                if (lsvCountries.SelectedItemPosition > 0 || radioButton != null)
                {
                    try
                    {
                        int iCountryID = 0;
                        if (radioButton != null)
                        {
                            // A button whose text matches none of these cases leaves the ID at 0,
                            // and that 0 is still saved.
                            switch (radioButton.Text)
                            {
                                case "India":
                                    iCountryID = 99;
                                    break;
                                case "United States of America":
                                    iCountryID = 236;
                                    break;
                                case "United Kingdom":
                                    iCountryID = 235;
                                    break;
                                case "Canada":
                                    iCountryID = 38;
                                    break;
                                case "France":
                                    iCountryID = 75;
                                    break;
                            }
                        }
                        else
                        {
                            iCountryID = lstCountries[lsvCountries.SelectedItemPosition].CountryID;
                        }

                        objHelper = new DBHelper(this);
                        objHelper.UpdateCountryID(iCountryID);
                    }
                    catch (Exception ex)
                    {
                    }

                    if (AppInfo.AppType == AppType.Video)
                    {
                        //add action to be taken after button is clicked
                        intent = new Intent(this, typeof(VideoItemListActivity));
                        intent.PutExtra("AlbumID", 0);
                        intent.PutExtra("ItemListType", Convert.ToInt32(ItemListType.All));
                    }
                    else
                    {
                        // With at most one album that has a positive ID, the item-list app types
                        // open that first album's list directly. Other app types, and any count
                        // above one, go to the album list.
                        if (objHelper.GetRowCount("Album", "AlbumID>0") <= 1)
                        {
                            // Only these app types have an item list; any other type opens the
                            // album list.
                            if (AppInfo.AppType == AppType.DynamicContentText || AppInfo.AppType == AppType.NeemLecture || AppInfo.AppType == AppType.AudioStories)
                            {
                                intent = new Intent(this, typeof(TextItemListActivity));
                                intent.PutExtra("AlbumID", objHelper.GetFirstAlbumID(StaticProperties.AlbumType, false));
                                intent.PutExtra("ItemListType", Convert.ToInt32(ItemListType.Album));
                            }
                            else
                            {
                                intent = new Intent(this, typeof(AlbumListActivity));
                            }

                        }
                        else
                        {
                            //add action to be taken after button is clicked
                            intent = new Intent(this, typeof(AlbumListActivity));
                            intent.PutExtra("GenreID", objHelper.GetFirstGenreID());

                        }
                    }
                    // TextItemListActivity only checks that this key exists and then shows the app
                    // name as its title.
                    intent.PutExtra("FirstScreen", true);

                    // Update checking runs before the next screen starts. It does nothing without
                    // a WiFi or mobile connection.
                    CheckUpdates();
                    StartActivity(intent);
                }
                else
                {
                    // Neither a spinner choice beyond position 0 nor a radio choice was made. The
                    // dialog's button only dismisses it, leaving the user on this screen.
                    var alertDiag = new Android.App.AlertDialog.Builder(this);
                    alertDiag.SetTitle("Invalid Country");
                    alertDiag.SetMessage("Please select a country");
                    alertDiag.SetPositiveButton("Ok", (c, ev) =>
                    {

                    });

                    alertDiag.Show();
                }
            }
            finally
            {
                intent = null;
            }
        }

        void CheckUpdates()
        {
            Connectivity.ConnectionStatus status = Connectivity.VerifyConnection(this);
            if (status == Connectivity.ConnectionStatus.WiFi || status == Connectivity.ConnectionStatus.Mobile)
            {
                // Constructing the object is the whole call here. The flag is set right after,
                // whatever that construction did.
                CheckUpdates objUpdates = new CheckUpdates(this, 1);
                StaticProperties.UpdatesVerified = true;
            }
        }
    }
}
