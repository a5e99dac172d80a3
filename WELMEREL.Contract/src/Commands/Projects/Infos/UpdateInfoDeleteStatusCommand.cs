/*
 * Sets a flag and an optional timestamp on one project row.
 */
using System;
using LANRIVEX.Common.Bus;

namespace WELMEREL.Contract.Commands.Projects.Infos
{
    /// <summary>
    /// 更新表格删除标志
    /// </summary>
    public class UpdateInfoDeleteStatusCommand : Command
    {
        /// <summary>
        /// 项目库文件
        /// </summary>
        public string DbPath { get; set; }

        /// <summary>
        /// 目录和表格ID
        /// </summary>
        public string Id { get; set; }

        public bool DeleteStatus { get; set; }

        /// <summary>
        /// Nullable and independent of DeleteStatus, so true with a null time is as valid here as
        /// false with a time.
        /// </summary>
        public DateTime? DeleteDateTime { get; set; }
    }
}
