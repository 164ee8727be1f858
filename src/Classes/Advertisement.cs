/*
 * Picks a stored advertisement for a screen position and starts the activity that displays it.
 * ShowAd calls GetExternalAd. GetExternalAd checks the position's source setting in Drivers and
 * the shared StaticProperties.LastAdSource before it calls GetAdItem. GetAdItem reads matching ads
 * through DBHelper, takes the first one, records a view locally and queues a view-count call
 * through CheckUpdates. GetAdIFrame calls GetAdItem directly with AdType.None and does no source
 * check. UpdateURL pairs a CallType with an API address.
 */
using System;
using System.Collections.Generic;
using Android.Content;

namespace com.mibevo.skbh.Classes
{
    /// <summary>
    /// Represent the Advertisement Details
    /// </summary>
    public class AdItem
    {
        /// <summary>
        /// These values come from the ad rows that DBHelper.GetAdItems returns; ShowAd reads
        /// IFrameText, ImageURL, TargetURL and AdID from them.
        /// </summary>
        public int AdID { get; set; }
        public Int16 TypeID { get; set; }
        public Int16 AlternateDisplay { get; set; }
        public Int16 PositionID { get; set; }
        public string AdText { get; set; }
        public string ImageURL { get; set; }
        public string ImageURLLarge { get; set; }
        public string TargetURL { get; set; }
        public string IFrameText { get; set; }
        public string EndDate { get; set; }
        public Int16 ViewCount { get; set; }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public AdItem()
        {
        }

        /// <summary>
        /// Gets the Advertisement Item based on Advertisement Position
        /// </summary>
        /// <param name="PositionType">Position Type of Ad</param>
        /// <param name="adType">Ad Type</param>
        /// <param name="objContext">Application Context</param>
        /// <returns>Ad Item</returns>
        public AdItem GetAdItem(AdPosition PositionType, AdType adType, Context objContext)
        {
            DBHelper objDBHelper = null;
            List<AdItem> adCollection = null;
            AdItem objAdItem = null;
            
            try
            {
                // Each call builds a new DBHelper from the supplied context. Any exception here or
                // later goes to the catch, and the method returns null.
                objDBHelper = new DBHelper(objContext);
                adCollection = objDBHelper.GetAdItems(PositionType, adType);
                if (adCollection != null)
                {
                    if (adCollection.Count > 0)
                    {
                        // Only the first matching ad is used, in whatever order GetAdItems returns
                        // them. A null or empty collection skips this block, and the method
                        // returns null.
                        objAdItem = adCollection[0];
                        // The view is counted locally before the remote call is queued. If
                        // CallAdAPI throws, the local count is already updated, yet the method
                        // still returns null.
                        objDBHelper.UpdateViewCount(objAdItem.AdID);
                        // Add AdID to Queue for further Notification
                        CheckUpdates objCheckUpdate = new CheckUpdates(objContext);
                        objCheckUpdate.CallAdAPI(CallType.ViewCount, objAdItem.AdID, "");
                    }
                }
                return objAdItem;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                objDBHelper = null;
                adCollection = null;
            }
        }

        /// <summary>
        /// Gets IFrame text of an Advertisement
        /// </summary>
        /// <param name="Position"></param>
        /// <param name="objContext"></param>
        /// <returns></returns>
        public string GetAdIFrame(AdPosition Position, Context objContext)
        {
            AdItem objAd = null;
            try
            {
                // AdType.None is passed and the Drivers settings are not checked, so an iframe
                // comes back whenever any ad exists for the position. Each call also counts a view
                // through GetAdItem.
                objAd = GetAdItem(Position, AdType.None, objContext);
                if (objAd == null)
                    return (string.Empty);
                else
                    return (objAd.IFrameText);
            }
            catch (Exception ex)
            {
                // On failure, or when there is no ad, an empty string is returned rather than
                // null, so callers can test the result with string.IsNullOrEmpty.
                return string.Empty;
            }
            finally
            {
                objAd = null;
            }
        }

        /// <summary>
        /// Gets External Ad Item if the ad settings is set to External
        /// </summary>
        /// <param name="Position"></param>
        /// <param name="AdContext"></param>
        /// <returns></returns>
        public AdItem GetExternalAd(AdPosition Position, AdType adType, Context AdContext)
        {
            AdItem objAd = null;
            try
            {
                // A position other than Intermidiate or Closing keeps AdSource.Off, so nothing is
                // loaded and null is returned.
                AdSource source = AdSource.Off;
                // Get Adsource and see if the ad should be shown based on settings.
                if (Position == AdPosition.Intermidiate)
                {
                    // The short setting is cast straight to AdSource, so the enum's numeric values
                    // must match the codes stored in Drivers.
                    source = (AdSource)Drivers.IntermediateAds;
                }
                else if (Position == AdPosition.Closing)
                {
                    source = (AdSource)Drivers.ClosingAds;
                }

                // Load only if the driver is for External
                if (source == AdSource.External || 
                    (source == AdSource.Alternate && StaticProperties.LastAdSource != AdSource.External))
                {
                    // Example: if the source is Alternate and LastAdSource is already External,
                    // nothing loads and null is returned. The flag is set to External before
                    // loading, even if GetAdItem then finds no ad.
                    StaticProperties.LastAdSource = AdSource.External;
                    objAd = GetAdItem(Position, adType, AdContext);
                }
                return objAd;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                objAd = null;
            }
        }

        /// <summary>
        /// Displays Ad Based on ad type
        /// </summary>
        /// <param name="Position"></param>
        /// <param name="adType"></param>
        /// <remarks>Return true if ad is displayed, otherwise false</remarks>
        public bool ShowAd(AdPosition Position, AdType adType, Context AdContext, bool CloseApp)
        {
            bool blnReturn = false;
            // Returns true only when an ad exists and an activity was started for it.
            AdItem objAd = GetExternalAd(Position, adType, AdContext);
            if (objAd != null)
            {
                Intent objIntent = null;
                try
                {
                    blnReturn = true;
                    // An iframe takes precedence: if IFrameText is not empty, the web view
                    // activity is used and ImageURL is ignored. CloseApp is passed on as an intent
                    // extra to whichever activity starts.
                    if (!string.IsNullOrEmpty(objAd.IFrameText))
                    {
                        objIntent = new Intent(AdContext, typeof(AdWebviewActivity));
                        objIntent.PutExtra("IFrame", objAd.IFrameText);
                        objIntent.PutExtra("AdID", objAd.AdID);
                        objIntent.PutExtra("CloseApp", CloseApp);
                        AdContext.StartActivity(objIntent);
                    }
                    else if (!string.IsNullOrEmpty(objAd.ImageURL))
                    {
                        objIntent = new Intent(AdContext, typeof(AdImageActivity));
                        objIntent.PutExtra("ImageURL", objAd.ImageURL);
                        objIntent.PutExtra("TargetURL", objAd.TargetURL);
                        objIntent.PutExtra("AdID", objAd.AdID);
                        objIntent.PutExtra("CloseApp", CloseApp);
                        AdContext.StartActivity(objIntent);
                    }
                    else
                    {
                        // An ad with neither iframe text nor an image URL shows nothing, even
                        // though GetAdItem has already counted its view.
                        blnReturn = false;
                    }
                }
                catch (Exception ex)
                {
                    // If building the intent or StartActivity throws, the method returns false
                    // instead of passing the exception on.
                    blnReturn = false;
                }
                finally
                {
                    objIntent = null;
                }
            }
            else
                blnReturn = false;
            return (blnReturn);
        }
    }

    /// <summary>
    /// Defines Update URL for Application Updates
    /// </summary>
    public class UpdateURL
    {
        public CallType UpdateCallType { get; set; }
        public string APIURL { get; set; }
    }
}
