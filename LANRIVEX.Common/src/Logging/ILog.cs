/*
 * Logging contract: an ILog records info messages and exceptions, and an ILogFactory hands one out
 * for each consuming type.
 */
using System;

namespace LANRIVEX.Common.Logging
{
    /// <summary>
    /// 日志
    /// </summary>
    public interface ILog
    {
        void Info(string message);

        void Error(Exception exception);
    }

    /// <summary>
    /// 日志工厂：每个使用者一个以其类型命名的日志
    /// </summary>
    public interface ILogFactory
    {
        ILog Create<T>();
    }
}
