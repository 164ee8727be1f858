/*
 * Edits or creates a playlist. OnCreate reads a playlist ID and name from the launching intent,
 * and the save button passes the trimmed name with that ID to PlayListCollection.EditPlayList,
 * which reports success as a boolean. An ID of 0, as sent by the collection screen's add button,
 * means a new playlist, and a positive ID means an existing one; only the toast wording depends on
 * which.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh
{
    [Activity(Label = "Edit PlayList", Icon = "@drawable/icon2", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PlayListAddModify : Activity
    {
        private Button btnSave;
        private Button btnCancelPlayListEdit;
        private TextView txvName;
        /// <summary>
        /// Playlist being edited; 0 stands for a new playlist, and BtnSave_Click picks its messages
        /// by whether this is above 0.
        /// </summary>
        private int intID;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.PlayListAddModify);

            btnSave = FindViewById<Button>(Resource.Id.btnSave);
            btnCancelPlayListEdit = FindViewById<Button>(Resource.Id.btnCancelPlayListEdit);

            btnSave.Click += BtnSave_Click;
            btnCancelPlayListEdit.Click += BtnCancelPlayListEdit_Click;

            var intent = Intent;
            intID = intent.Extras.GetInt("PlayListID");

            txvName = FindViewById<TextView>(Resource.Id.txvPlayList);
            txvName.Text = intent.Extras.GetString("PlayListName");
        }

        private void BtnCancelPlayListEdit_Click(object sender, EventArgs e)
        {
            // Returns by starting the collection screen afresh and finishing this one, so that
            // screen reloads its list in its OnCreate.
            Intent newWindow = new Intent(this, typeof(PlayListCollectionActivity));
            StartActivity(newWindow);
            Finish();
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // The name is trimmed before the check, so a name of only spaces is rejected just like
            // an empty one; the trimmed text is also what gets saved.
            if (txvName.Text.Trim() == "")
            {
                Toast.MakeText(this, "Playlist name can not be a blank.", ToastLength.Long).Show();
                return;
            }

            var objPlayList = new PlayListCollection();
            objPlayList.PlayListContext = this;
            Boolean boolResult = objPlayList.EditPlayList(intID, txvName.Text.Trim());
            if (boolResult)
            {
                if (intID > 0)
                    Toast.MakeText(this, "Playlist modified.", ToastLength.Long).Show();
                else
                    Toast.MakeText(this, "Playlist created.", ToastLength.Long).Show();
            }
            else
            {
                if (intID > 0)
                    Toast.MakeText(this, "Playlist could not be modified. Please try again.", ToastLength.Long).Show();
                else
                    Toast.MakeText(this, "Playlist could not be created. Please try again.", ToastLength.Long).Show();
            }
        }
    }
}
