using System;

namespace LANRIVEX.Common.Bus
{
    /// <summary>
    /// 事件基类
    /// </summary>
    public class Event
    {
        /// <summary>
        /// 事件发生时间
        /// </summary>
        public DateTime DateTime { get; set; }
    }
}
