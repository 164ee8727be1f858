/*
 * Binds a list of Album objects to list rows. Each row shows the album name in the language set by
 * AppInfo.TextLanguage and, when the adapter was built with images, a thumbnail loaded from the
 * album's image URL. Tapping the name or the thumbnail records the album's ID and search tag in
 * StaticProperties, then opens VideoItemListActivity with the same two values as intent extras.
 * Each clickable view carries its row position as a tag, so one pair of shared handlers can find
 * the album without keeping state for each row.
 */
namespace com.mibevo.skbh.Adapters
{
    using System;
    using System.Collections.Generic;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.Views;
    using Android.Widget;

    using com.mibevo.skbh.Classes;
    using Koush;

    public class AlbumAdapter : BaseAdapter<Album>
    {
        private Context objContext = null;
        /// <summary>
        /// Stored as given, not copied, so the indexer, Count, GetItemId and OnClick all see any
        /// later change the caller makes to this list.
        /// </summary>
        private IList<Album> lstAlbum = null;
        /// <summary>
        /// Overwritten on every GetView call, so it only ever refers to the TextView of the row
        /// bound last; it serves as scratch inside GetView.
        /// </summary>
        private TextView txtName;
        private bool _WithImages;

        #region Constructor

        public AlbumAdapter(Context context, IList<Album> AlbumList, bool withImages)
        {
            objContext = context;
            lstAlbum = AlbumList;
            _WithImages = withImages;
        }

        #endregion

        #region Implemented abstract members of BaseAdapter

        public override Album this[int position]
        {
            get { return lstAlbum[position]; }
        }

        public override int Count
        {
            get { return lstAlbum.Count; }
        }

        public override long GetItemId(int position)
        {
            // The row id is the album's own ID, not its position.
            return lstAlbum[position].AlbumID;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;

            // A recycled row arrives as convertView and is rebound in place; the layout is
            // inflated only when there is none.
            if (view == null)
                view = LayoutInflater.From(objContext).Inflate(Resource.Layout.list_item_albums, null, false);

            txtName = view.FindViewById<TextView>(Resource.Id.txtName);

            // Rows alternate colors by parity: positions 0, 2, 4 use the first pair and 1, 3, 5
            // the second. When album images are on, no color is set here and a recycled row keeps
            // its earlier colors.
            if (!StaticProperties.HasAlbumImages)
            {
                if (position % 2 == 0)
                {
                    view.SetBackgroundColor(Color.ParseColor("#ffcccc"));
                    txtName.SetTextColor(Color.ParseColor("#ffffff"));
                }
                else
                {
                    view.SetBackgroundColor(Color.ParseColor("#ffffff"));
                    txtName.SetTextColor(Color.ParseColor("#b30012"));
                }
            }
            StaticProperties.SetFont(txtName);
            // TextLanguage.Regional shows the Hindi album name; any other value shows the plain album name.
            if (AppInfo.TextLanguage == TextLanguage.Regional)//Regional Language
            {
                txtName.Text = lstAlbum[position].AlbumNameHindi;
            }
            else
            {
                txtName.Text = lstAlbum[position].AlbumName;
            }


            // Removing the handler before adding it keeps one subscription per view; without it a
            // recycled row would gain another handler on each bind and open the activity several
            // times per tap.
            txtName.Click -= TxtName_Click;
            txtName.Click += TxtName_Click;
            // The tag is rewritten on every bind, so a recycled view reports its current position,
            // not the one it was created for.
            txtName.SetTag(Resource.String.AlbumItemPosition, position); //important to keep track of selected item

            ImageView imgvThumb = view.FindViewById<ImageView>(Resource.Id.imgvThumb);
            if (_WithImages)
            {
                imgvThumb.Visibility = ViewStates.Visible;
                // The muzic drawable is passed as the default image for the thumbnail.
                UrlImageViewHelper.SetUrlDrawable(imgvThumb, lstAlbum[position].AlbumImage, Resource.Drawable.muzic);
                imgvThumb.SetTag(Resource.String.AlbumItemPosition, position); //important to keep track of selected item
                imgvThumb.Click -= ImgvThumb_Click;
                imgvThumb.Click += ImgvThumb_Click;
            }
            else
            {
                // Gone takes the thumbnail out of the layout, so the name gets its space.
                imgvThumb.Visibility = ViewStates.Gone;
            }

            return view;
        }

        private void ImgvThumb_Click(object sender, EventArgs e)
        {
            int Position = (int)((ImageView)sender).GetTag(Resource.String.AlbumItemPosition);
            OnClick(Position);
        }

        private void OnClick(int Position)
        {
            // The selection goes into StaticProperties before the activity starts, so both the
            // static fields and the intent extras hold the same AlbumID and SearchTag.
            Intent intent; // Intent to start
            intent = new Intent(objContext, typeof(VideoItemListActivity));
            StaticProperties.SelectedAlbum = lstAlbum[Position].AlbumID;
            StaticProperties.SelectedAlbumTag = lstAlbum[Position].SearchTag;
            intent.PutExtra("AlbumID", lstAlbum[Position].AlbumID);
            intent.PutExtra("SearchTag", lstAlbum[Position].SearchTag);
            objContext.StartActivity(intent); //Start activity
        }

        private void TxtName_Click(object sender, EventArgs e)
        {
            int Position = (int)((TextView)sender).GetTag(Resource.String.AlbumItemPosition);
            OnClick(Position);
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
