using System;
using System.Collections.Generic;
using System.Drawing;

namespace Symevik.Core
{
    /// <summary>
    /// Draws Code 93 bar codes (条码) for the printed waybill labels: start, the value (full ASCII: characters
    /// outside 0-9, A-Z, space and "-.$/+%" go in as shift pairs), the C and K check characters, stop and the
    /// closing bar, with the value written under the bars.
    /// </summary>
    public class Code93
    {
        // The 43 data characters in value order; values 43-46 are the shifts ($) (%) (/) (+).
        private const string Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

        // Bar/space widths of the values 0-46 and of the start/stop character (47).
        private static readonly string[] Patterns =
        {
            "131112", "111213", "111312", "111411", "121113", "121212", "121311", "111114", "131211", "141111",
            "211113", "211212", "211311", "221112", "221211", "231111", "112113", "112212", "112311", "122112",
            "132111", "111123", "111222", "111321", "121122", "131121", "212112", "212211", "211122", "211221",
            "221121", "222111", "112122", "112221", "122121", "123111", "121131", "311112", "311211", "321111",
            "112131", "113121", "211131", "121221", "312111", "311121", "122211", "111141"
        };

        private const int ShiftDollar = 43, ShiftPercent = 44, ShiftSlash = 45, ShiftPlus = 46, StartStop = 47;

        /// <summary>
        /// The bar code image of a value. The image is at least <paramref name="width"/> pixels wide (wider when the
        /// bars need it, one pixel per module) and <paramref name="height"/> pixels high including the text line.
        /// </summary>
        public static Image TiaomaImage(string value, double width, double height)
        {
            if (value == null)
                value = string.Empty;
            List<int> data = new List<int>();
            foreach (char c in value)
                AddChar(data, c);

            data.Add(Check(data, 20));
            data.Add(Check(data, 15));

            List<int> widths = new List<int>();
            AddPattern(widths, StartStop);
            foreach (int v in data)
                AddPattern(widths, v);
            AddPattern(widths, StartStop);
            widths.Add(1); // closing bar

            return Draw(widths, value, width, height);
        }

        private static Image Draw(List<int> widths, string value, double width, double height)
        {
            int modules = 0;
            foreach (int w in widths)
                modules += w;
            int quiet = 10;
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
            {
                SizeF text;
                using (Bitmap probe = new Bitmap(1, 1))
                using (Graphics pg = Graphics.FromImage(probe))
                    text = pg.MeasureString(value, font);
                int textWidth = (int)Math.Ceiling(text.Width) + 4;
                int textHeight = (int)Math.Ceiling(text.Height) + 2;
                int imageWidth = Math.Max(Math.Max((int)Math.Ceiling(width), modules + quiet * 2), textWidth);
                int imageHeight = Math.Max((int)Math.Ceiling(height), 30);
                int barHeight = Math.Max(imageHeight - textHeight - 4, 10);

                Bitmap image = new Bitmap(imageWidth, imageHeight);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.White);
                    int x = (imageWidth - modules) / 2;
                    for (int i = 0; i < widths.Count; i++)
                    {
                        // Even positions are bars, odd ones spaces.
                        if (i % 2 == 0)
                            g.FillRectangle(Brushes.Black, x, 2, widths[i], barHeight);
                        x += widths[i];
                    }
                    StringFormat format = new StringFormat { Alignment = StringAlignment.Center };
                    g.DrawString(value, font, Brushes.Black, new RectangleF(0, barHeight + 3, imageWidth, textHeight), format);
                }
                return image;
            }
        }

        /// <summary>Adds the value(s) of one character, using the full-ASCII shift pairs where needed.</summary>
        private static void AddChar(List<int> data, char c)
        {
            int direct = Chars.IndexOf(c);
            if (direct >= 0)
            {
                data.Add(direct);
                return;
            }
            if (c > 127)
                throw new ArgumentException("Code 93 holds ASCII characters only.", "value");
            if (c == 0)
            {
                Pair(data, ShiftPercent, 'U');
            }
            else if (c <= 26)
            {
                Pair(data, ShiftDollar, (char)('A' + c - 1));
            }
            else if (c <= 31)
            {
                Pair(data, ShiftPercent, (char)('A' + c - 27));
            }
            else if (c <= 58)
            {
                // ! " # & ' ( ) * , : (the others in 33-58 are direct characters).
                Pair(data, ShiftSlash, (char)('A' + c - 33));
            }
            else if (c <= 63)
            {
                Pair(data, ShiftPercent, (char)('F' + c - 59));
            }
            else if (c == 64)
            {
                Pair(data, ShiftPercent, 'V');
            }
            else if (c <= 95)
            {
                Pair(data, ShiftPercent, (char)('K' + c - 91));
            }
            else if (c == 96)
            {
                Pair(data, ShiftPercent, 'W');
            }
            else if (c <= 122)
            {
                Pair(data, ShiftPlus, (char)('A' + c - 97));
            }
            else
            {
                Pair(data, ShiftPercent, (char)('P' + c - 123));
            }
        }

        private static void Pair(List<int> data, int shift, char letter)
        {
            data.Add(shift);
            data.Add(Chars.IndexOf(letter));
        }

        /// <summary>A check character: the values weighted 1, 2, ... maxWeight (repeating) from the right, modulo 47.</summary>
        private static int Check(List<int> data, int maxWeight)
        {
            int sum = 0;
            int weight = 1;
            for (int i = data.Count - 1; i >= 0; i--)
            {
                sum += data[i] * weight;
                weight = weight == maxWeight ? 1 : weight + 1;
            }
            return sum % 47;
        }

        private static void AddPattern(List<int> widths, int value)
        {
            foreach (char w in Patterns[value])
                widths.Add(w - '0');
        }
    }
}
