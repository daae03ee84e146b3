// Stand-in for the Florentis signature SDK's signature object. SigText is a text form of its data
// that the setter reads back; RenderBitmap is a plain renderer stand-in that draws no ink.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Florentis
{
    /// <summary>
    /// Keeps one signature as who, why, capture time, a fixed 400 by 200 size and key-value extra
    /// data. SigText writes these as URI-escaped words joined by spaces, and its setter splits them
    /// back. RenderBitmap only fills the background, encodes with the first encoder whose MIME type
    /// matches, then writes a file, returns Base64 text or returns the raw bytes, depending on
    /// Flags.
    /// </summary>
    public class SigObj : ISigObj3
    {
        // The size of the capture area.
        const int AreaWidth = 400, AreaHeight = 200;

        readonly Dictionary<string, string> extraData = new Dictionary<string, string>();
        string who, why, when;

        public bool IsCaptured => when != null;
        public int Width { get; private set; }
        public int Height { get; private set; }

        internal void Record(string who, string why, DateTime when)
        {
            Clear();
            this.who = who;
            this.why = why;
            this.when = when.ToString("o");
            Width = AreaWidth;
            Height = AreaHeight;
        }

        public string SigText
        {
            get
            {
                if (!IsCaptured)
                    return "";
                var parts = new List<string> { who, why, when, Width.ToString(), Height.ToString() };
                foreach (var pair in extraData)
                {
                    parts.Add(pair.Key);
                    parts.Add(pair.Value);
                }
                return string.Join(" ", parts.Select(Uri.EscapeDataString));
            }
            set
            {
                Clear();
                if (string.IsNullOrEmpty(value))
                    return;
                string[] parts = value.Split(' ').Select(Uri.UnescapeDataString).ToArray();
                who = parts[0];
                why = parts[1];
                when = parts[2];
                Width = int.Parse(parts[3]);
                Height = int.Parse(parts[4]);
                for (int i = 5; i + 1 < parts.Length; i += 2)
                    extraData[parts[i]] = parts[i + 1];
            }
        }

        public string this[string Key]
        {
            get { return extraData.TryGetValue(Key, out string value) ? value : null; }
            set { extraData[Key] = value; }
        }

        public void Clear()
        {
            extraData.Clear();
            who = why = when = null;
            Width = Height = 0;
        }

        public object RenderBitmap(string OutputFilename, int DimensionX, int DimensionY, string MimeType, float InkWidth, uint InkColor, uint BackgroundColor, float PaddingX, float PaddingY, RBFlags Flags)
        {
            byte[] data;
            using (var bitmap = new Bitmap(DimensionX, DimensionY))
            using (var stream = new MemoryStream())
            {
                using (var graphics = Graphics.FromImage(bitmap))
                    graphics.Clear(ColorTranslator.FromOle((int)BackgroundColor));
                bitmap.Save(stream, ImageCodecInfo.GetImageEncoders().First(codec => codec.MimeType == MimeType), null);
                data = stream.ToArray();
            }
            if ((Flags & RBFlags.RenderOutputFilename) != 0)
            {
                File.WriteAllBytes(OutputFilename, data);
                return null;
            }
            if ((Flags & RBFlags.RenderOutputBase64) != 0)
                return Convert.ToBase64String(data);
            return data;
        }
    }
}
