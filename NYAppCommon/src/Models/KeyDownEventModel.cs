using System;

namespace NYAppCommon.Models
{
    /// <summary>
    /// 表格按键信息
    /// </summary>
    public class KeyDownEventModel
    {
        /// <summary>
        /// 组合键，取值与表格控件的shift参数相同
        /// </summary>
        [Flags]
        public enum CtrlKeyType
        {
            None = 0,
            Shift = 1,
            Ctrl = 2,
            Alt = 4,
        }

        /// <summary>
        /// 按下的键
        /// </summary>
        public int KeyCode { get; set; }

        /// <summary>
        /// 同时按下的组合键
        /// </summary>
        public CtrlKeyType CtrlKey { get; set; }
    }
}
