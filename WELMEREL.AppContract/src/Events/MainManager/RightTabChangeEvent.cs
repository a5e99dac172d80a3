/*
 * An event naming which right-side manager page became visible, timestamped when it is created.
 */
using System;
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Events.MainManager
{
    public class RightTabChangeEvent : Event
    {
        /// <summary>
        /// The values are implicit: Template 0, SystemTemplate 1, UserTemplate 2, TemplateFile 3.
        /// </summary>
        public enum Page
        {
            /// <summary>
            /// 模板管理器
            /// </summary>
            Template,
            /// <summary>
            /// 系统模板管理器
            /// </summary>
            SystemTemplate,
            /// <summary>
            /// 用户模板管理器
            /// </summary>
            UserTemplate,
            /// <summary>
            /// 标准表文件管理器（未来）
            /// </summary>
            TemplateFile
        }

        public Page VisiblePage { get; set; }

        public RightTabChangeEvent(Page visiblePage)
        {
            VisiblePage = visiblePage;
            // The inherited DateTime is set to local time here, not passed in.
            DateTime = DateTime.Now;
        }
    }
}
