/*
 * An event naming which left-side page became visible, timestamped when it is created.
 */
using System;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.MainManager
{
    /// <summary>
    /// 主窗体管理器-切换左侧标签页事件
    /// </summary>
    public class LeftTabChangeEvent : Event
    {
        /// <summary>
        /// There are three pages, and since no values are assigned, Project is 0, Trash 1 and
        /// UserFile 2.
        /// </summary>
        public enum Page
        {
            /// <summary>
            /// 工程管理
            /// </summary>
            Project,
            /// <summary>
            /// 废纸篓
            /// </summary>
            Trash,
            /// <summary>
            /// 表管理
            /// </summary>
            UserFile
        }

        public Page VisiblePage { get; set; }

        public LeftTabChangeEvent(Page visiblePage)
        {
            VisiblePage = visiblePage;
            // Sets the inherited DateTime to local time when the event is built.
            DateTime = DateTime.Now;
        }
    }
}
