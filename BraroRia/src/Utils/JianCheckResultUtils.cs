/*
 * Converts between a check-record format holding the tags {总数}, {合格数}, {不合格数} and {合格率} and filled
 * record text in which each tag became a number. GetFormatTagList lists a format's tags in order.
 * Both public methods then pair those tags with the numbers of a text, one by one from left to
 * right. GetCheckRecordFromOldContent puts the tags back in place of the numbers, and
 * GetNumberFromContent reads the numbers out as values.
 */
using System;
using System.Text.RegularExpressions;
using LANRIVEX.Common.Delegates;
using LANRIVEX.Common.Extensions;
using System.Collections.Generic;
using LANRIVEX.Common.Models;

namespace BraroRia.Utils
{
    class JianCheckResultUtils
    {
        public const string FORMAT_ZS = "{总数}";
        public const string FORMAT_HGS = "{合格数}";
        public const string FORMAT_BHGS = "{不合格数}";
        public const string FORMAT_HGL = "{合格率}";

        /// <summary>
        /// Returns the tag that starts earliest at or after startIndex, together with its position,
        /// or null when no tag remains.
        /// </summary>
        private static XTuple<int, string> GetNextFormat(string content, int startIndex)
        {
            var tags = new List<XTuple<int, string>>
            {
                new XTuple<int, string>(content.IndexOf(FORMAT_ZS, startIndex), FORMAT_ZS),
                new XTuple<int, string>(content.IndexOf(FORMAT_HGS, startIndex), FORMAT_HGS),
                new XTuple<int, string>(content.IndexOf(FORMAT_BHGS, startIndex), FORMAT_BHGS),
                new XTuple<int, string>(content.IndexOf(FORMAT_HGL, startIndex), FORMAT_HGL),
            };
            return tags.FindAll(m => m.Item1 >= 0).OrderByAsc(m => m.Item1).FirstOrDefault();
        }

        /// <summary>
        /// Collects tags in the order they appear, repeats included: "共{总数}处合格{合格数}处" gives {总数}
        /// then {合格数}. Scanning resumes after each found tag, so one occurrence is never counted
        /// twice. An empty format gives null.
        /// </summary>
        private static List<string> GetFormatTagList(string checkRecordFormat)
        {
            if (string.IsNullOrEmpty(checkRecordFormat))
                return null;
            var tagList = new List<string>();
            var i = 0;
            while (true)
            {
                var nextTag = GetNextFormat(checkRecordFormat, i);
                if (nextTag == null)
                    break;
                tagList.Add(nextTag.Item2);
                i = nextTag.Item1 + nextTag.Item2.Length;
            }
            return tagList;
        }

        /// <summary>
        /// Matches an optional minus, digits and an optional fraction; "合格率92.5%" gives index 3 and
        /// "92.5".
        /// </summary>
        private static XTuple<int, string> FindNextNumber(string content)
        {
            if (!string.IsNullOrEmpty(content))
            {
                var m = Regex.Match(content, @"-?\d+(?:\.\d+)?");
                if (m.Success)
                {
                    return new XTuple<int, string>(m.Index, m.Value);
                }
            }
            return null;
        }

        /// <summary>
        /// Each tag in turn replaces the first number still in the text. For the format
        /// "检查{总数}处，合格率{合格率}%", the text "检查10处，合格率90%" becomes "检查{总数}处，合格率{合格率}". Tags hold no
        /// digits, so a later search passes over them. Tags left after the numbers run out are
        /// dropped, extra numbers stay, and an empty format returns the text unchanged.
        /// </summary>
        public static string GetCheckRecordFromOldContent(string checkRecordFormat, string oldContent)
        {
            var tagList = GetFormatTagList(checkRecordFormat);
            if (tagList == null || tagList.Count == 0)
                return oldContent;
            var remainingText = oldContent;
            foreach (var tag in tagList)
            {
                var next = FindNextNumber(remainingText);
                if (next == null)
                    break;
                var textBefore = remainingText.Substring(0, next.Item1);
                var textAfter = remainingText.Substring(next.Item1 + next.Item2.Length);
                if (tag == FORMAT_HGL)
                    textAfter = textAfter.TrimStart(new[] { '%' });
                remainingText = textBefore + tag + textAfter;
            }
            return remainingText;
        }

        /// <summary>
        /// 从原始内容中获取相关数字
        /// </summary>
        /// <param name="checkRecordFormat"></param>
        /// <param name="content"></param>
        /// <param name="checkAmount"></param>
        /// <param name="passAmount"></param>
        /// <param name="noPassAmount"></param>
        /// <param name="passRatePercent"></param>
        public static void GetNumberFromContent(string checkRecordFormat, string content, out double? checkAmount, out double? passAmount, out double? noPassAmount, out int? passRatePercent)
        {
            checkAmount = null;
            passAmount = null;
            noPassAmount = null;
            passRatePercent = null;
            var tagList = GetFormatTagList(checkRecordFormat);
            if (tagList == null || tagList.Count == 0)
                return;
            // The text before the first '{' must begin the content. Otherwise every output stays
            // null. It is then skipped, so a digit in it is not read as a value.
            if (checkRecordFormat.IndexOf('{') != -1)
            {
                var index = checkRecordFormat.IndexOf('{');
                var header = checkRecordFormat.Substring(0, index);
                if (!content.StartsWith(header))
                    return;
                content = content.Substring(header.Length);
            }
            // Example: for the format "共{总数}点" and the content "共20点", the header "共" is removed
            // first and then 20 is read as checkAmount.
            var remainingText = content;
            // Unlike GetCheckRecordFromOldContent, this loop drops the text read so far after each
            // number, so each tag takes the next number to the right.
            foreach (var tag in tagList)
            {
                var next = FindNextNumber(remainingText);
                if (next == null)
                    break;
                switch (tag)
                {
                    // A repeated tag keeps its first value; each later copy still uses up a
                    // number.
                    case FORMAT_ZS:
                        if (!checkAmount.HasValue)
                            checkAmount = Double.Parse(next.Item2);
                        break;
                    case FORMAT_HGS:
                        if (!passAmount.HasValue)
                            passAmount = Double.Parse(next.Item2);
                        break;
                    case FORMAT_BHGS:
                        if (!noPassAmount.HasValue)
                            noPassAmount = Double.Parse(next.Item2);
                        break;
                    case FORMAT_HGL:
                        // The rate is rounded up, so "92.3" gives 93.
                        if (!passRatePercent.HasValue)
                            passRatePercent = Convert.ToInt32(Math.Ceiling(Double.Parse(next.Item2)));
                        break;
                    default:
                        // GetFormatTagList yields only the four format constants, so this branch
                        // is not reached.
                        throw new ArgumentOutOfRangeException("formatTag");
                }
                remainingText = remainingText.Substring(next.Item1 + next.Item2.Length);
            }
        }
    }
}
