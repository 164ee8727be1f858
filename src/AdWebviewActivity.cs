using System;

using Android.App;
using Android.OS;
using Android.Webkit;
using Android.Widget;

using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh
{
    /// <summary>
    /// An ad given as iframe HTML (extras IFrame and AdID), shown in a WebView. A tap on it reports
    /// the click; the close image goes back, or with extra CloseApp (the closing ad) ends the app.
    /// </summary>
    [Activity(Label = "Download More Apps", MainLauncher = false, Theme = "@style/MyTheme", NoHistory = true)]
    public class AdWebviewActivity : Activity
    {
        private int intAdID = 0;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Ad_Webview_Popup);
            intAdID = Intent.GetIntExtra("AdID", 0);

            ImageView ImgClose = FindViewById<ImageView>(Resource.Id.ImgClose);
            ImgClose.SetImageResource(Resource.Drawable.C_ThumImg2);
            bool blnCloseApp = Intent.GetBooleanExtra("CloseApp", false);
            ImgClose.Click += (sender, e) => { if (blnCloseApp) System.Environment.Exit(0); else OnBackPressed(); };

            WebView VwAdWebView = FindViewById<WebView>(Resource.Id.VwAdWebView);
            VwAdWebView.Settings.JavaScriptEnabled = true;
            VwAdWebView.LoadData(Intent.GetStringExtra("IFrame"), "text/html", "utf-8");
            VwAdWebView.Click += VwAdWebView_Click;
        }

        private void VwAdWebView_Click(object sender, EventArgs e)
        {
            try
            {
                CheckUpdates objCheck = new CheckUpdates(this);
                objCheck.CallAdAPI(CallType.ClickCount, intAdID, "");
            }
            catch (Exception ex)
            {
            }
        }
    }
}
