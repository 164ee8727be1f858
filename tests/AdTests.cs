/*
 * Runs the app's own ads end to end, from a served catalogue through the screens shown and the
 * counts kept. FirstRun serves a catalogue whose settings pick one ad source for both positions
 * and whose ads list holds the given JSON objects, then performs the first run. PlayAndReturn
 * opens and leaves the player, which is when an intermediate ad appears. Counts are checked twice:
 * locally through TestApp.Db and on the server, where each test reads a baseline first and asserts
 * the increase.
 */
using System;
using Android.Host;
using Android.Webkit;
using Android.Widget;
using com.mibevo.skbh;
using com.mibevo.skbh.Classes;
using Xunit;

namespace Tests
{
    /// <summary>The app's own ads, stored through the update: intermediate and closing ads, the ad
    /// screens, view and click counts. (CloseApp's close, which ends the process, is tried on the device.)</summary>
    public class AdTests
    {
        /// <summary>
        /// An ad with an image and a target but no iframe; position 3 is where the tests find it
        /// after the player.
        /// </summary>
        const string ImageAd = "{\"id\":1,\"position\":3,\"imageUrl\":\"http://www.stories.example/images/ads/ad1.png\",\"targetUrl\":\"http://storyapps.example/offers/1\"}";
        /// <summary>
        /// An ad carrying iframe markup instead of an image; position 2 is the one shown on exit.
        /// </summary>
        const string WebAd = "{\"id\":2,\"position\":2,\"iframe\":\"<iframe src='http://storyapps.example/ads/2.html'></iframe>\"}";

        /// <summary>First run with these ads served and both ad positions' source set to intSource.</summary>
        static void FirstRun(int intSource, params string[] strAds)
        {
            // With no ads given, string.Join yields an empty list, so only ads inserted into the
            // database can appear.
            TestApp.UseCatalogue("{\"settings\":{\"interMediateAds\":" + intSource + ",\"closingAds\":" + intSource + "},\"ads\":[" + string.Join(",", strAds) + "]}");
            TestApp.FirstRun();
        }

        /// <summary>Plays the first video and comes back from the player.</summary>
        static void PlayAndReturn()
        {
            // Row 0's title opens the player on the first video; Back from it is what brings up
            // the intermediate ad.
            Emulator.Tap("txtTitle", 0);
            Emulator.Back();
        }

        [Fact]
        public void IntermediateAdAfterPlayerShowsImageAndCountsView()
        {
            FirstRun((int)AdSource.External, ImageAd, WebAd);
            // Read before the ad shows, so only the increase is asserted, whatever earlier tests
            // left on the server.
            int intViews = TestApp.Server.AdViews(1);
            PlayAndReturn();
            Assert.IsType<AdImageActivity>(Emulator.Current);
            Assert.Equal("url:http://www.stories.example/images/ads/ad1.png", ((ImageView)Emulator.Find("ImgAdImage")).Image);
            // One showing puts the stored view count at exactly 1.
            Assert.Equal(1, TestApp.Db.GetAdItems(AdPosition.Intermidiate, AdType.None)[0].ViewCount);
            Assert.Equal(intViews + 1, TestApp.Server.AdViews(1));
            Emulator.Tap("ImgClose");
            Assert.IsType<VideoItemListActivity>(Emulator.Current);
        }

        [Fact]
        public void ImageAdStoredWithNoIframeTextShowsImage()
        {
            FirstRun((int)AdSource.External);
            // Inserted straight into the table with no iframe text, so the image screen must be
            // chosen from the image URL alone.
            TestApp.Db.WritableDatabase.ExecSQL("insert into AdItems(AdID, TypeID, PositionID, ImageURL, TargetURL, EndDate) values (5, 5, 3, ?, ?, '1980-01-01')",
                new Java.Lang.Object[] { "http://www.stories.example/images/ads/ad1.png", "http://storyapps.example/offers/5" });
            PlayAndReturn();
            Assert.IsType<AdImageActivity>(Emulator.Current);
            // The image screen receives the URL as the ImageURL intent extra rather than through
            // the catalogue.
            Assert.Equal("http://www.stories.example/images/ads/ad1.png", Emulator.Current.Intent.GetStringExtra("ImageURL"));
        }

        [Fact]
        public void ImageAdTapOpensTargetAndCountsClick()
        {
            FirstRun((int)AdSource.External, ImageAd);
            int intClicks = TestApp.Server.AdClicks(1);
            PlayAndReturn();
            Emulator.Tap("ImgAdImage");
            Assert.Contains("external intent: android.intent.action.VIEW http://storyapps.example/offers/1", Emulator.Events);
            Assert.Equal(intClicks + 1, TestApp.Server.AdClicks(1));
            // Reporting the click runs no update, which would reset the ads' view counts.
            Emulator.Wait(1);
            Assert.Equal(1, TestApp.Db.GetAdItems(AdPosition.Intermidiate, AdType.None)[0].ViewCount);
            Emulator.Back();
            Assert.IsType<VideoItemListActivity>(Emulator.Current);
        }

        [Fact]
        public void ExitShowsClosingWebAdWithCloseAppWhoseTapCountsClick()
        {
            FirstRun((int)AdSource.External, ImageAd, WebAd);
            int intClicks = TestApp.Server.AdClicks(2);
            // With a closing ad available, Exit opens the ad screen instead of ending the process.
            Emulator.Nav(MenuOptions.Exit);
            Assert.IsType<AdWebviewActivity>(Emulator.Current);
            // The iframe markup is handed to the WebView unchanged.
            Assert.Equal("<iframe src='http://storyapps.example/ads/2.html'></iframe>", ((WebView)Emulator.Find("VwAdWebView")).Data);
            Emulator.Tap("VwAdWebView");
            Assert.Equal(intClicks + 1, TestApp.Server.AdClicks(2));
            Assert.True(Emulator.Current.Intent.GetBooleanExtra("CloseApp", false));
        }

        [Fact]
        public void AlternateGivesWayAfterExternalAd()
        {
            // With Alternate, the first return from the player shows the app's ad and the next
            // return shows none of its own.
            FirstRun((int)AdSource.Alternate, ImageAd);
            PlayAndReturn();
            Assert.IsType<AdImageActivity>(Emulator.Current);
            Emulator.Tap("ImgClose");
            PlayAndReturn();
            Assert.IsType<VideoItemListActivity>(Emulator.Current);
        }
    }
}
