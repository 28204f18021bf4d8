/*
 * Strips characters invalid in file names or paths, plus '%', '^' and '&', from a string: "a%b&c"
 * becomes "abc". Null input makes Regex.Replace throw.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace Cyvirex.Common.Tools
{
    public class PathTool
    {
        public static string RemoveIllegalCharactersFromString(string illegal)
        {
            string regex = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars()) + "%^&";
            Regex replaceRegex = new Regex(string.Format("[{0}]", Regex.Escape(regex)));
            illegal = replaceRegex.Replace(illegal, "");
            return illegal;
        }
    }
}
