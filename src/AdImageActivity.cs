/*
 * Shows a full-screen ad image popup built from intent extras. Tapping the image opens the ad's
 * target link, reports the click, and then either ends the whole process or leaves the popup.
 * OnCreate reads the extras ImageURL, TargetURL, AdID and CloseApp once into fields that both
 * click handlers use, and CloseApp decides between exiting and going back.
 */
using System;

using Android.App;
using Android.Widget;
using Android.OS;

using com.mibevo.skbh.Classes;
using Android.Net;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Koush;

namespace com.mibevo.skbh
{
    /// <summary>
    /// NoHistory keeps this popup out of the back stack, so once the user moves on to the opened
    /// link the popup is finished rather than kept.
    /// </summary>
    [Activity (Label = "Download More Apps",  MainLauncher = false , Theme="@style/MyTheme",NoHistory=true)]
    public class AdImageActivity : Activity
    {
        private int intAdID = 0;
        private bool blnCloseApp=false;
        private string strTargetURL = null;

        protected override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);

            SetContentView (Resource.Layout.Ad_Image_Popup);
            var intent = Intent;
            try
            {
                // If the intent carries no extras, Extras is null and the catch below takes the
                // exception, so the layout is shown without the ad image or any click handlers; a
                // missing AdID reads as 0 and a missing CloseApp as false.
                string strImageURL = intent.Extras.GetString("ImageURL");
                strTargetURL = intent.Extras.GetString("TargetURL");
                intAdID = intent.Extras.GetInt("AdID");
                blnCloseApp = intent.Extras.GetBoolean("CloseApp");
               
                ImageView ImgAdImage = FindViewById<ImageView> (Resource.Id.ImgAdImage);
                ImageView ImgClose = FindViewById<ImageView> (Resource.Id.ImgClose);
                ImgClose.Click += ImgClose_Click;
                ImgClose.SetImageResource(Resource.Drawable.C_ThumImg2);
                UrlImageViewHelper.SetUrlDrawable(ImgAdImage,strImageURL,Resource.Drawable.A_ErrorDraw);
                // The target URL rides on the image view as a tag keyed by a resource id, and
                // ImgAdImage_Click reads it back from the sender rather than from strTargetURL.
                ImgAdImage.SetTag(Resource.String.ID_Pink_Color,strTargetURL);
                ImgAdImage.Click += ImgAdImage_Click;

            }
            catch(Exception ex)
            { }
        }
        private void ImgAdImage_Click(object sender,EventArgs e)
        {
            string strURLpath =  (string) ((ImageView)sender).GetTag(Resource.String.ID_Pink_Color);

            try{
                Android.Net.Uri objURL = Android.Net.Uri.Parse(strURLpath);

                // Creating intent for opening AD Link
                Intent intent = new Intent(Intent.ActionView,objURL);
                // NewTask is needed here because the link is started from the application context,
                // not from this activity.
                intent.AddFlags(ActivityFlags.NewTask);
                Application.Context.StartActivity(intent);
                //Creating CheckUpdate object to report the AD click through CallAdAPI
                CheckUpdates objCheck= new CheckUpdates(this);
                objCheck.CallAdAPI(CallType.ClickCount,intAdID,"");
                if (blnCloseApp)
                { 
                    // Ends the whole process with exit code 0, not just this popup.
                    System.Environment.Exit(0);
                }
                else
                {
                    base.OnBackPressed();
                }

            }
            catch(Exception ex)
            {
              
            }
        }

        private void ImgClose_Click(object sender,EventArgs e)
        {
            if (blnCloseApp)
            { 
                System.Environment.Exit(0);
            }
            else
            {
                base.OnBackPressed();
            }
        }
        private void VwAdWebView_Click(object sender,EventArgs e)
        {
            try
            {
                CheckUpdates objCheck=new CheckUpdates(this);
                objCheck.CallAdAPI(CallType.ClickCount,intAdID,"");
            }
            catch(Exception ex)
            {
            }
        }
    }
}
