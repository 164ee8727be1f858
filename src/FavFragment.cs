/*
 * A fragment that adds nothing to Fragment: both overrides only call the base, so OnCreateView
 * returns the default, which is null, and no view is created.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Util;



namespace com.mibevo.skbh
{
    public class FavFragment : Fragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater,ViewGroup container,Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }
    }
}
