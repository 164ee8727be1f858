using Android.App;
using Android.OS;
using Android.Widget;
using com.mibevo.skbh.Adapters;
using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh
{
    /// <summary>
    /// The maker's other apps, the featured one first; removed and opened apps are not listed.
    /// </summary>
    [Activity(Label = "More Apps", Icon = "@drawable/icon2", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MoreAppsActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.more_apps);

            ListView lsvMoreApps = FindViewById<ListView>(Resource.Id.lsvMoreApps);
            lsvMoreApps.Adapter = new OtherAppsAdapter(this, new DBHelper(this).GetMoreApps(0), true);
        }
    }
}
