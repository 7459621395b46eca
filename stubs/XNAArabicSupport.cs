// Stand-in for the ArabicLocalization library the game used: it shapes Arabic letters into their
// presentation forms and lays Arabic runs out left to right, so that SpriteFont can draw them.
using System.Collections.Generic;
using System.Text;
using Microsoft.Xna.Framework.Graphics;

namespace ArabicLocalization
{
    /// <summary>
    /// Turns Arabic text in reading order into drawable text, and wraps text to a width.
    /// </summary>
    public static class XNAArabicSupport
    {
        #region Fields

        /// <summary>
        /// Joining type of U+0621 to U+064A: U joins neither side, R joins only the letter before
        /// it, D joins both sides, C (tatweel) joins both sides but has no forms, '-' is no letter.
        /// </summary>
        const string Joining = "URRRRDRDRDDDDDRRRRDDDDDDDD-----CDDDDDDDRRD";

        /// <summary>
        /// The alefs that join a lam before them into one ligature, in the ligatures' order.
        /// </summary>
        const string LamAlefs = "\u0622\u0623\u0625\u0627";

        /// <summary>
        /// First presentation form (isolated) of each letter; final, initial and medial follow it.
        /// Presentation Forms-B lists the letters in order from U+FE80, 1, 2 or 4 forms each.
        /// </summary>
        static readonly int[] isolated = new int[Joining.Length];

        #endregion

        #region Initialization

        static XNAArabicSupport()
        {
            int form = 0xFE80;
            for (int i = 0; i < Joining.Length; i++)
            {
                isolated[i] = form;
                form += Joining[i] == 'U' ? 1 : Joining[i] == 'R' ? 2 : Joining[i] == 'D' ? 4 : 0;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gives each Arabic letter the form its neighbours call for and reverses the Arabic runs
        /// (with the spaces and punctuation inside them). Other text keeps its order.
        /// </summary>
        public static string CorrectArabicString(string text)
        {
            StringBuilder shaped = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                char type = TypeOf(c);
                if (type != 'U' && type != 'R' && type != 'D')
                {
                    shaped.Append(c);
                    continue;
                }

                int previous = Neighbour(text, i, -1);
                int next = Neighbour(text, i, 1);
                bool joinsBefore = type != 'U' && previous >= 0 && "DC".IndexOf(TypeOf(text[previous])) >= 0;
                bool joinsAfter = type == 'D' && next >= 0 && "RDC".IndexOf(TypeOf(text[next])) >= 0;

                int alef = c == '\u0644' && next >= 0 ? LamAlefs.IndexOf(text[next]) : -1;
                if (alef >= 0)
                {
                    shaped.Append((char)(0xFEF5 + 2 * alef + (joinsBefore ? 1 : 0)));
                    i = next;
                    continue;
                }

                int form = joinsBefore ? (joinsAfter ? 3 : 1) : (joinsAfter ? 2 : 0);
                shaped.Append((char)(isolated[c - 0x0621] + form));
            }

            StringBuilder result = new StringBuilder(shaped.Length);
            int start = 0;
            while (start < shaped.Length)
            {
                if (!IsArabic(shaped[start]))
                {
                    result.Append(shaped[start++]);
                    continue;
                }

                // The run ends at its last Arabic character before the next Latin letter or digit.
                int end = start;
                for (int k = start; k < shaped.Length && (IsArabic(shaped[k]) || !char.IsLetterOrDigit(shaped[k])); k++)
                {
                    if (IsArabic(shaped[k]))
                        end = k;
                }
                for (int k = end; k >= start; k--)
                    result.Append(shaped[k]);
                start = end + 1;
            }
            return result.ToString();
        }

        /// <summary>
        /// Breaks the text at spaces into lines whose drawn width stays within maxWidth. A word
        /// wider than that gets a line of its own.
        /// </summary>
        public static List<string> SplitString(string text, SpriteFont font, float maxWidth)
        {
            List<string> lines = new List<string>();
            string line = "";
            foreach (string word in text.Split(' '))
            {
                string longer = line.Length == 0 ? word : line + " " + word;
                if (line.Length > 0 && font.MeasureString(CorrectArabicString(longer)).X > maxWidth)
                {
                    lines.Add(line);
                    line = word;
                }
                else
                {
                    line = longer;
                }
            }
            lines.Add(line);
            return lines;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The joining type of a character: a letter of Joining, T for marks the joining looks
        /// through, '-' for the rest.
        /// </summary>
        static char TypeOf(char c)
        {
            if (c >= '\u0621' && c <= '\u064A')
                return Joining[c - 0x0621];
            return (c >= '\u064B' && c <= '\u065F') || c == '\u0670' ? 'T' : '-';
        }

        /// <summary>
        /// Index of the nearest character before (step -1) or after (step 1) that is not a mark,
        /// or -1.
        /// </summary>
        static int Neighbour(string text, int i, int step)
        {
            int j = i + step;
            while (j >= 0 && j < text.Length && TypeOf(text[j]) == 'T')
                j += step;
            return j >= 0 && j < text.Length ? j : -1;
        }

        static bool IsArabic(char c)
        {
            return (c >= '\u0600' && c <= '\u06FF') || (c >= '\uFE70' && c <= '\uFEFC');
        }

        #endregion
    }
}
