/*
 * Pairs a file name with an expiration time.
 */
using LANRIVEX.Common.Bus;
using System;
using System.Security.Cryptography;

namespace WELMEREL.Contract.Commands.Projects
{
    /// <summary>
    /// Marked Obsolete, so each use is flagged at build time. ForbidExpiration is not nullable, so
    /// if unassigned it is DateTime.MinValue.
    /// </summary>
    [Obsolete]
    public class ApplyProjectFileForbidCommand : Command
    {
        /// <summary>
        /// 文件名（不含路径）
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 权限有效期
        /// </summary>
        public DateTime ForbidExpiration { get; set; }
    }
}
