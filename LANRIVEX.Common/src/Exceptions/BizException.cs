/*
 * Adds nothing to Exception; the constructor passes the message straight through.
 */
using System;

namespace LANRIVEX.Common.Exceptions
{
    /// <summary>
    /// 业务异常：消息直接展示给用户
    /// </summary>
    public class BizException : Exception
    {
        public BizException(string message) : base(message)
        {
        }
    }
}
