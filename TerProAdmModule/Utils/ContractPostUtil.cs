using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TerProAdmModule.Utils
{
    public static class ContractPostUtil
    {
        /// <summary>
        /// The title of a post is the first line of its description that is not blank, trimmed;
        /// an RTF description is read as its document's text first.
        /// </summary>
        public static string GetTitleFromDescription(string description)
        {
            if (description == null)
                return null;

            var text = description.StartsWith(@"{\rtf", StringComparison.Ordinal) ? RtfToText(description) : description;
            return text.Split('\n').Select(line => line.Trim()).FirstOrDefault(line => line.Length > 0);
        }

        /// <summary>
        /// Reads the text of an RTF document: \par and \line break lines, \tab is a tab, \uN and
        /// \'hh are characters, and the font, colour and style tables, \* destinations and
        /// pictures give no text.
        /// </summary>
        static string RtfToText(string rtf)
        {
            var text = new StringBuilder();
            var groups = new Stack<(bool skip, int uc)>();
            bool skip = false;
            int uc = 1;
            // Characters still to pass over as the fallback of the last \uN.
            int fallback = 0;

            void Append(char c)
            {
                if (fallback > 0)
                    fallback--;
                else if (!skip)
                    text.Append(c);
            }

            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    groups.Push((skip, uc));
                    fallback = 0;
                }
                else if (c == '}')
                {
                    (skip, uc) = groups.Pop();
                    fallback = 0;
                }
                else if (c != '\\')
                {
                    if (c != '\r' && c != '\n')
                        Append(c);
                }
                else if (rtf[++i] == '\'')
                {
                    Append((char)Convert.ToInt32(rtf.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else if (rtf[i] == '*')
                {
                    skip = true;
                }
                else if (!char.IsAsciiLetter(rtf[i]))
                {
                    if (rtf[i] == '\\' || rtf[i] == '{' || rtf[i] == '}')
                        Append(rtf[i]);
                }
                else
                {
                    int start = i;
                    while (i < rtf.Length && char.IsAsciiLetter(rtf[i]))
                        i++;
                    var word = rtf.Substring(start, i - start);
                    int numberStart = i;
                    if (i < rtf.Length && rtf[i] == '-')
                        i++;
                    while (i < rtf.Length && char.IsAsciiDigit(rtf[i]))
                        i++;
                    int.TryParse(rtf.AsSpan(numberStart, i - numberStart), out int number);
                    // A space ends the control word and is part of it; anything else is read next.
                    if (i == rtf.Length || rtf[i] != ' ')
                        i--;

                    switch (word)
                    {
                        case "par":
                        case "line":
                            Append('\n');
                            break;
                        case "tab":
                            Append('\t');
                            break;
                        case "u":
                            Append((char)(number < 0 ? number + 65536 : number));
                            fallback = uc;
                            break;
                        case "uc":
                            uc = number;
                            break;
                        case "fonttbl":
                        case "colortbl":
                        case "stylesheet":
                        case "pict":
                            skip = true;
                            break;
                    }
                }
            }
            return text.ToString();
        }
    }
}
