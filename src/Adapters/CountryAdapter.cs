/*
 * Supplies Country entries to an Android adapter view, inflating the spinner row layout for each
 * row and showing the country's name in its txtCountry text view. It keeps the list reference it
 * was given, so Count and indexing follow that list as it is.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using com.mibevo.skbh.Classes;

namespace com.mibevo.skbh.Adapters
{
    internal class CountryAdapter : BaseAdapter<Country>
    {
        Context context;
        IList<Country> lstCountry;

        public CountryAdapter(Context context, IList<Country> CountryList) : base()
        {
            this.context = context;
            this.lstCountry = CountryList;
        }

        /// <summary>
        /// Row IDs are the countries' own CountryID values rather than positions, so the ID of a
        /// selected item can serve as the country key.
        /// </summary>
        public override long GetItemId(int position)
        {
            return lstCountry[position].CountryID;
        }

        public override Country this[int position]
        {
            get { return lstCountry[position]; }
        }
       
        
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            if (view == null) // otherwise create a new one
                view = LayoutInflater.From(context).Inflate(Resource.Layout.spinner, null);
            
            view.FindViewById<TextView>(Resource.Id.txtCountry).Text = lstCountry[position].CountryName;
            
            return view;
        }

        public override int Count
        {
            get { return lstCountry.Count; }
        }
    }
 
}
