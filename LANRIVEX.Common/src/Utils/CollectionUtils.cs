/*
 * Null-tolerant wrappers over LINQ. HasLength, Any, Mapping and Average treat a null collection as
 * empty, and FindAll passes null through. GroupBy, Min, Sum and Intermingle defer to LINQ or List,
 * which throw on null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANRIVEX.Common.Utils
{
    /// <summary>
    /// 集合工具
    /// </summary>
    public static class CollectionUtils
    {
        /// <summary>
        /// 不为 null 且有元素
        /// </summary>
        public static bool HasLength<T>(this ICollection<T> list)
        {
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// 是否有满足条件的元素（集合为 null 时为 false）
        /// </summary>
        public static bool Any<T>(IEnumerable<T> source, Func<T, bool> predicate)
        {
            return source != null && Enumerable.Any(source, predicate);
        }

        /// <summary>
        /// 筛选满足条件的元素
        /// </summary>
        public static List<T> FindAll<T>(IEnumerable<T> source, Func<T, bool> predicate)
        {
            // Returns null rather than an empty list when source is null, unlike Mapping.
            return source?.Where(predicate).ToList();
        }

        /// <summary>
        /// 按键分组
        /// </summary>
        public static List<IGrouping<TKey, T>> GroupBy<T, TKey>(IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            return Enumerable.GroupBy(source, keySelector).ToList();
        }

        /// <summary>
        /// 打乱顺序（返回新列表，元素不变）
        /// </summary>
        public static List<T> Intermingle<T>(List<T> list)
        {
            // Copies the list first so the caller's list keeps its order.
            var result = new List<T>(list);
            var random = RandomUtils.CreateRandom();
            // Fisher–Yates shuffle from the back: each index i swaps with a random j in 0..i, so
            // for three items i=2 picks from 0–2 and then i=1 picks from 0–1, which makes all six
            // orders reachable.
            for (int i = result.Count - 1; i > 0; i--)
            {
                int j = random.Next(i + 1);
                T item = result[i];
                result[i] = result[j];
                result[j] = item;
            }
            return result;
        }

        /// <summary>
        /// 转换为新列表（集合为 null 时为空列表）
        /// </summary>
        public static List<TResult> Mapping<T, TResult>(IEnumerable<T> source, Func<T, TResult> selector)
        {
            return source == null ? new List<TResult>() : source.Select(selector).ToList();
        }

        /// <summary>
        /// 平均值，没有元素时为 null
        /// </summary>
        public static double? Average<T>(IEnumerable<T> source, Func<T, double> selector)
        {
            var values = Mapping(source, selector);
            // A null or empty source yields null here instead of the exception Enumerable.Average
            // throws on an empty sequence.
            return values.Count == 0 ? (double?)null : values.Average();
        }

        /// <summary>
        /// 最小值
        /// </summary>
        public static double Min<T>(IEnumerable<T> source, Func<T, double> selector)
        {
            // An empty source throws InvalidOperationException, and a null source throws
            // ArgumentNullException.
            return Enumerable.Min(source, selector);
        }

        /// <summary>
        /// 求和
        /// </summary>
        public static int Sum<T>(IEnumerable<T> source, Func<T, int> selector)
        {
            // Enumerable.Sum over int is checked, so a total beyond int.MaxValue throws
            // OverflowException.
            return Enumerable.Sum(source, selector);
        }

        /// <summary>
        /// 取字典值，键为 null 或不存在时返回默认值
        /// </summary>
        public static TValue GetDictionaryValue<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key)
        {
            // The null check matters for reference-type keys because Dictionary throws on a null
            // key; for value-type keys the check is always false.
            if (key == null || !dictionary.TryGetValue(key, out var value))
            {
                return default(TValue);
            }
            return value;
        }
    }
}
