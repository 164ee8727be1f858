/*
 * Binds albums to rows that show a name and, optionally, a thumbnail loaded from a URL. When
 * StaticProperties reports no album images, the rows also get alternating background colours. The
 * name text follows AppInfo.TextLanguage, with Hindi selecting AlbumNameHindi. Name and thumbnail
 * taps both carry the album's file name and position as tags and go through AlbumClicked, which
 * opens the file's text directly when there is a file name and otherwise opens a list for the
 * album, chosen by AppInfo.AppType.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using System.IO;
using Koush;

using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh.Adapters
{
    public class TextAlbumAdapter : BaseAdapter<Album>
    {
        Context objContext;
        IList<Album> lstAlbum;
        /// <summary>
        /// Reassigned on each bind, so only the latest row's name view is held here; the handlers
        /// read from sender.
        /// </summary>
        TextView txtName;
        /// <summary>
        /// Fixed at construction; it controls whether GetView shows and binds the thumbnail or
        /// hides it.
        /// </summary>
        bool _WithImages;
        
        public TextAlbumAdapter(Context context, IList<Album> AlbumList, bool withImages)
            : base()
        {
            objContext = context;
            lstAlbum = AlbumList;
            _WithImages = withImages;
        }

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
            return lstAlbum[position].AlbumID;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            
            View view = convertView;
            if (view == null)
                view = LayoutInflater.From(objContext).Inflate(Resource.Layout.textAlbumRow, null);

            if (!StaticProperties.HasAlbumImages)
            {
                // Even positions get the first colour and odd ones the second, so rows 0, 2 and 4
                // share one shade and rows 1 and 3 the other.
                if (position % 2 == 0)
                {
                    view.SetBackgroundColor(Color.ParseColor("#74f2f2"));
                }
                else
                {
                    view.SetBackgroundColor(Color.ParseColor("#ede9b8"));
                }
            }

            txtName = view.FindViewById<TextView>(Resource.Id.txtName_TextAlbumRow);
            StaticProperties.SetFont(txtName);

            // Any language other than Hindi shows AlbumName.
            if (AppInfo.TextLanguage == TextLanguage.Hindi)
            {
                txtName.Text = lstAlbum[position].AlbumNameHindi;
            }
            else
            {
                txtName.Text = lstAlbum[position].AlbumName;
            }

            txtName.Click -= TxtName_Click;
            txtName.Click += TxtName_Click;
            txtName.SetTag(Resource.String.AlbumFileNameTagKey, lstAlbum[position].FileName);
            // The position is stored so AlbumClicked can index back into lstAlbum for the album ID
            // and both names.
            txtName.SetTag(Resource.String.position, position);

            ImageView imgvThumb = view.FindViewById<ImageView>(Resource.Id.imgvImage_TextAlbumRow);
            if (_WithImages)
            {
                imgvThumb.Visibility = ViewStates.Visible;
                // Resource.Drawable.book is passed to UrlImageViewHelper as the default drawable.
                UrlImageViewHelper.SetUrlDrawable(imgvThumb, lstAlbum[position].AlbumImage, Resource.Drawable.book);
                imgvThumb.SetTag(Resource.String.position, position);
                imgvThumb.SetTag(Resource.String.AlbumFileNameTagKey, lstAlbum[position].FileName);
                imgvThumb.Click -= ImgvThumb_Click;
                imgvThumb.Click += ImgvThumb_Click;
            }
            else
            {
                // Gone rather than invisible, so a row without images takes no space for the
                // thumbnail.
                imgvThumb.Visibility = ViewStates.Gone;
            }
            return view;
        }

        void ImgvThumb_Click(object sender, EventArgs e)
        {
            int position = (int)(sender as ImageView).GetTag(Resource.String.position);
            string strFileName = (sender as ImageView).GetTag(Resource.String.AlbumFileNameTagKey).ToString();

            AlbumClicked(strFileName, position);
        }

        void TxtName_Click(object sender, EventArgs e)
        {
            string strFileName = (sender as TextView).GetTag(Resource.String.AlbumFileNameTagKey).ToString();
            int position = (int)(sender as TextView).GetTag(Resource.String.position);

            AlbumClicked(strFileName, position);
        }

        /// <summary>
        /// Branches on the tagged file name. A non-empty name opens TextItemActivity on that file
        /// after a metadata update for the album is recorded; an empty name opens an item list for
        /// the album.
        /// </summary>
        void AlbumClicked(string strFileName, int intPosition)
        {
            if (strFileName != "")
            {
                try
                {
                    DBHelper objDBH = new DBHelper(objContext);
                    // Calls UpdateMetaData with the album ID and 1 before opening the text. The
                    // try has no catch, so a failure here propagates and the activity is not
                    // started.
                    objDBH.UpdateMetaData(lstAlbum[intPosition].AlbumID, 1);
                }
                finally { }

                Intent intent = new Intent(objContext, typeof(TextItemActivity));
                intent.PutExtra("AlbumName", lstAlbum[intPosition].AlbumName);
                intent.PutExtra("AlbumNameHindi", lstAlbum[intPosition].AlbumNameHindi);
                intent.PutExtra("FileName", strFileName);
                intent.PutExtra("ItemText", "");
                objContext.StartActivity(intent);
            }
            else
            {
                Intent intent = null;
                try
                {
                    // Dynamic content app types open TextItemListActivity, and audio-story apps
                    // open StoryListActivity with ListType set to ByAlbum. Both receive the album
                    // ID as AlbumID.
                    if (AppInfo.AppType == AppType.DynamicContent || AppInfo.AppType == AppType.DynamicContentText)
                    {
                        intent = new Intent(objContext, typeof(TextItemListActivity));
                    }
                    else if (AppInfo.AppType == AppType.AudioStories)
                    {
                        intent = new Intent(objContext, typeof(StoryListActivity));
                        intent.PutExtra("ListType", (int)HomeItemsList.ListType.ByAlbum);
                    }
                    intent.PutExtra("AlbumID", lstAlbum[intPosition].AlbumID);
                    objContext.StartActivity(intent);
                }
                finally
                {
                    intent = null;
                }
            }
        }

        private void setImage(ImageView imageView, string ImageName)
        {
            string strFilePath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), ImageName);

            Bitmap bitmap = BitmapFactory.DecodeFile(strFilePath);
            imageView.SetImageBitmap(bitmap);
        }
    }
}
