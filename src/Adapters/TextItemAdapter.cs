/*
 * Binds text items to rows with alternating background colours and a single tappable name. The
 * name shown depends on AppInfo.TextLanguage, and each name view carries the item's ID and
 * position as tags. A tap passes both to OpenItem, which starts TextItemActivity either by item ID
 * or, for items without a positive ID, by the item's names and file name.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using Android.Media;
using Android.Net;

using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh.Adapters
{
    public class TextItemAdapter : BaseAdapter<TextItem>
    {
        Context objContext;
        IList<TextItem> lstItem;
        
        string strAlbumName;
        /// <summary>
        /// Overwritten by every GetView call, so they hold only the last row bound and its parent.
        /// </summary>
        View StoryView;
        ViewGroup objVG;

        ListView lsvItem;

        public ListView ItemList
        {
            set { lsvItem = value; }
        }

        public TextItemAdapter(Context context, IList<TextItem> ItemList, string AlbumName)
        {
            lstItem = ItemList;
            objContext = context;
            strAlbumName = AlbumName;
        }

        public override TextItem this[int position] { get { return lstItem[position]; } }

        public override int Count { get { return lstItem.Count; } }

        public override long GetItemId(int position) { return lstItem[position].ItemID; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            StoryView = convertView;
            objVG = parent;
            if (StoryView == null)
                StoryView = LayoutInflater.From(objContext).Inflate(Resource.Layout.textItemRow, null);

            // Even positions get the first colour and odd ones the second; for example, rows 0 and
            // 2 match and row 1 differs.
            if (position % 2 == 0)
            {
                StoryView.SetBackgroundColor(Color.ParseColor("#e3ebf7"));
            }
            else
            {
                StoryView.SetBackgroundColor(Color.ParseColor("#f9f0ea"));
            }

            TextView txtName = StoryView.FindViewById<TextView>(Resource.Id.txtName);
            StaticProperties.SetFont(txtName);

            // Only Hingli shows ItemName; every other language, Hindi included, shows
            // ItemNameHindi.
            if (AppInfo.TextLanguage == TextLanguage.Hingli)
            {
                txtName.Text = lstItem[position].ItemName;
            }
            else
            {
                txtName.Text = lstItem[position].ItemNameHindi;
            }

            txtName.SetTag(Resource.String.ItemIDTagKey, lstItem[position].ItemID);
            txtName.SetTag(Resource.String.position, position);
            txtName.Click -= TxtName_Click;
            txtName.Click += TxtName_Click;

            return StoryView;
        }

        void TxtName_Click(object sender, EventArgs e)
        {
            int intItemID = (int)(sender as TextView).GetTag(Resource.String.ItemIDTagKey);
            int intPosition = (int)(sender as TextView).GetTag(Resource.String.position);

            OpenItem(intItemID, intPosition);
        }

        void OpenItem(int ItemID, int Position)
        {
            Intent intent = new Intent(objContext, typeof(TextItemActivity));
            // Items with a positive ID are opened by ID alone. An ID of 0 or below sends the
            // item's two names as AlbumName and AlbumNameHindi together with its FileName, the
            // same extras TextAlbumAdapter sends when it opens an album's file.
            if (ItemID > 0)
            {
                intent.PutExtra("ItemID", ItemID);
            }
            else
            {
                intent.PutExtra("AlbumName", lstItem[Position].ItemName);
                intent.PutExtra("AlbumNameHindi", lstItem[Position].ItemNameHindi);
                intent.PutExtra("FileName", lstItem[Position].FileName);
            }
            objContext.StartActivity(intent);
        }
    }
}
