/*
 * Makes captcha codes and draws them into a bitmap. CreateVerifyCode builds a code from one of the
 * two alphabets above, and CreateImage lays a given code out in fixed-width cells over optional
 * noise dots and lines, with a random font, colour and height for each character. When asked,
 * CreateImage then passes the result through Twist, which moves the pixels along a sine wave into
 * a new bitmap. The public properties are read only while drawing, so they must be set before
 * CreateImage is called. Every random choice goes through Next, which draws from a cryptographic
 * generator.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Text;

namespace Symevik.Common
{
    /// <summary>
    /// Draws a captcha image: makes a random code (CreateVerifyCode) and renders it (CreateImage) with random fonts and
    /// colours, optional noise dots and lines, optionally warped by a sine wave.
    /// </summary>
    public class VerifyCode
    {
        // Characters that are easy to tell apart (no 0/O, 1/I/L).
        private const string Digits = "23456789";
        private const string Letters = "ABCDEFGHJKMNPQRSTUVWXYZ";

        /// <summary>
        /// With these defaults, a four-character code gives an image 80 pixels wide and 32 high
        /// (see CreateImage).
        /// </summary>
        public VerifyCode()
        {
            FontSize = 14;
            Padding = 4;
            Chaos = true;
            ChaosLine = false;
            ChaosColor = Color.LightGray;
            BackgroundColor = Color.White;
            Colors = new Color[] { Color.Black, Color.Red, Color.DarkBlue, Color.Green, Color.Brown, Color.DarkCyan, Color.Purple };
            Fonts = new string[] { "Arial", "Georgia" };
        }

        /// <summary>Font size in points.</summary>
        public int FontSize { get; set; }

        /// <summary>Space around the text, in pixels.</summary>
        public int Padding { get; set; }

        /// <summary>Draw noise dots.</summary>
        public bool Chaos { get; set; }

        /// <summary>Draw noise lines.</summary>
        public bool ChaosLine { get; set; }

        /// <summary>Colour of the noise.</summary>
        public Color ChaosColor { get; set; }

        public Color BackgroundColor { get; set; }

        /// <summary>Colours picked at random for each character.</summary>
        public Color[] Colors { get; set; }

        /// <summary>Font families picked at random for each character (a missing family falls back to the default sans-serif).</summary>
        public string[] Fonts { get; set; }

        /// <summary>
        /// A random code of the given length. codeType 1: digits only; 2: letters only; any other value: digits and letters.
        /// </summary>
        public string CreateVerifyCode(int codeLen, int codeType)
        {
            string chars;
            switch (codeType)
            {
                case 1:
                    chars = Digits;
                    break;
                case 2:
                    chars = Letters;
                    break;
                default:
                    chars = Digits + Letters;
                    break;
            }
            // A zero or negative length falls back to four characters, so the result is never
            // empty.
            if (codeLen <= 0)
            {
                codeLen = 4;
            }
            StringBuilder sb = new StringBuilder(codeLen);
            for (int i = 0; i < codeLen; i++)
            {
                // Next(chars.Length) returns 0 to Length-1, so the index always stays inside the
                // chosen alphabet.
                sb.Append(chars[Next(chars.Length)]);
            }
            return sb.ToString();
        }

        /// <summary>Renders the code; twist warps the image with a sine wave.</summary>
        public Bitmap CreateImage(string code, bool twist)
        {
            code = code ?? string.Empty;
            // Each character gets a cell of FontSize+Padding pixels, with Padding added at both
            // ends. With 14 and 4, a code of 4 characters is 4*18+8 = 80 wide and 14*2+4 = 32
            // high. Math.Max keeps an empty code at width 1, because Bitmap rejects a zero width.
            int charWidth = FontSize + Padding;
            int width = Math.Max(code.Length * charWidth + Padding * 2, 1);
            int height = FontSize * 2 + Padding;

            // The bitmap that is returned, this one or the warped copy, belongs to the caller, who
            // must dispose it.
            Bitmap image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(BackgroundColor);

                if (Chaos)
                {
                    using (Pen pen = new Pen(ChaosColor, 0))
                    {
                        // There are ten noise dots per character, each drawn as a one-pixel
                        // rectangle at a random point.
                        int dots = code.Length * 10;
                        for (int i = 0; i < dots; i++)
                        {
                            int x = Next(width);
                            int y = Next(height);
                            g.DrawRectangle(pen, x, y, 1, 1);
                        }
                    }
                }
                if (ChaosLine)
                {
                    using (Pen pen = new Pen(ChaosColor, 1))
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            g.DrawLine(pen, Next(width), Next(height), Next(width), Next(height));
                        }
                    }
                }

                // A null or empty list falls back to a single entry, so Next never picks an index
                // into an empty array.
                Color[] colors = (Colors != null && Colors.Length > 0) ? Colors : new Color[] { Color.Black };
                string[] fonts = (Fonts != null && Fonts.Length > 0) ? Fonts : new string[] { "Arial" };
                for (int i = 0; i < code.Length; i++)
                {
                    using (Font font = MakeFont(fonts[Next(fonts.Length)]))
                    using (Brush brush = new SolidBrush(colors[Next(colors.Length)]))
                    {
                        // This is the random top offset. With the defaults, 32-21-4 leaves 7, so
                        // top runs from 2 to 8. Math.Max keeps the range at least 1 when the font
                        // is large for the height, and Next(1) then yields 0.
                        int top = Padding / 2 + Next(Math.Max(height - FontSize * 3 / 2 - Padding, 1));
                        // Characters are placed by cell, not by their measured width, so wide
                        // glyphs may overlap the next cell.
                        int left = Padding + i * charWidth;
                        g.DrawString(code.Substring(i, 1), font, brush, left, top);
                    }
                }
                using (Pen border = new Pen(Color.Gainsboro, 0))
                {
                    g.DrawRectangle(border, 0, 0, width - 1, height - 1);
                }
            }

            if (twist)
            {
                // A coin flip picks the direction, and the amplitude is 3 pixels. The phase is a
                // whole number of radians from 0 to 5. The unwarped image is disposed once Twist
                // has copied it.
                Bitmap warped = Twist(image, Next(2) == 0, 3, Next(6));
                image.Dispose();
                return warped;
            }
            return image;
        }

        /// <summary>
        /// If creating the named family throws ArgumentException, the generic sans-serif family is
        /// used instead, so drawing goes on.
        /// </summary>
        private Font MakeFont(string family)
        {
            try
            {
                return new Font(family, FontSize, FontStyle.Bold);
            }
            catch (ArgumentException)
            {
                return new Font(FontFamily.GenericSansSerif, FontSize, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Each source pixel is moved by sin(2π·pos/period + phase)·amplitude, and one full wave
        /// spans the image. When vertical is true, the shift is along x and depends on y. Otherwise
        /// it is along y and depends on x.
        /// </summary>
        private Bitmap Twist(Bitmap src, bool vertical, double amplitude, double phase)
        {
            Bitmap dest = new Bitmap(src.Width, src.Height);
            using (Graphics g = Graphics.FromImage(dest))
            {
                g.Clear(BackgroundColor);
            }
            double period = vertical ? src.Height : src.Width;
            for (int x = 0; x < src.Width; x++)
            {
                for (int y = 0; y < src.Height; y++)
                {
                    double angle = 2 * Math.PI * (vertical ? y : x) / period + phase;
                    double shift = Math.Sin(angle) * amplitude;
                    int ox = vertical ? (int)(x + shift) : x;
                    int oy = vertical ? y : (int)(y + shift);
                    // Pixels pushed outside the image are dropped. Any destination pixel that no
                    // source pixel reaches keeps the background colour set by the Clear above.
                    if (ox >= 0 && ox < src.Width && oy >= 0 && oy < src.Height)
                    {
                        dest.SetPixel(ox, oy, src.GetPixel(x, y));
                    }
                }
            }
            return dest;
        }

        /// <summary>
        /// Returns a value from 0 to max-1, taken as four random bytes read as an unsigned 32-bit
        /// value modulo max. A max of 1 or less returns 0 without drawing any bytes.
        /// </summary>
        private static int Next(int max)
        {
            if (max <= 1)
            {
                return 0;
            }
            byte[] data = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(data);
            }
            return (int)(BitConverter.ToUInt32(data, 0) % (uint)max);
        }
    }
}
