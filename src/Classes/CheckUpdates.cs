/*
 * Checks a remote service for content updates and applies each part through DBHelper. The
 * two-argument constructor loads the locally stored update marks into objInfo, then asks for the
 * server's latest-update record. When that reply arrives, SetUpdateSequence compares the server
 * marks with the local ones and queues one request per category that differs. CallAPI then works
 * through that queue one request at a time: each completion branch stores its response and calls
 * CallAPI again, so the next request starts only after the previous one has finished. The fields
 * objCall, objServerUpdateInfo and intUpdateSequenceIndex carry the state between these callbacks,
 * while ad counters and thumbnail downloads use their own clients.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Json;
using System.Net;
using System.Text;

using Android.App;
using Android.Content;
using Android.Graphics;

namespace com.mibevo.skbh.Classes
{
    public class CheckUpdates
    {
        /// <summary>
        /// Context used to build every DBHelper, to read the display density and to create dialogs.
        /// </summary>
        Context objContext;

        /// <summary>
        /// Client for the whole update chain. Its completion handler cannot tell requests apart, so
        /// it relies on objCall to know which reply it received.
        /// </summary>
        WebClient mClient;
        /// <summary>
        /// Created fresh for each ad call, so ad requests never share mClient with the update
        /// chain.
        /// </summary>
        WebClient mClientAds;

        Uri mUri;
        /// <summary>
        /// Kind of request currently running on mClient. It must be set before each
        /// DownloadDataAsync, because MClient_DownloadDataCompleted chooses its branch from it.
        /// </summary>
        CallType objCall;

        /// <summary>
        /// Kind of the latest ad request, read by MClientAds_DownloadDataCompleted.
        /// </summary>
        CallType objAdCall = CallType.ViewCount;
        string[] strUpdates;

        /// <summary>
        /// Local update marks loaded by FillUpdates: last ids, deletion dates and deleted apps.
        /// SetUpdateSequence compares them against the server.
        /// </summary>
        UpdateInfo objInfo;
        WebClient ImageClient;
        /// <summary>
        /// Index of the next thumbnail to fetch. It advances only after the previous one has been
        /// saved.
        /// </summary>
        int intImageCounter;
        string[] strImageNames;
        /// <summary>
        /// Server marks parsed from the first reply. The update branches pass its ids and dates to
        /// DBHelper as the new marks. When it is non-null, CallAPI records the update date at the
        /// end of the chain.
        /// </summary>
        UpdateInfo objServerUpdateInfo;
        /// <summary>
        /// Starts at -1 so that the first CallAPI increment selects entry 0.
        /// </summary>
        int intUpdateSequenceIndex = -1;

        /// <summary>
        /// Requests queued by SetUpdateSequence and consumed in order by CallAPI.
        /// </summary>
        List<UpdateURL> objUpdateSequence = new List<UpdateURL>();
        /// <summary>
        /// Stores only the context and leaves mClient null. This suits CallAdAPI, which creates its
        /// own client, but not the update chain.
        /// </summary>
        public CheckUpdates(Context context)
        {
            objContext = context;
        }

        /// <summary>
        /// The ManualUpdate value is not read. The order matters: objInfo is loaded and the handler
        /// attached before the first request goes out.
        /// </summary>
        public CheckUpdates(Context context, int ManualUpdate)
        {
            objContext = context;

            FillUpdates();

            mClient = new WebClient();
            mClient.DownloadDataCompleted += new DownloadDataCompletedEventHandler(MClient_DownloadDataCompleted);

            CallUpdateAPI();
        }

        /// <summary>
        /// Loads the local update marks into objInfo through a short-lived DBHelper.
        /// SetUpdateSequence adds nothing while objInfo is null.
        /// </summary>
        public void FillUpdates()
        {
            DBHelper objHelper = null;
            try
            {
                objHelper = new DBHelper(objContext);
                objInfo = objHelper.GetUpdateInfo();
            }
            finally
            {
                objHelper = null;
            }
        }

        /// <summary>
        /// Builds mUri from objCall and starts the download on mClient. For a call type other than
        /// the two checked here, mUri keeps whatever value it held before.
        /// </summary>
        private void CallService(int LatestUpdateNo)
        {
            if (objCall == CallType.LatestUpdate)
            {
                mUri = new Uri("http://updates.example/GetUpdates.svc/GetAppUpdates/1");
            }
            else if (objCall == CallType.MoreApps)
            {
                mUri = new Uri("http://www.stories.example/GetUpdates.svc/GetApps/" + AppInfo.AppID.ToString() + "/" + LatestUpdateNo.ToString());
            }
            mClient.DownloadDataAsync(mUri);
        }
        /// <summary>
        /// Appends entries in a fixed order: deleted genres, deleted albums, deleted items, new
        /// items, new albums, new genres, then more apps and ad items. Each URL starts with the
        /// server-supplied base URL and the local app id.
        /// </summary>
        private void SetUpdateSequence(UpdateInfo ServerUpdateInfo)
        {
            DBHelper objDBHelper = null;
            DateTimeFormatInfo format = new DateTimeFormatInfo();
            format.ShortDatePattern = "yyyy-MM-dd";
            format.DateSeparator = "-";

            int AppID = 0;
            string UpdateUrl = ServerUpdateInfo.UpdateURL;
            objDBHelper = new DBHelper(objContext);
            AppID = objDBHelper.GetAppID();
            // Both sets of marks are needed for the comparison. If either is null, nothing is
            // queued, and CallAPI then ends the chain at once.
            if (ServerUpdateInfo != null && objInfo != null)
            {

                // Deletion dates are compared as strings, so any textual difference queues a
                // request, even if both strings name the same moment.
                if (!ServerUpdateInfo.GenreDeletionDate.Equals(objInfo.GenreDeletionDate))
                {
                    // An empty local date becomes the start of 1970, so Convert.ToDateTime can
                    // parse it and the request asks for every deletion since then. This is written
                    // only into the in-memory objInfo. The URL segment then reads 1970-01-01.
                    if (string.IsNullOrEmpty(objInfo.GenreDeletionDate))
                    {
                        objInfo.GenreDeletionDate = "1970-01-01 00:00:00.000";
                    }
                    objUpdateSequence.Add(new UpdateURL()
                    {
                        UpdateCallType = CallType.UpdateDeletedGenres,
                        APIURL = UpdateUrl + "/GetAppUpdatesDeletedGenres/" + AppID.ToString() + "/" + Convert.ToDateTime(objInfo.GenreDeletionDate).ToString("yyyy-MM-dd")
                    });
                }
                if (!ServerUpdateInfo.AlbumDeletionDate.Equals(objInfo.AlbumDeletionDate))
                {
                    if (string.IsNullOrEmpty(objInfo.AlbumDeletionDate))
                    {
                        objInfo.AlbumDeletionDate = "1970-01-01 00:00:00.000";
                    }

                    objUpdateSequence.Add(new UpdateURL()
                    {
                        UpdateCallType = CallType.UpdateDeletedAlbums,
                        APIURL = UpdateUrl + "/GetAppUpdatesDeletedAlbums/" + AppID.ToString() + "/" + Convert.ToDateTime(objInfo.AlbumDeletionDate).ToString("yyyy-MM-dd")
                    });
                }
                if (!ServerUpdateInfo.ItemDeletionDate.Equals(objInfo.ItemDeletionDate))
                {
                    if (string.IsNullOrEmpty(objInfo.ItemDeletionDate))
                    {
                        objInfo.ItemDeletionDate = "1970-01-01 00:00:00.000";
                    }
                    objUpdateSequence.Add(new UpdateURL()
                    {
                        UpdateCallType = CallType.UpdateDeletedItems,
                        APIURL = UpdateUrl + "/GetAppUpdatesDeletedItems/" + AppID.ToString() + "/" + Convert.ToDateTime(objInfo.ItemDeletionDate).ToString("yyyy-MM-dd")
                    });
                }
                // New items are fetched only when the server's last id is higher. The local id
                // goes into the URL as the starting point. For example, local 120 and server 150
                // give a URL ending in /120, and the handler later passes 150 as the new mark. App
                // types other than the three below queue nothing.
                if (ServerUpdateInfo.LastItemID > objInfo.LastItemID)
                {
                    if (AppInfo.AppType == AppType.Video)
                    {
                        objUpdateSequence.Add(new UpdateURL()
                        {
                            UpdateCallType = CallType.UpdateItems,
                            APIURL = UpdateUrl + "/GetAppyoutubeitems/" + AppID.ToString() + "/" + objInfo.LastItemID.ToString()
                        });
                    }
                    else if (AppInfo.AppType == AppType.Text)
                    {
                        objUpdateSequence.Add(new UpdateURL()
                        {
                            UpdateCallType = CallType.UpdateItems,
                            APIURL = UpdateUrl + "/GetTextItems/" + AppID.ToString() + "/" + objInfo.LastItemID.ToString()
                        });
                    }
                    else if (AppInfo.AppType == AppType.DynamicContentText || AppInfo.AppType == AppType.AudioStories)
                    {
                        objUpdateSequence.Add(new UpdateURL()
                        {
                            UpdateCallType = CallType.UpdateItems,
                            APIURL = UpdateUrl + "/GetStories/" + AppID.ToString() + "/" + objInfo.LastItemID.ToString()
                        });
                    }
                }
                // Same rule as for items: the local last album id is sent and the server's id
                // becomes the new mark.
                if (ServerUpdateInfo.LastAlbumID > objInfo.LastAlbumID)
                {
                    objUpdateSequence.Add(new UpdateURL()
                    {
                        UpdateCallType = CallType.UpdateAlbums,
                        APIURL = UpdateUrl + "/GetAppAlbums/" + AppID.ToString() + "/" + objInfo.LastAlbumID.ToString()
                    });
                }
                // Same rule for genres, using LastGenreID.
                if (ServerUpdateInfo.LastGenreID > objInfo.LastGenreID)
                {
                    objUpdateSequence.Add(new UpdateURL()
                    {
                        UpdateCallType = CallType.UpdateGenres,
                        APIURL = UpdateUrl + "/GetAppGenres/" + AppID.ToString() + "/" + objInfo.LastGenreID.ToString()
                    });
                }
                // The more-apps and ad-item requests are queued on every run that reaches this
                // point, whatever the marks say.
                objUpdateSequence.Add(new UpdateURL()
                {
                    UpdateCallType = CallType.MoreApps,
                    APIURL = UpdateUrl + "/GetAppMoreApps/" + AppID.ToString() + "/" + objInfo.LastAppID.ToString()
                });
                // The country id comes from the local database and is placed as the last URL
                // segment.
                objUpdateSequence.Add(new UpdateURL()
                {
                    UpdateCallType = CallType.AdItems,
                    APIURL = UpdateUrl + "/GetAdItems/" + AppID.ToString() + "/" + objDBHelper.GetCountryID().ToString()
                });
                // Deleted apps are applied here at once through DBHelper rather than queued as a
                // request.
                if (!ServerUpdateInfo.DeletedApps.Equals(objInfo.DeletedApps))
                {
                    objDBHelper.AppDeleted(ServerUpdateInfo.DeletedApps, true);
                }
            }
        }
        private void CallAPI()
        {
            // Advances before the bounds check. Once the index passes the end the chain stops and,
            // when the server's marks were read, the check is recorded as done.
            intUpdateSequenceIndex++;
            // When the index runs past the end, the chain stops. If the queue is empty, this
            // happens on the very first call.
            if (intUpdateSequenceIndex < objUpdateSequence.Count)
            {
                UpdateURL objURL = null;
                try
                {
                    objURL = objUpdateSequence[intUpdateSequenceIndex];
                    // objCall must change before the request starts so the completion handler
                    // reads the right branch.
                    objCall = objURL.UpdateCallType;
                    mClient.DownloadDataAsync(new Uri(objURL.APIURL));
                }
                finally
                {
                    objURL = null;
                }
            }
            else if (objServerUpdateInfo != null)
            {
                // The update date is written only if the server's marks were parsed. A failed
                // first reply leaves the date unchanged.
                new DBHelper(objContext).setUpdateDate();
            }
        }
        /// <summary>
        /// Sends one ad view or click count on a fresh client. Any exception is swallowed, so a
        /// failing ad call does not disturb the caller.
        /// </summary>
        public void CallAdAPI(CallType CallType, int AdID, string DeviceID)
        {
            try
            {
                objAdCall = CallType;
                mClientAds = new WebClient();
                mClientAds.DownloadDataCompleted += new DownloadDataCompletedEventHandler(MClientAds_DownloadDataCompleted);
                // An empty device id is sent as "0" so the URL keeps a value in that segment. A
                // null id is not replaced.
                if (DeviceID == string.Empty)
                {
                    DeviceID = "0";
                }
                // Call types other than ViewCount and ClickCount send nothing.
                if (CallType == CallType.ViewCount)
                {
                    mClientAds.DownloadDataAsync(new Uri(Drivers.UpdateURL + "/IncreaseAdViews/" + AdID.ToString() + "/" + DeviceID));
                }
                if (CallType == CallType.ClickCount)
                {
                    mClientAds.DownloadDataAsync(new Uri(Drivers.UpdateURL + "/IncreaseAdClicks/" + AdID.ToString() + "/" + DeviceID));
                }
            }
            catch (Exception Ex)
            {
            }
            finally
            {
                mClientAds = null;
            }
        }
        /// <summary>
        /// Both branches parse the reply and then discard it. Reading e.Result on a failed request
        /// throws, and that exception is swallowed here.
        /// </summary>
        private void MClientAds_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                if (objAdCall == CallType.ViewCount)
                {
                    string strJson = string.Empty;
                    try
                    {
                        strJson = Encoding.UTF8.GetString(e.Result);
                        JsonValue objResult = JsonValue.Parse(strJson);
                    }
                    catch (Exception Ex)
                    { }
                    finally
                    {
                        strJson = string.Empty;
                    }
                }
                else if (objAdCall == CallType.ClickCount)
                {
                    string strJson = string.Empty;

                    try
                    {
                        strJson = Encoding.UTF8.GetString(e.Result);
                        JsonValue objResult = JsonValue.Parse(strJson);
                    }
                    catch (Exception Ex)
                    { }
                    finally
                    {
                        strJson = string.Empty;
                    }
                }
            }
            catch (Exception Ex)
            {
            }
        }
        /// <summary>
        /// Loads the app id into Drivers and calls SetDrivers before the request, because the URL
        /// is built from Drivers.UpdateURL and Drivers.AppID. objCall is set first so the reply
        /// lands in the LatestUpdate branch.
        /// </summary>
        public void CallUpdateAPI()
        {
            DBHelper objHelper = new DBHelper(objContext);
            Drivers.AppID = objHelper.GetAppID();
            objHelper.SetDrivers();

            objCall = CallType.LatestUpdate;
            mClient.DownloadDataAsync(new Uri(Drivers.UpdateURL + "/GetAppUpdates/" + Drivers.AppID.ToString()));
        }
        /// <summary>
        /// Dispatches on objCall. Each branch parses the JSON, hands it to DBHelper with the
        /// matching server mark, then calls CallAPI. The catch blocks also call CallAPI, so a
        /// failed step is skipped rather than stopping the chain. If CallAPI throws inside a try,
        /// the catch calls it again, which moves past that entry.
        /// </summary>
        private void MClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            DBHelper objDBHelper = null;
            try
            {
                // The first reply builds the queue. If parsing fails before objServerUpdateInfo is
                // set, the queue stays empty, and the CallAPI in the catch ends the chain without
                // recording a date.
                if (objCall == CallType.LatestUpdate)
                {
                    string strJson = string.Empty;
                    try
                    {
                        objDBHelper = new DBHelper(objContext);
                        strJson = Encoding.UTF8.GetString(e.Result);
                        JsonValue objResult = JsonValue.Parse(strJson);
                        objServerUpdateInfo = objDBHelper.GetServerUpdateInfo(objResult);
                        SetUpdateSequence(objServerUpdateInfo);
                        CallAPI();
                    }
                    catch (Exception Ex)
                    {
                        CallAPI();
                    }
                    finally
                    {
                        objDBHelper = null;
                    }
                }
                else if (objCall == CallType.UpdateDeletedGenres)
                {
                    JsonValue objResult = null;
                    string strJson = string.Empty;
                    try
                    {
                        objDBHelper = new DBHelper(objContext);
                        strJson = Encoding.UTF8.GetString(e.Result);
                        objResult = JsonValue.Parse(strJson);

                        // The server's deletion date is passed along as the new local mark.
                        objDBHelper.GetAppUpdatesDeletedGenres(objResult, objServerUpdateInfo.GenreDeletionDate);

                        CallAPI();
                    }
                    catch (Exception Ex)
                    {
                        CallAPI();
                    }
                    finally
                    {
                        objDBHelper = null;
                        objResult = null;
                        strJson = string.Empty;
                    }
                }
                else if (objCall == CallType.UpdateDeletedAlbums)
                {
                    JsonValue objResult = null;
                    string strJson = string.Empty;
                    try
                    {
                        objDBHelper = new DBHelper(objContext);
                        strJson = Encoding.UTF8.GetString(e.Result);
                        objResult = JsonValue.Parse(strJson);

                        objDBHelper.GetAppUpdatesDeletedAlbums(objResult, objServerUpdateInfo.AlbumDeletionDate);

                        CallAPI();
                    }
                    catch (Exception Ex)
                    {
                        CallAPI();
                    }
                    finally
                    {
                        objDBHelper = null;
                        objResult = null;
                        strJson = string.Empty;
                    }
                }
                else if (objCall == CallType.UpdateDeletedItems)
                {
                    JsonValue objResult = null;
                    string strJson = string.Empty;
                    try
                    {
                        objDBHelper = new DBHelper(objContext);
                        strJson = Encoding.UTF8.GetString(e.Result);
                        objResult = JsonValue.Parse(strJson);

                        objDBHelper.GetAppUpdatesDeletedItems(objResult, objServerUpdateInfo.ItemDeletionDate);

                        CallAPI();
                    }
                    catch (Exception Ex)
                    {
                        CallAPI();
                    }
                    finally
                    {
                        objDBHelper = null;
                        objResult = null;
                        strJson = string.Empty;
                    }
                }
                else if (objCall == CallType.UpdateItems)
                {
                    JsonValue objResult = null;
                    NewAdditionMode objNewAdditon = null;
                    string strJson = string.Empty;

                    try
                    {
                        objDBHelper = new DBHelper(objContext);
                        strJson = Encoding.UTF8.GetString(e.Result);
                        objResult = JsonValue.Parse(strJson);

                        // The branch choice here must match the one in SetUpdateSequence, which
                        // picked the URL for the same app type.
                        if (AppInfo.AppType == AppType.Video)
                        {
                            objDBHelper.UpdateYoutubeItems(objResult, objServerUpdateInfo.LastItemID);
                        }
                        else if (AppInfo.AppType == AppType.Text)
                        {
                            // Text and story updates receive both the server's last id and the
                            // local one, so DBHelper gets both ends of the new range.
                            objDBHelper.UpdateTextItems(objResult, objServerUpdateInfo.LastItemID, objInfo.LastItemID);
                        }
                        else if (AppInfo.AppType == AppType.DynamicContentText || AppInfo.AppType == AppType.AudioStories)
                        {
                            // A new NewAdditionMode is created for each call and handed to
                            // DBHelper.
                            objNewAdditon = new NewAdditionMode();
                            objDBHelper.UpdateAudioStories(objResult, objServerUpdateInfo.LastItemID, objInfo.LastItemID, objNewAdditon);
                        }
                        CallAPI();
                    }
                    catch (Exception Ex)
                    {
                        CallAPI();
                    }
                    finally
                    {
                        objDBHelper = null;
                        objResult = null;
                        strJson = string.Empty;
                    }
                }
                else if (objCall == CallType.UpdateAlbums)
                {
                    JsonValue objResult = null;
                    string strJson = string.Empty;
                    try
                    {
                        objDBHelper = new DBHelper(objContext);
                        strJson = Encoding.UTF8.GetString(e.Result);
                        objResult = JsonValue.Parse(strJson);

                        // The server's LastAlbumID is passed as the new album mark.
                        objDBHelper.UpdateVideoAlbums(objResult, objServerUpdateInfo.LastAlbumID);

                        CallAPI();
                    }
                    catch (Exception Ex)
                    {
                        CallAPI();
                    }
                    finally
                    {
                        objDBHelper = null;
                        objResult = null;
                        strJson = string.Empty;
                    }
                }
                else if (objCall == CallType.UpdateGenres)
                {
                    JsonValue objResult = null;
                    string strJson = string.Empty;
                    try
                    {
                        objDBHelper = new DBHelper(objContext);
                        strJson = Encoding.UTF8.GetString(e.Result);
                        objResult = JsonValue.Parse(strJson);

                        // The server's LastGenreID is passed as the new genre mark.
                        objDBHelper.UpdateVideoGenres(objResult, objServerUpdateInfo.LastGenreID);

                        CallAPI();
                    }
                    catch (Exception Ex)
                    {
                        CallAPI();
                    }
                    finally
                    {
                        objDBHelper = null;
                        objResult = null;
                        strJson = string.Empty;
                    }
                }
                else if (objCall == CallType.AdItems)
                {
                    JsonValue objResult = null;
                    string strJson = string.Empty;
                    try
                    {
                        objDBHelper = new DBHelper(objContext);
                        strJson = Encoding.UTF8.GetString(e.Result);
                        objResult = JsonValue.Parse(strJson);

                        // Ad items carry no mark. The whole reply goes to DBHelper.
                        objDBHelper.UpdateAdItems(objResult);
                        
                        CallAPI();
                    }
                    catch (Exception Ex)
                    {
                        CallAPI();
                    }
                    finally
                    {
                        objDBHelper = null;
                        objResult = null;
                        strJson = string.Empty;
                    }
                }
                else if (objCall == CallType.MoreApps)
                {
                    JsonValue objResult = null;
                    string strJson = string.Empty;

                    try
                    {
                        objDBHelper = new DBHelper(objContext);
                        strJson = Encoding.UTF8.GetString(e.Result);
                        objResult = JsonValue.Parse(strJson);
                        // More-apps data goes straight to DBHelper. This branch also serves the
                        // URL that CallService builds for MoreApps.
                        objDBHelper.UpdateMoreApps(objResult);

                        CallAPI();
                    }
                    catch (Exception Ex)
                    {
                        CallAPI();
                    }
                    finally
                    {
                        objDBHelper = null;
                        objResult = null;
                        strJson = string.Empty;
                    }
                }
            }
            catch (Exception Ex)
            {
            }
            finally
            {
                objDBHelper = null;
            }
        }
        /// <summary>
        /// Two-button dialog: the positive button opens the store page through objGeneral, and the
        /// negative button only closes the dialog.
        /// </summary>
        private void ShowMessage(string Title, string Message, string PositiveText, string NegativeText, General objGeneral)
        {
            AlertDialog.Builder popup = new AlertDialog.Builder(objContext);
            popup.SetTitle(Title);
            popup.SetMessage(Message);
            popup.SetPositiveButton(PositiveText, (c, e) =>
            {
                objGeneral.OpenPlayStore();
            });
            popup.SetNegativeButton(NegativeText, (c, e) => { });
            popup.Show();
        }

        /// <summary>
        /// Requests the thumbnail at intImageCounter. The completion handler calls this again, and
        /// it stops once the counter reaches the end of strImageNames.
        /// </summary>
        private void DownloadImages()
        {
            if (intImageCounter < strImageNames.Length)
            {
                Uri uri = new Uri("http://www.stories.example/images/AppThumbnails/" + strImageNames[intImageCounter]);
                ImageClient.DownloadDataAsync(uri);
            }
        }
        /// <summary>
        /// Saves each thumbnail under its own file name in the MyDocuments folder. The counter
        /// advances only after a successful save. An exception there stops the chain, so the
        /// remaining names are not fetched.
        /// </summary>
        private void ImageClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            byte[] image = e.Result;
            string imgPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), strImageNames[intImageCounter]);

            try
            {
                SaveImage(imgPath, image);
                intImageCounter++;
                DownloadImages();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Saves a square thumbnail of 70 density-independent units, turned into pixels with
        /// rounding. At density 2.0 this gives 70 × 2 + 0.5 = 140.5, so 140 pixels per side,
        /// whatever the source's aspect ratio. Nothing is written when decoding returns null.
        /// </summary>
        private void SaveImage(String FilePath, byte[] bytes)
        {
            int THUMB_SIZE = 70;
            Bitmap image = ScaleImage(bytes);
            if (image != null)
            {
                float density = objContext.Resources.DisplayMetrics.Density;
                int pixels = (int)(THUMB_SIZE * density + 0.5f);
                Bitmap bitmap = Bitmap.CreateScaledBitmap(image, pixels, pixels, true);
                FileStream stream = new FileStream(FilePath, FileMode.Create);
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                stream.Close();
            }
        }
        /// <summary>
        /// The first decode only reads the image size. The loop then raises scale by one for each
        /// halving that keeps both sides at 50 or more. For example, 400×300 goes to 200×150 (scale
        /// 2), then 100×75 (scale 3), then stops because 37 is under 50. The second decode uses
        /// that sample size. On any exception it forces a collection and returns null.
        /// </summary>
        private Bitmap ScaleImage(byte[] bytes)
        {
            Android.Graphics.BitmapFactory.Options options = new Android.Graphics.BitmapFactory.Options();
            options.InJustDecodeBounds = true;

            try
            {
                Android.Graphics.BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length, options);
                int REQUIRED_SIZE = 50;
                int width_tmp = options.OutWidth;
                int height_tmp = options.OutHeight;
                int scale = 1;

                while (true)
                {
                    if (width_tmp / 2 < REQUIRED_SIZE || height_tmp / 2 < REQUIRED_SIZE)
                    {
                        break;
                    }

                    width_tmp /= 2;
                    height_tmp /= 2;
                    scale++;
                }
                Android.Graphics.BitmapFactory.Options sampleOptions = new Android.Graphics.BitmapFactory.Options();
                sampleOptions.InSampleSize = scale;

                return Android.Graphics.BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length, sampleOptions);
            }
            catch
            {
                GC.Collect();
                return null;
            }
        }
    }
}
