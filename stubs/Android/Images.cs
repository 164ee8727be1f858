// Stand-in for the image side of the platform: Koush's UrlImageViewHelper (the image loading library:
// fetches a URL in the background and sets the image, or the default drawable when it can't),
// Android.Graphics (Color, Bitmap, BitmapFactory: PNG images, kept as their bytes, pixels not modelled)
// and Android.Graphics.Drawables.Drawable. Also the device's HTTP fetch used by the media player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.Host;
using Android.Widget;

namespace Android.Host
{
    /// <summary>The device's downloads: HTTP through HttpClient (which honours http_proxy), none when the
    /// device has no network.</summary>
    static class DeviceFetch
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

        public static async Task<byte[]> Get(string url)
        {
            var uri = new Uri(url);
            if (Emulator.Network == "none") throw new IOException("Unable to resolve host \"" + uri.Host + "\": No address associated with hostname");
            using var response = await http.GetAsync(uri).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
        }
    }
}

namespace Koush
{
    public class UrlImageViewHelper : Java.Lang.Object
    {
        static readonly HashSet<string> cache = new HashSet<string>();                 // fetched images (memory cache)
        static readonly ConditionalWeakTable<ImageView, string> pending = new ConditionalWeakTable<ImageView, string>();

        public static void SetUrlDrawable(ImageView imageView, string url) => Set(imageView, url, null);
        public static void SetUrlDrawable(ImageView imageView, string url, int defaultResource) => Set(imageView, url, defaultResource);

        static void ShowDefault(ImageView view, int? defaultResource)
        {
            if (defaultResource != null) view.SetImageResource(defaultResource.Value);
            else view.SetImageDrawable(null);
        }

        static void Set(ImageView imageView, string url, int? defaultResource)
        {
            lock (cache)
            {
                pending.Remove(imageView);
                if (string.IsNullOrEmpty(url)) { ShowDefault(imageView, defaultResource); return; }
                if (cache.Contains(url)) { imageView.Image = "url:" + url; return; }
                // While loading the view shows the default (or nothing); a list row reused for another
                // address meanwhile keeps only the image of its latest address.
                pending.AddOrUpdate(imageView, url);
            }
            ShowDefault(imageView, defaultResource);
            var ui = Emulator.Looper;
            ui.OperationStarted();
            Task.Run(async () =>
            {
                bool ok;
                try { await DeviceFetch.Get(url).ConfigureAwait(false); ok = true; }
                catch (Exception) { ok = false; }
                ui.Enqueue(() =>
                {
                    try
                    {
                        lock (cache)
                        {
                            if (ok) cache.Add(url);
                            if (!pending.TryGetValue(imageView, out var wanted) || wanted != url) return;
                            pending.Remove(imageView);
                        }
                        if (ok) imageView.Image = "url:" + url;
                        else if (defaultResource != null) imageView.SetImageResource(defaultResource.Value);
                    }
                    finally { ui.OperationCompleted(); }
                });
            });
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        Color(int argb) { this.argb = argb; }

        public static Color Transparent => new Color(0);

        /// <summary>"#RRGGBB", as Android parses it.</summary>
        public static Color ParseColor(string colorString) =>
            colorString.Length == 7 && colorString[0] == '#'
            && int.TryParse(colorString.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out int rgb)
            ? new Color(unchecked((int)0xFF000000) | rgb) : throw new ArgumentException("Unknown color");
    }

    /// <summary>A decoded image, kept as the PNG bytes it was decoded from (pixels are not modelled).</summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        internal readonly byte[] encoded;

        internal Bitmap(byte[] encoded) { this.encoded = encoded; }

        /// <summary>The same image: scaling is not modelled.</summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => src;

        /// <summary>Writes the image's PNG bytes.</summary>
        public bool Compress(CompressFormat format, int quality, System.IO.Stream stream)
        {
            stream.Write(encoded, 0, encoded.Length);
            return true;
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            CompressFormat() { }
            public static CompressFormat Png { get; } = new CompressFormat();
        }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        /// <summary>A drawable of the app, from its file in the Resources folder beside the program. An id
        /// the app does not have fails as on Android.</summary>
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id)
        {
            var name = Emulator.Resources.Name(id) ?? throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            return Decode(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources", "drawable", name + ".png")));
        }

        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id, Options opts) => Decode(DecodeResource(res, id), opts);

        /// <summary>Null when the bytes are not a PNG image.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts) => Decode(Decode(data[offset..(offset + length)]), opts);

        /// <summary>Fills the options' size from the PNG header; with InJustDecodeBounds no image is returned.</summary>
        static Bitmap Decode(Bitmap bmp, Options opts)
        {
            if (bmp == null) return null;
            opts.OutWidth = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(bmp.encoded.AsSpan(16));
            opts.OutHeight = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(bmp.encoded.AsSpan(20));
            return opts.InJustDecodeBounds ? null : bmp;
        }

        /// <summary>Null when the file is missing or not an image.</summary>
        public static Bitmap DecodeFile(string pathName) => File.Exists(pathName) ? Decode(File.ReadAllBytes(pathName)) : null;

        static Bitmap Decode(byte[] b) =>
            b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G' ? new Bitmap(b) : null;
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object { }
}
