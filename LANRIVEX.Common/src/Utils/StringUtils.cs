/*
 * String helpers that mostly pass null through unchanged. CursorInsertText types text into
 * whichever control has focus by walking the active form's ActiveControl chain. It then either
 * replaces a text box's selection or feeds WM_CHAR to the control's own window procedure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace LANRIVEX.Common.Utils
{
    /// <summary>
    /// 字符串工具
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// Win32 character-input message number.
        /// </summary>
        private const int WM_CHAR = 0x0102;

        /// <summary>
        /// 在当前焦点控件的光标处输入文本
        /// </summary>
        public static void CursorInsertText(string text)
        {
            // The focus target is looked up again for each character, so an empty string does
            // nothing, and when no form or control is found that character is skipped.
            foreach (char c in text)
            {
                // 焦点控件由活动控件链找到（Mono 的 SendKeys 只发给活动窗体本身，没有窗口管理器时也没有活动窗体，且打不出非 ASCII 字符）
                Control control = Form.ActiveForm ?? Application.OpenForms.Cast<Form>().FirstOrDefault(m => m.TopLevel);
                while (control is ContainerControl container && container.ActiveControl != null)
                {
                    control = container.ActiveControl;
                }
                if (control is TextBoxBase box && box.Visible)
                {
                    // Setting SelectedText replaces any selection and leaves the caret after the
                    // inserted character, so successive characters land in order.
                    box.SelectedText = c.ToString();
                }
                else if (control != null)
                {
                    // 其他控件（如表格）：把字符消息交给它自己的窗口过程，如同键盘输入
                    object[] message = { Message.Create(control.Handle, WM_CHAR, (IntPtr)c, IntPtr.Zero) };
                    // WndProc is protected on Control, hence the reflection call; WParam carries
                    // the character code.
                    typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, message);
                }
            }
        }

        /// <summary>
        /// 截取 start 到 end（含）之间的字符，end 小于 start 时返回 null
        /// </summary>
        public static string CutByIndex(this string text, int start, int end)
        {
            if (text == null || end < start)
            {
                return null;
            }
            // end is inclusive: ("abcdef", 1, 3) gives "bcd"; indexes outside the string make
            // Substring throw.
            return text.Substring(start, end - start + 1);
        }

        /// <summary>
        /// 为 null 或空时返回替代值
        /// </summary>
        public static string IfNullOrEmptyThenBecome(string value, string replacement)
        {
            return string.IsNullOrEmpty(value) ? replacement : value;
        }

        public static bool IsNullOrWhiteSpace(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static string Join<T>(string separator, IEnumerable<T> values)
        {
            return string.Join(separator, values);
        }

        /// <summary>
        /// 左边 length 个字符，不足时返回整个字符串
        /// </summary>
        public static string Left(this string text, int length)
        {
            return text == null || text.Length <= length ? text : text.Substring(0, length);
        }

        public static string Trim(string text)
        {
            return text?.Trim();
        }

        /// <summary>
        /// 去掉末尾的指定字符串
        /// </summary>
        public static string TrimEnd(string text, string suffix)
        {
            // Removes only one trailing occurrence: ("a.txt.txt", ".txt") gives "a.txt".
            return text != null && text.EndsWith(suffix) ? text.Substring(0, text.Length - suffix.Length) : text;
        }

        /// <summary>
        /// 去掉所有空白字符（含全角空格、换行、制表符）
        /// </summary>
        public static string ClearSpaceAndMore(this string text)
        {
            return text == null ? null : new string(text.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// 清理节点名称：去掉首尾空白和控制字符（换行等）
        /// </summary>
        public static string NodeNameClear(this string name)
        {
            // Control characters are dropped anywhere in the name, not only at the ends, before
            // trimming, so "a\nb " becomes "ab".
            return name == null ? null : new string(name.Where(c => !char.IsControl(c)).ToArray()).Trim();
        }
    }
}
