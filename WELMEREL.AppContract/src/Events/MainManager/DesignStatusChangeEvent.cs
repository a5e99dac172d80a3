/*
 * An event that reports whether design mode is on, stamped with a time the caller supplies.
 */
using System;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.MainManager
{
    /// <summary>
    /// 设计状态发生变化事件
    /// </summary>
    public class DesignStatusChangeEvent : Event
    {
        /// <summary>
        /// 设计状态：true=正在设计,false=其他
        /// </summary>
        public bool DesignStatus { get; set; }

        /// <summary>
        /// The timestamp is passed in by the caller rather than taken from DateTime.Now.
        /// </summary>
        public DesignStatusChangeEvent(bool designStatus, DateTime dateTime)
        {
            DesignStatus = designStatus;
            DateTime = dateTime;
        }
    }
}
