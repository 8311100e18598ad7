using System;
using System.Collections.Generic;
using System.Drawing;

namespace Symevik.Core
{
    /// <summary>
    /// Draws Code 128 bar codes (used on the printed waybill labels). The value is encoded in the requested code
    /// set; characters that set cannot hold are written after a switch to a set that can, so any ASCII text
    /// prints. The image holds a quiet zone, the bars and, when ValueFont is set, the value below them.
    /// </summary>
    public class Code128
    {
        /// <summary>The code set the symbol starts in.</summary>
        public enum Encode
        {
            Code128A,
            Code128B,
            Code128C
        }

        // Bar/space widths of the symbol values 0-105 and of the stop symbol (106).
        private static readonly string[] Patterns =
        {
            "212222", "222122", "222221", "121223", "121322", "131222", "122213", "122312", "132212", "221213",
            "221312", "231212", "112232", "122132", "122231", "113222", "123122", "123221", "223211", "221132",
            "221231", "213212", "223112", "312131", "311222", "321122", "321221", "312212", "322112", "322211",
            "212123", "212321", "232121", "111323", "131123", "131321", "112313", "132113", "132311", "211313",
            "231113", "231311", "112133", "112331", "132131", "113123", "113321", "133121", "313121", "211331",
            "231131", "213113", "213311", "213131", "311123", "311321", "331121", "312113", "312311", "332111",
            "314111", "221411", "431111", "111224", "111422", "121124", "121421", "141122", "141221", "112214",
            "112412", "122114", "122411", "142112", "142211", "241211", "221114", "413111", "241112", "134111",
            "111242", "121142", "121241", "114212", "124112", "124211", "411212", "421112", "421211", "212141",
            "214121", "412121", "111143", "111341", "131141", "114113", "114311", "411113", "411311", "113141",
            "114131", "311141", "411131", "211412", "211214", "211232", "2331112"
        };

        private const int CodeC = 99, CodeB = 100, CodeA = 101, StartA = 103, StartB = 104, StartC = 105, Stop = 106;

        // Bar height and the width of the narrowest bar, in pixels.
        private const int BarHeight = 50;
        private const int Module = 1;

        /// <summary>The font of the value text under the bars; null draws no text.</summary>
        public Font ValueFont { get; set; }

        /// <summary>Draws the bar code of a value (ASCII 0-127) starting in the given code set.</summary>
        public Bitmap GetCodeImage(string value, Encode type)
        {
            if (value == null)
                value = string.Empty;
            foreach (char c in value)
            {
                if (c > 127)
                    throw new ArgumentException("Code 128 holds ASCII characters only.", "value");
            }
            List<int> symbols = Symbols(value, type);
            int checksum = symbols[0];
            for (int i = 1; i < symbols.Count; i++)
                checksum += i * symbols[i];
            symbols.Add(checksum % 103);
            symbols.Add(Stop);

            List<int> widths = new List<int>();
            foreach (int s in symbols)
            {
                foreach (char w in Patterns[s])
                    widths.Add(w - '0');
            }
            return Draw(widths, value);
        }

        /// <summary>The symbol values of the start code and the data, switching sets where a character needs it.</summary>
        private static List<int> Symbols(string value, Encode type)
        {
            List<int> symbols = new List<int>();
            int set;
            if (type == Encode.Code128C)
            {
                set = StartC;
            }
            else if (type == Encode.Code128A)
            {
                set = StartA;
            }
            else
            {
                set = StartB;
            }
            symbols.Add(set);
            int i = 0;
            while (i < value.Length)
            {
                if (set == StartC)
                {
                    if (i + 1 < value.Length && char.IsDigit(value[i]) && char.IsDigit(value[i + 1]) && value[i] < 128 && value[i + 1] < 128)
                    {
                        symbols.Add((value[i] - '0') * 10 + (value[i + 1] - '0'));
                        i += 2;
                        continue;
                    }
                    // A lone or non-digit character: go on in set B (or A for control characters).
                    set = value[i] < 32 ? StartA : StartB;
                    symbols.Add(set == StartA ? CodeA : CodeB);
                }
                char c = value[i];
                if (set == StartA && c >= 96)
                {
                    set = StartB;
                    symbols.Add(CodeB);
                }
                else if (set == StartB && c < 32)
                {
                    set = StartA;
                    symbols.Add(CodeA);
                }
                symbols.Add(set == StartA ? (c < 32 ? c + 64 : c - 32) : c - 32);
                i++;
            }
            return symbols;
        }

        private Bitmap Draw(List<int> widths, string value)
        {
            int modules = 0;
            foreach (int w in widths)
                modules += w;
            int quiet = 10 * Module;
            int textHeight = 0;
            int textWidth = 0;
            if (ValueFont != null)
            {
                using (Bitmap probe = new Bitmap(1, 1))
                using (Graphics pg = Graphics.FromImage(probe))
                {
                    SizeF size = pg.MeasureString(value, ValueFont);
                    textWidth = (int)Math.Ceiling(size.Width) + 4;
                    textHeight = (int)Math.Ceiling(size.Height) + 2;
                }
            }
            int width = Math.Max(modules * Module + quiet * 2, textWidth);
            int left = (width - modules * Module) / 2;
            Bitmap image = new Bitmap(width, BarHeight + textHeight + 4);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                int x = left;
                for (int i = 0; i < widths.Count; i++)
                {
                    int w = widths[i] * Module;
                    // Even positions are bars, odd ones spaces.
                    if (i % 2 == 0)
                        g.FillRectangle(Brushes.Black, x, 2, w, BarHeight);
                    x += w;
                }
                if (ValueFont != null)
                {
                    StringFormat format = new StringFormat { Alignment = StringAlignment.Center };
                    g.DrawString(value, ValueFont, Brushes.Black, new RectangleF(0, BarHeight + 3, width, textHeight), format);
                }
            }
            return image;
        }
    }
}
