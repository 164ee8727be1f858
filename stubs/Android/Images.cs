// Stand-in for the image side of the platform: Koush's UrlImageViewHelper (the image loading library:
// fetches a URL in the background and sets the image, or the default drawable when it can't),
// Android.Graphics (Color, Bitmap, BitmapFactory: sizes read from PNG / GIF / JPEG headers, pixels not
// modelled) and Android.Graphics.Drawables.Drawable. Also the device's HTTP fetch used by the media player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.Host;
using Android.Widget;

namespace Android.Host
{
    /// <summary>The device's downloads: HTTP(S) through HttpClient (which honours http_proxy), none when the
    /// device has no network; a local path or file:// address is read from disk.</summary>
    static class DeviceFetch
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

        public static async Task<byte[]> Get(string url)
        {
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                var uri = new Uri(url);
                if (Emulator.Network == "none") throw new IOException("Unable to resolve host \"" + uri.Host + "\": No address associated with hostname");
                using var response = await http.GetAsync(uri).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            }
            var path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
            return await File.ReadAllBytesAsync(path).ConfigureAwait(false);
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
    public struct Color : IEquatable<Color>
    {
        readonly uint argb;

        public Color(int argb) { this.argb = unchecked((uint)argb); }
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { argb = (uint)((a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255)); }

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;
        public int ToArgb() => unchecked((int)argb);

        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(255, 255, 255);
        public static Color Transparent => new Color(0);

        static readonly Dictionary<string, int> names = new Dictionary<string, int>
        {
            ["black"] = 0x000000, ["darkgray"] = 0x444444, ["gray"] = 0x888888, ["lightgray"] = 0xCCCCCC,
            ["white"] = 0xFFFFFF, ["red"] = 0xFF0000, ["green"] = 0x00FF00, ["blue"] = 0x0000FF,
            ["yellow"] = 0xFFFF00, ["cyan"] = 0x00FFFF, ["magenta"] = 0xFF00FF, ["aqua"] = 0x00FFFF,
            ["fuchsia"] = 0xFF00FF, ["darkgrey"] = 0x444444, ["grey"] = 0x888888, ["lightgrey"] = 0xCCCCCC,
            ["lime"] = 0x00FF00, ["maroon"] = 0x800000, ["navy"] = 0x000080, ["olive"] = 0x808000,
            ["purple"] = 0x800080, ["silver"] = 0xC0C0C0, ["teal"] = 0x008080,
        };

        /// <summary>"#RRGGBB", "#AARRGGBB" or a colour name, as Android parses them.</summary>
        public static Color ParseColor(string colorString)
        {
            if (colorString != null && colorString.Length > 0 && colorString[0] == '#'
                && (colorString.Length == 7 || colorString.Length == 9)
                && uint.TryParse(colorString.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out uint value))
                return new Color(unchecked((int)(colorString.Length == 7 ? value | 0xFF000000 : value)));
            if (colorString != null && names.TryGetValue(colorString.ToLowerInvariant(), out int rgb))
                return new Color(unchecked((int)(0xFF000000 | (uint)rgb)));
            throw new ArgumentException("Unknown color");
        }

        public static implicit operator int(Color color) => color.ToArgb();
        public static bool operator ==(Color a, Color b) => a.argb == b.argb;
        public static bool operator !=(Color a, Color b) => a.argb != b.argb;
        public bool Equals(Color other) => argb == other.argb;
        public override bool Equals(object obj) => obj is Color c && c.argb == argb;
        public override int GetHashCode() => (int)argb;

        /// <summary>"#rrggbb", or "#aarrggbb" when not opaque.</summary>
        public override string ToString() => A == 255 ? "#" + (argb & 0xFFFFFF).ToString("x6") : "#" + argb.ToString("x8");
    }

    /// <summary>A decoded image: its size and where it came from (pixels are not modelled).</summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(int width, int height, string source, byte[] encoded, CompressFormat format)
        {
            Width = width; Height = height; Source = source; Encoded = encoded; Format = format;
        }

        public int Width { get; }
        public int Height { get; }
        public bool IsRecycled { get; private set; }
        internal string Source { get; }
        internal byte[] Encoded { get; }       // the bytes it was decoded from, if any
        internal CompressFormat Format { get; }

        public void Recycle() => IsRecycled = true;

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (dstWidth <= 0 || dstHeight <= 0) throw new ArgumentException("width and height must be > 0");
            if (dstWidth == src.Width && dstHeight == src.Height) return src;
            return new Bitmap(dstWidth, dstHeight, src.Source, null, null);
        }

        /// <summary>Writes the image: its original bytes when it is unchanged and in that format, else a PNG
        /// of its size (the pixels being unknown here, a blank one).</summary>
        public bool Compress(CompressFormat format, int quality, System.IO.Stream stream)
        {
            if (stream == null) throw new NullReferenceException("stream");
            if (quality < 0 || quality > 100) throw new ArgumentException("quality must be 0..100");
            if (Encoded != null && Format == format) { stream.Write(Encoded, 0, Encoded.Length); return true; }
            if (format != CompressFormat.Png) throw new NotSupportedException("the stand-in encodes PNG only");
            var png = BlankPng(Width, Height);
            stream.Write(png, 0, png.Length);
            return true;
        }

        public override string ToString() => "bitmap " + Width + "x" + Height + (Source == null ? "" : " " + Source);

        public sealed class CompressFormat : Java.Lang.Object
        {
            readonly string name;
            CompressFormat(string name) { this.name = name; }
            public static CompressFormat Png { get; } = new CompressFormat("PNG");
            public static CompressFormat Jpeg { get; } = new CompressFormat("JPEG");
            public static CompressFormat Webp { get; } = new CompressFormat("WEBP");
            public override string ToString() => name;
        }

        internal static byte[] BlankPng(int width, int height)
        {
            var ms = new MemoryStream();
            ms.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            var ihdr = new byte[13];
            BigEndian(ihdr, 0, width); BigEndian(ihdr, 4, height);
            ihdr[8] = 8; ihdr[9] = 6; // 8-bit RGBA
            Chunk(ms, "IHDR", ihdr);
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                var row = new byte[1 + width * 4]; // filter 0, transparent pixels
                for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
            }
            Chunk(ms, "IDAT", raw.ToArray());
            Chunk(ms, "IEND", new byte[0]);
            return ms.ToArray();
        }

        static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

        static void Chunk(MemoryStream ms, string type, byte[] data)
        {
            var head = new byte[8];
            BigEndian(head, 0, data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            ms.Write(head, 0, 8);
            ms.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFF;
            void Add(byte x) { crc ^= x; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
            for (int i = 4; i < 8; i++) Add(head[i]);
            foreach (var x in data) Add(x);
            var c = new byte[4];
            BigEndian(c, 0, unchecked((int)~crc));
            ms.Write(c, 0, 4);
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
            public string OutMimeType { get; set; }
        }

        /// <summary>A drawable of the app: its file's size when the Resources folder beside the program has it,
        /// else a small blank image. An id the app does not have fails as on Android.</summary>
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => DecodeResource(res, id, null);

        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id, Options opts)
        {
            var name = Emulator.Resources?.Name(id);
            if (Emulator.Resources != null && name == null) throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            var file = name == null ? null : Path.Combine(AppContext.BaseDirectory, "Resources", "drawable", name + ".png");
            byte[] bytes = file != null && File.Exists(file) ? File.ReadAllBytes(file) : Bitmap.BlankPng(48, 48);
            return Decode(bytes, 0, bytes.Length, opts, "res:" + (name ?? id.ToString()));
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);

        /// <summary>Null when the bytes are not a PNG, GIF or JPEG image.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            if (offset < 0 || length < 0 || offset + length > data.Length) throw new IndexOutOfRangeException();
            return Decode(data, offset, length, opts, "bytes");
        }

        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);

        /// <summary>Null when the file is missing or not an image.</summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            byte[] bytes;
            try { bytes = File.ReadAllBytes(pathName); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                Console.Error.WriteLine("E/BitmapFactory: Unable to decode stream: java.io.FileNotFoundException: " + pathName + ": open failed: ENOENT (No such file or directory)");
                return null;
            }
            return Decode(bytes, 0, bytes.Length, opts, "file:" + pathName);
        }

        static Bitmap Decode(byte[] data, int offset, int length, Options opts, string source)
        {
            var size = Size(new ReadOnlySpan<byte>(data, offset, length), out var format, out var mime);
            if (opts != null)
            {
                opts.OutWidth = size?.w ?? -1;
                opts.OutHeight = size?.h ?? -1;
                opts.OutMimeType = mime;
                if (opts.InJustDecodeBounds) return null;
            }
            if (size == null) return null;
            int sample = 1;
            while (opts != null && sample * 2 <= opts.InSampleSize) sample *= 2; // powers of 2, rounded down
            int w = size.Value.w, h = size.Value.h;
            var bytes = new byte[length];
            Array.Copy(data, offset, bytes, 0, length);
            if (sample == 1) return new Bitmap(w, h, source, bytes, format);
            return new Bitmap(Math.Max(1, w / sample), Math.Max(1, h / sample), source, null, null);
        }

        static (int w, int h)? Size(ReadOnlySpan<byte> b, out Bitmap.CompressFormat format, out string mime)
        {
            format = null; mime = null;
            if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            {
                format = Bitmap.CompressFormat.Png; mime = "image/png";
                return (b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
            }
            if (b.Length >= 10 && b[0] == 'G' && b[1] == 'I' && b[2] == 'F')
            {
                mime = "image/gif";
                return (b[6] | b[7] << 8, b[8] | b[9] << 8);
            }
            if (b.Length >= 4 && b[0] == 0xFF && b[1] == 0xD8)
            {
                for (int i = 2; i + 9 < b.Length;)
                {
                    if (b[i] != 0xFF) { i++; continue; }
                    byte marker = b[i + 1];
                    if (marker == 0xFF) { i++; continue; }
                    if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) { i += 2; continue; }
                    int len = b[i + 2] << 8 | b[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        format = Bitmap.CompressFormat.Jpeg; mime = "image/jpeg";
                        return (b[i + 7] << 8 | b[i + 8], b[i + 5] << 8 | b[i + 6]);
                    }
                    i += 2 + len;
                }
            }
            return null;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object { }
}
