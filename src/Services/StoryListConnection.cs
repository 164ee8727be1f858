/*
 * Connects a story list screen to the player service. Bind asks Android to bind, creating the
 * service if needed. The binder arrives later in OnServiceConnected, which hands it to the adapter
 * and subscribes four forwarders, each passing one service event to the adapter. Unbind first lets
 * the adapter wind down, then unsubscribes and unbinds.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using com.mibevo.skbh.Adapters;

namespace com.mibevo.skbh.Services
{
    /// <summary>
    /// Binds a story list to the player service while the list is shown: the binder goes to the
    /// list's adapter and the service's events on to it. When the list is left or covered, its
    /// lookup and story stop and the screen on top gets the service to itself.
    /// </summary>
    public class StoryListConnection : Java.Lang.Object, IServiceConnection
    {
        readonly Activity objActivity;
        /// <summary>
        /// Called on every use instead of being stored, so it returns whatever adapter the screen
        /// holds at that moment, possibly null.
        /// </summary>
        readonly Func<AudioStoryAdapter> Adapter;
        MediaPlayerService objService;

        public MediaPlayerServiceBinder Binder { get; private set; }

        public StoryListConnection(Activity activity, Func<AudioStoryAdapter> adapter)
        {
            objActivity = activity;
            Adapter = adapter;
        }

        public void Bind()
        {
            objActivity.BindService(new Intent(objActivity.ApplicationContext, typeof(MediaPlayerService)), this, Android.Content.Bind.AutoCreate);
        }

        public void Unbind()
        {
            Adapter()?.OnBackPressed();
            // Null when Unbind runs before the connection was delivered, or after
            // OnServiceConnected returned early; then there is nothing to unsubscribe.
            if (objService != null)
            {
                objService.StatusChanged -= Service_StatusChanged;
                objService.Playing -= Service_Playing;
                objService.Buffering -= Service_Buffering;
                objService.OnStoryCompletion -= Service_StoryCompletion;
                objService = null;
                Binder = null;
            }
            objActivity.UnbindService(this);
        }

        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            Binder = service as MediaPlayerServiceBinder;
            // Without an adapter the binder is kept, but no events are subscribed for this
            // binding.
            if (Binder == null || Adapter() == null)
                return;

            Adapter().binder = Binder;
            objService = Binder.GetMediaPlayerService();
            // Marks the story list as the screen now driving the service.
            objService.SourceActivity = SourceActivityType.StoryList;
            objService.StatusChanged += Service_StatusChanged;
            objService.Playing += Service_Playing;
            objService.Buffering += Service_Buffering;
            objService.OnStoryCompletion += Service_StoryCompletion;
        }

        public void OnServiceDisconnected(ComponentName name)
        {
        }

        private void Service_StatusChanged(object sender, EventArgs e)
        {
            Adapter().StatusChanged();
        }

        private void Service_Playing(object sender, EventArgs e)
        {
            Adapter().Playing();
        }

        private void Service_Buffering(object sender, EventArgs e)
        {
            Adapter().Buffering();
        }

        private void Service_StoryCompletion()
        {
            Adapter().OnStoryCompletion();
        }
    }
}
