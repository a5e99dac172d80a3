/*
 * Mutable holders for two values: XTuple lets both items be replaced after construction, while
 * XKeyValuePair fixes its key at construction and lets only the value change.
 */
namespace LANRIVEX.Common.Models
{
    /// <summary>
    /// 可修改的二元组
    /// </summary>
    public class XTuple<T1, T2>
    {
        public XTuple()
        {
        }

        public XTuple(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }

        public T1 Item1 { get; set; }

        public T2 Item2 { get; set; }
    }

    /// <summary>
    /// 值可修改的键值对
    /// </summary>
    public class XKeyValuePair<TKey, TValue>
    {
        public XKeyValuePair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; }

        public TValue Value { get; set; }
    }
}
