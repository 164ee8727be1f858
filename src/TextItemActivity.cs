using System.IO;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh
{
    /// <summary>
    /// Reader of one text: by ItemID the item (or, in the text-story app, the story) with its name
    /// and text in the text language; by FileName that bundled file, titled with the album name.
    /// </summary>
    [Activity(Label = "@string/app_name", Icon = "@drawable/icon2", ParentActivity = typeof(AlbumListActivity)
        , ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TextItemActivity : Activity
    {
        WebView wbvText;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.text_item);

            TextView txtItemName = FindViewById<TextView>(Resource.Id.txtItemName);
            wbvText = FindViewById<WebView>(Resource.Id.wbvText);
            StaticProperties.SetFont(txtItemName);
            bool blnHindi = AppInfo.TextLanguage == TextLanguage.Hindi;

            int intItemID = Intent.GetIntExtra("ItemID", 0);
            if (intItemID > 0)
            {
                // GetTextItem and GetTextStory record the view of the item.
                TextItem objItem = new TextItem { ItemContext = this };
                objItem = AppInfo.AppType == AppType.DynamicContentText ? objItem.GetTextStory(intItemID) : objItem.GetTextItem(intItemID);

                base.Title = blnHindi ? objItem.ItemAlbumNameHindi : objItem.ItemAlbumName;
                txtItemName.Text = blnHindi ? objItem.ItemNameHindi : objItem.ItemName;
                if (!string.IsNullOrEmpty(objItem.FileName))
                    ShowFile(objItem.FileName);
                else if (AppInfo.AppType == AppType.DynamicContentText)
                    ShowText(blnHindi ? objItem.StoryTextHindi : objItem.StoryText);
                else
                    ShowText(blnHindi ? objItem.DescriptionHindi : objItem.Description);
            }
            else
            {
                base.Title = blnHindi ? Intent.GetStringExtra("AlbumNameHindi") : Intent.GetStringExtra("AlbumName");
                txtItemName.Visibility = ViewStates.Gone;
                ShowFile(Intent.GetStringExtra("FileName"));
            }
        }

        /// <summary>
        /// Shows a text file bundled in the app's assets.
        /// </summary>
        void ShowFile(string FileName)
        {
            using (StreamReader objReader = new StreamReader(Assets.Open(FileName)))
            {
                ShowText(objReader.ReadToEnd());
            }
        }

        void ShowText(string Text)
        {
            wbvText.LoadDataWithBaseURL("file:///android_asset/", Text, "text/html", "UTF-8", null);
        }
    }
}
