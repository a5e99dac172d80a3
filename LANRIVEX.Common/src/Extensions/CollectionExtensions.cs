/*
 * Thin wrappers over LINQ that mostly return a new List<T> instead of a lazy sequence, so the
 * source is enumerated once, at call time. The sorting methods use LINQ's stable sort, so equal
 * keys keep their input order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANRIVEX.Common.Utils;

namespace LANRIVEX.Common.Extensions
{
    /// <summary>
    /// 集合扩展方法
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// 第一个满足条件的元素，没有时为默认值
        /// </summary>
        public static T XFind<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            // For value types, a missing match can't be told apart from a match equal to default,
            // e.g. 0 for int.
            return Enumerable.FirstOrDefault(source, predicate);
        }

        public static bool XAny<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return Enumerable.Any(source, predicate);
        }

        public static List<T> XFindAll<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return Enumerable.Where(source, predicate).ToList();
        }

        /// <summary>
        /// 升序排序后的新列表
        /// </summary>
        public static List<T> OrderByAsc<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            return Enumerable.OrderBy(source, keySelector).ToList();
        }

        /// <summary>
        /// 降序排序后的新列表
        /// </summary>
        public static List<T> OrderByDesc<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            return Enumerable.OrderByDescending(source, keySelector).ToList();
        }

        /// <summary>
        /// 按两个键排序后的新列表，asc 为 true 表示升序
        /// </summary>
        public static List<T> OrderBy<T, TKey1, TKey2>(this IEnumerable<T> source, Func<T, TKey1> keySelector1, bool asc1, Func<T, TKey2> keySelector2, bool asc2)
        {
            // The second key only breaks ties in the first, e.g. department ascending and then
            // salary descending within each department.
            var sorted = asc1 ? Enumerable.OrderBy(source, keySelector1) : Enumerable.OrderByDescending(source, keySelector1);
            return (asc2 ? sorted.ThenBy(keySelector2) : sorted.ThenByDescending(keySelector2)).ToList();
        }

        public static T FirstOrDefault<T>(this IEnumerable<T> source)
        {
            // Enumerable is called explicitly because source.FirstOrDefault() here would bind to
            // this same method and recurse forever.
            return Enumerable.FirstOrDefault(source);
        }

        /// <summary>
        /// 前 count 个元素组成的新列表
        /// </summary>
        public static List<T> Take<T>(this IEnumerable<T> source, int count)
        {
            // Enumerable is named for the same reason. A count of zero or less gives an empty
            // list; a count beyond the length gives every element.
            return Enumerable.Take(source, count).ToList();
        }

        public static List<TResult> Mapping<T, TResult>(this IEnumerable<T> source, Func<T, TResult> selector)
        {
            return CollectionUtils.Mapping(source, selector);
        }
    }
}
