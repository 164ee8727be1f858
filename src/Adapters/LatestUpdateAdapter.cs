/*
 * Adds nothing to AudioStoryAdapter: the constructor forwards the context, story list and list
 * type unchanged to its base.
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
    public class LatestUpdateAdapter : AudioStoryAdapter
    {

        public LatestUpdateAdapter(Context context, IList<Story> StoryList, ItemListType listType) : base(context, StoryList, listType) { }
    }
}
