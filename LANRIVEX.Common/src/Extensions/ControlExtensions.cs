/*
 * Runs a delegate on the thread that owns a control: when InvokeRequired is true the call is
 * marshalled through Control.Invoke and blocks until it finishes, otherwise it runs directly on
 * the calling thread.
 */
using System;
using System.Windows.Forms;

namespace LANRIVEX.Common.Extensions
{
    /// <summary>
    /// 控件扩展方法：在界面线程上执行
    /// </summary>
    public static class ControlExtensions
    {
        public static void Invoke(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                // The Delegate cast binds this call to Control.Invoke(Delegate), not back to this
                // extension.
                control.Invoke((Delegate)action);
            }
            else
            {
                action();
            }
        }

        public static T Invoke<T>(this Control control, Func<T> func)
        {
            if (control.InvokeRequired)
            {
                return (T)control.Invoke((Delegate)func);
            }
            return func();
        }
    }
}
