/*
 * Settings screen that shows the current values held in StaticProperties and AppInfo, and saves
 * each change at the moment of the click. OnCreate inflates the layout, creates the DBHelper, sets
 * every control from the in-memory values and then attaches the handlers. Each handler first
 * updates the in-memory setting and then writes it through DBHelper.SetPreference under a fixed
 * key.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh
{
    /// <summary>
    /// The user's settings: mobile data, roaming, text language (when the app has several) and
    /// update type. Each change is saved at once and is in force at once.
    /// </summary>
    [Activity(Label = "Settings", Icon = "@drawable/icon2", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class PreferencesActivity : Activity
    {
        private CheckBox chkMobileData;
        private CheckBox chkRoaming;
        /// <summary>
        /// Only rdbHingli and rdbManual are kept as fields. Each handler reads just one button of
        /// its pair and treats the other button as its complement.
        /// </summary>
        private RadioButton rdbHingli;
        private RadioButton rdbManual;
        private DBHelper objDB;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.preferences);
            objDB = new DBHelper(this);

            chkMobileData = FindViewById<CheckBox>(Resource.Id.chkMobileData);
            chkRoaming = FindViewById<CheckBox>(Resource.Id.chkRoaming);
            // rdbRegional and rdbWeekly stay local, since they are needed only to set their state
            // and attach handlers.
            RadioButton rdbRegional = FindViewById<RadioButton>(Resource.Id.rdbRegional);
            rdbHingli = FindViewById<RadioButton>(Resource.Id.rdbHingli);
            RadioButton rdbWeekly = FindViewById<RadioButton>(Resource.Id.rdbWeekly);
            rdbManual = FindViewById<RadioButton>(Resource.Id.rdbManual);

            chkMobileData.Checked = StaticProperties.ConnectWithMobileData;
            chkRoaming.Checked = StaticProperties.ConnectWhileRoaming;
            // If TextLanguage holds a value other than Regional or Hingli, such as Hindi (which
            // StoryActivity checks for), neither button starts checked.
            rdbRegional.Checked = AppInfo.TextLanguage == TextLanguage.Regional;
            rdbHingli.Checked = AppInfo.TextLanguage == TextLanguage.Hingli;
            rdbWeekly.Checked = StaticProperties.UpdateType == UpdateDurationType.Weekly;
            rdbManual.Checked = StaticProperties.UpdateType == UpdateDurationType.Manual;
            // With a single text language the whole group is hidden, but its handlers below are
            // still attached.
            if (!AppInfo.TextMultipleLanguages)
                FindViewById<RadioGroup>(Resource.Id.rdgTextLanguage).Visibility = ViewStates.Gone;

            chkMobileData.Click += ChkMobileData_Click;
            chkRoaming.Click += ChkRoaming_Click;
            // Both buttons of a pair share one handler, which reads the new state of the pair
            // rather than looking at the sender.
            rdbRegional.Click += TextLanguage_Click;
            rdbHingli.Click += TextLanguage_Click;
            rdbWeekly.Click += UpdateType_Click;
            rdbManual.Click += UpdateType_Click;
        }

        // Each change stores only its own preference, as FetchPreferences reads it at start
        // ("1"/"0" flags, enum values), and applies it to the running app.
        private void ChkMobileData_Click(object sender, EventArgs e)
        {
            StaticProperties.ConnectWithMobileData = chkMobileData.Checked;
            objDB.SetPreference("ConnectWithMobileData", chkMobileData.Checked ? "1" : "0");
        }

        private void ChkRoaming_Click(object sender, EventArgs e)
        {
            StaticProperties.ConnectWhileRoaming = chkRoaming.Checked;
            objDB.SetPreference("ConnectWhileRoaming", chkRoaming.Checked ? "1" : "0");
        }

        private void TextLanguage_Click(object sender, EventArgs e)
        {
            // A click on either button decides by rdbHingli alone: checked gives Hingli, otherwise
            // Regional. So this handler never stores Hindi, even if Hindi was the earlier value.
            AppInfo.TextLanguage = rdbHingli.Checked ? TextLanguage.Hingli : TextLanguage.Regional;
            objDB.SetPreference("TextLanguage", ((int)AppInfo.TextLanguage).ToString());
        }

        private void UpdateType_Click(object sender, EventArgs e)
        {
            // Manual when rdbManual is checked, otherwise Weekly. The enum's integer value is
            // stored as text.
            StaticProperties.UpdateType = rdbManual.Checked ? UpdateDurationType.Manual : UpdateDurationType.Weekly;
            objDB.SetPreference("UpdateType", ((int)StaticProperties.UpdateType).ToString());
        }
    }
}
