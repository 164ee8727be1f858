using Android.Content;

namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// Actions of the app as a whole.
    /// </summary>
    public class General
    {
        Context objContext;

        public General(Context context)
        {
            objContext = context;
        }

        /// <summary>
        /// Opens this app's page in the store.
        /// </summary>
        public void OpenPlayStore()
        {
            Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + objContext.PackageName));
            intent.AddFlags(ActivityFlags.NewTask);
            objContext.StartActivity(intent);
        }
    }
}
