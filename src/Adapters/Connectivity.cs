namespace com.mibevo.skbh.Adapters
{
    using System;
    using System.Linq;

    using Android.App;
    using Android.Content;
    using Android.Net;
    using Android.OS;
    using Android.Views;
    using Android.Widget;

    /// <summary>
    /// Sorts the active network into a ConnectionStatus.
    /// </summary>
    public static class Connectivity
    {
        #region Enums
        public enum ConnectionStatus
        {
            NoConnection = 1,
            SomeIssue = 2,
            WiFi = 3,
            Roaming = 4,
            Mobile = 5,
        }
        #endregion

        #region Fields
        public static bool Playable;
        static ConnectionStatus objConStat;

        #endregion

        #region Methodes
        /// <summary>
        /// The checks run in order. Disconnected mobile data is NoConnection. Mobile data while
        /// roaming is Roaming when connected.
        /// </summary>
        static public ConnectionStatus VerifyConnection(Context context)
        {
            ConnectivityManager conMgr = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            NetworkInfo info = conMgr.ActiveNetworkInfo;
            if (info == null)
            {
                // No active network is reported as SomeIssue, not NoConnection.
                objConStat = ConnectionStatus.SomeIssue; //while using null propertie will come
            }
            else if ((info.IsConnected == true) && (info.Type == ConnectivityType.Wifi))
            {
                objConStat = ConnectionStatus.WiFi; //while wifi connection
            }
            else if ((info.IsConnected == true) && (info.Type == ConnectivityType.Mobile) && !info.IsRoaming)
            {
                objConStat = ConnectionStatus.Mobile;//while using mobile data
            }
            else if (info.IsConnected == false)
            {
                objConStat = ConnectionStatus.NoConnection;//while having no access to web
            }
            else if (info.IsRoaming == true && info.IsConnected == true)
            {
                objConStat = ConnectionStatus.Roaming;//while using it from third party network
            }
            // If no branch matches, the value from the previous call is returned, because the
            // field is static.
            return objConStat;
        } 
        #endregion       

    }
}
