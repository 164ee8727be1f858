/*
 * Shows one story's title, album name and text. OnCreate reads StoryID from the intent, using 0
 * when the extra is missing. It sets this activity as the Story's context and calls FillDetails to
 * load the details. It then applies the app font to the three text views and picks the Hindi
 * fields or the default fields according to AppInfo.TextLanguage.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Support.V7.App;
using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh
{
    /// <summary>
    /// The text of one story (extra StoryID) in the app's text language; opening it counts a listen.
    /// </summary>
    [Activity(Label = "Story", Icon = "@drawable/icon2", Theme = "@style/MyTheme", ParentActivity = typeof(AlbumListActivity), ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    [MetaData("android.support.PARENT_ACTIVITY", Value = "com.mibevo.skbh.AlbumListActivity")]
    public class StoryActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.story_text);
            SetSupportActionBar(FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.story_toolbar));

            Story objStory = new Story();
            objStory.StoryID = Intent.GetIntExtra("StoryID", 0);
            // The context is assigned before FillDetails is called, as Album does with
            // AlbumContext before its database calls.
            objStory.StoryContext = this;
            objStory.FillDetails();

            TextView txtName = FindViewById<TextView>(Resource.Id.txtStoryTitle);
            TextView txtAlbum = FindViewById<TextView>(Resource.Id.txtStoryAlbum);
            TextView txtText = FindViewById<TextView>(Resource.Id.txtStoryText);
            StaticProperties.SetFont(txtName);
            StaticProperties.SetFont(txtAlbum);
            StaticProperties.SetFont(txtText);

            // Only Hindi selects the Hindi fields. Regional and Hingli both show StoryName,
            // AlbumName and StoryText.
            if (AppInfo.TextLanguage == TextLanguage.Hindi)
            {
                txtName.Text = objStory.StoryNameHindi;
                txtAlbum.Text = objStory.AlbumNameHindi;
                txtText.Text = objStory.StoryTextHindi;
            }
            else
            {
                txtName.Text = objStory.StoryName;
                txtAlbum.Text = objStory.AlbumName;
                txtText.Text = objStory.StoryText;
            }
            // The screen title follows whichever story name was chosen above.
            Title = txtName.Text;
        }
    }
}
