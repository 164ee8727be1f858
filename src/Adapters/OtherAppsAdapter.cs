/*
 * Lists promoted apps from a list of App items; each row shows the app name and a thumbnail
 * fetched from its URL. The first row gets the top-10 label and no close icon, and every other row
 * has a close icon. Tapping the name or the thumbnail logs a click through
 * DBHelper.MoreAppsClicked and opens the app's store page. Tapping the close icon marks the row as
 * removed on screen and passes the app's ID to DBHelper.AppDeleted. Row position, and for the
 * close icon the row view itself, travel as view tags so the shared handlers can find the app.
 */
namespace com.mibevo.skbh.Adapters
{
    using System;
    using System.Collections.Generic;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.Util;
    using Android.Views;
    using Android.Widget;

    using com.mibevo.skbh.Classes;
    using Koush;

    public class OtherAppsAdapter : BaseAdapter<Classes.App>
    {
        private Activity _CurrentContext;
        private IList<Classes.App> _lstMoreApps;
        private bool _WithImages;

        public OtherAppsAdapter(Activity currentContext, IList<Classes.App>  lstMoreApps, bool withImages)
        {
            this._CurrentContext = currentContext;
            this._lstMoreApps = lstMoreApps;
            this._WithImages = withImages;
        }

        /// <summary>
        /// The row id is just the position.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The item is read before the view is prepared, so position must be inside the list.
            var item = _lstMoreApps[position];
            if (convertView == null)
            {
                convertView = _CurrentContext.LayoutInflater.Inflate(Resource.Layout.list_item_other_apps, null);
            }

            ImageView imgvApp;
            ImageView imgvClose = convertView.FindViewById<ImageView>(Resource.Id.imgvClose);
            // The first row is styled as the header entry and cannot be dismissed; a recycled view
            // loses this styling at other positions.
            if (position == 0)
            {
                convertView.SetBackgroundColor(Color.ParseColor("#fff3e5"));  //app list item colour                       
                convertView.FindViewById<TextView>(Resource.Id.txtTop10).Visibility = ViewStates.Visible;
                imgvClose.Visibility = ViewStates.Gone;
            }
            else
            {
                // Both branches set background, label and close-icon visibility, so a recycled
                // view is fully reset whichever row it held before.
                convertView.SetBackgroundColor(Color.Transparent);
                convertView.FindViewById<TextView>(Resource.Id.txtTop10).Visibility = ViewStates.Gone;
                imgvClose.Visibility = ViewStates.Visible;
            }
            TextView txtName = convertView.FindViewById<TextView>(Resource.Id.txtName);
            imgvApp = convertView.FindViewById<ImageView>(Resource.Id.imgvApp);
            imgvClose.SetImageResource(Resource.Drawable.crosspurple1);   // icon for deleting app from list

            // Removing each handler before adding it keeps one subscription per view, even after
            // many recycles.
            imgvClose.Click -= ImgClose_Click;
            imgvClose.Click += ImgClose_Click;
            
            txtName.Text = item.AppName;
            txtName.Click -= TxtName_Click;
            txtName.Click += TxtName_Click;
            imgvApp.Click -= ImgApp_Click;
            imgvApp.Click += ImgApp_Click;

            imgvClose.SetTag(Resource.String.AppItemPosition, position);            
            // The row view is stored on the close icon so its handler can change the name and
            // image of that same row.
            imgvClose.SetTag(Resource.String.AppListView, convertView);

            txtName.SetTag(Resource.String.AppItemPosition, position);
            imgvApp.SetTag(Resource.String.AppItemPosition, position);

            // Unlike the album adapter, no default drawable is passed here.
            UrlImageViewHelper.SetUrlDrawable(imgvApp, item.AppThumbnailURL);

            return convertView;

        }

        private void ImgClose_Click(object sender, EventArgs e)
        {
            // Both tags were set in GetView for this bind.
            View v = (View)((ImageView)sender).GetTag(Resource.String.AppListView);
            int Position = (int)((ImageView)sender).GetTag(Resource.String.AppItemPosition);
            // When the row-view tag is missing, a freshly inflated view that is not in the list is
            // edited instead, while the database call below still runs.
            if (v == null)
            {
                v = _CurrentContext.LayoutInflater.Inflate(Resource.Layout.list_item_other_apps, null);
            }

            // Only the visible row changes; _lstMoreApps is not modified, so Count and positions
            // stay the same and a later GetView for this row shows the original name again.
            v.FindViewById<TextView>(Resource.Id.txtName).Text = "Removed";
            v.FindViewById<ImageView>(Resource.Id.imgvApp).SetImageDrawable(null);

            DBHelper dbHelper = new DBHelper(_CurrentContext);
            dbHelper.AppDeleted(_lstMoreApps[Position].AppID.ToString(),false);
        }

        private void ImgApp_Click(object sender, EventArgs e)
        {
            // Any exception from reading the tag or from ItemClicked is swallowed, so a failed tap
            // does nothing.
            try
            {
                int Position = (int)((ImageView)sender).GetTag(Resource.String.AppItemPosition);
                ItemClicked(Position);               
            }
            catch (Exception) { }   
        }

        /// <summary>
        /// Same steps as ImgClose_Click, with the sender cast to TextView.
        /// </summary>
        private void TxtClose_Click(object sender, EventArgs e)
        {
            View v = (View)((TextView)sender).GetTag(Resource.String.AppListView);
            int Position = (int)((TextView)sender).GetTag(Resource.String.AppItemPosition);
            if (v == null)
            {
                v = _CurrentContext.LayoutInflater.Inflate(Resource.Layout.list_item_other_apps, null);
            }

            v.FindViewById<TextView>(Resource.Id.txtName).Text = "Removed";
            v.FindViewById<ImageView>(Resource.Id.imgvApp).SetImageDrawable(null);

            DBHelper dbHelper = new DBHelper(_CurrentContext);
            dbHelper.AppDeleted(_lstMoreApps[Position].AppID.ToString(), false);
        }

        private void TxtName_Click(object sender, EventArgs e)
        {
            try
            {
                int Position = (int)((TextView)sender).GetTag(Resource.String.AppItemPosition);
                ItemClicked(Position);  
            }
            catch { }            
        }
        /// <summary>
        /// Logs the click, then opens the store page. Nothing opens when the store id is null or
        /// empty.
        /// </summary>
        private void ItemClicked(int Position)
        {
            // The click is logged before the store id is checked, so taps on apps with no store id
            // are still counted.
            DBHelper dbHelper = new DBHelper(_CurrentContext);
            string strAppURL= string.Empty;
            int AppID = _lstMoreApps[Position].AppID;
            strAppURL = _lstMoreApps[Position].AppPlayStoreID;
            dbHelper.MoreAppsClicked(AppID);

            if (!string.IsNullOrEmpty(strAppURL))
            {
                Intent mIntent = null;
                try
                {
                    mIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + strAppURL));
                    // NewTask is required because the activity is started from the application
                    // context, not from an Activity.
                    mIntent.AddFlags(ActivityFlags.NewTask);
                    Android.App.Application.Context.StartActivity(mIntent);
                }
                catch (Exception)
                {
                    Android.Net.Uri uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + strAppURL);
                    mIntent = new Intent(Intent.ActionView, uri);
                    mIntent.AddFlags(ActivityFlags.NewTask);
                    Android.App.Application.Context.StartActivity(mIntent);
                }               

            }
        }

        #region Implemented abstract members of BaseAdapter

        public override int Count
        {
            get
            {
                if (_lstMoreApps != null)
                {
                    return _lstMoreApps.Count;
                }
                else
                    return -1;
            }
        }

        public override Classes.App this[int position]
        {
            get { return _lstMoreApps[position]; }
        }

        #endregion
        /// <summary>
        /// Decodes the named file from the app's personal folder and shows the bitmap in the given
        /// view.
        /// </summary>
        private void setImage(ImageView imageView, string ImageName)
        {
            Bitmap myBitmap;
            string extStorageDirectory;
            extStorageDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            myBitmap = BitmapFactory.DecodeFile(System.IO.Path.Combine(extStorageDirectory, ImageName));
            imageView.SetImageBitmap(myBitmap);
        }

    }
}
