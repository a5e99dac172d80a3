using System;
using System.ComponentModel;

namespace LANRIVEX.Cell.Models
{
    /// <summary>
    /// 单元格类型
    /// </summary>
    public enum CellType
    {
        /// <summary>
        /// 通用类型
        /// </summary>
        Common = 0,

        /// <summary>
        /// 按钮
        /// </summary>
        Button = 1,

        /// <summary>
        /// 单选框
        /// </summary>
        Radio = 2,

        /// <summary>
        /// 下拉列表
        /// </summary>
        DropDownList = 3,

        /// <summary>
        /// 复选框
        /// </summary>
        CheckBox = 4,
        
        /// <summary>
        /// 数字文本框
        /// </summary>
        NumberUpDown = 5,

        /// <summary>
        /// 下拉按钮
        /// </summary>
        DropDownWindows = 6,

        /// <summary>
        /// 图片
        /// </summary>
        Image=7,

        /// <summary>
        /// 质量和关键检验点
        /// </summary>
        Qcr=8,
    }

    /// <summary>
    /// 表格线类型
    /// </summary>
    public enum GridLineType
    {
        /// <summary>
        /// 无线
        /// </summary>
        None = 1,

        /// <summary>
        /// 小实线
        /// </summary>
        SmallLine = 2,

        /// <summary>
        /// 中实线
        /// </summary>
        MiddleLine = 3,

        /// <summary>
        /// 大实线
        /// </summary>
        BigLine = 4,

        /// <summary>
        /// 虚线
        /// </summary>
        DashLine = 5,

        /// <summary>
        /// 点线
        /// </summary>
        DottedLine = 6,

        /// <summary>
        /// 点划线
        /// </summary>
        DottedDashLine = 7,
    }

    /// <summary>
    /// 边界线类型
    /// </summary>
    public enum GridLineBorderType
    {
        /// <summary>
        /// 全部
        /// </summary>
        All=0,

        /// <summary>
        /// 选择区域外边框
        /// </summary>
        AreaBorder = 1,

        /// <summary>
        /// 区域左边框
        /// </summary>
        CellLeftBorder = 2,

        /// <summary>
        /// 区域右边框
        /// </summary>
        CellRightBorder = 3,

        /// <summary>
        /// 区域顶部边框
        /// </summary>
        CellTopBorder = 4,

        /// <summary>
        /// 区域底部边框
        /// </summary>
        CellBottomBorder = 5,
    }

    /// <summary>
    /// 单元格水平对齐方式
    /// </summary>
    public enum HAlign
    {
        /// <summary>
        /// 水平居左
        /// </summary>
        [Description("水平居左")]
        Left = 1,

        /// <summary>
        /// 水平居中
        /// </summary>
        [Description("水平居中")]
        Center=2,

        /// <summary>
        /// 水平居右
        /// </summary>
        [Description("水平居右")]
        Right=3,
    }

    /// <summary>
    /// 单元格垂直对齐方式
    /// </summary>
    public enum VAlign
    {
        /// <summary>
        /// 垂直居上
        /// </summary>
        [Description("垂直居上")]
        Top=1,

        /// <summary>
        /// 垂直居中
        /// </summary>
        [Description("垂直居中")]
        Middle=2,

        /// <summary>
        /// 垂直居下
        /// </summary>
        [Description("垂直居下")]
        Bottom=3,
    }

    /// <summary>
    /// 变量类型
    /// </summary>
    public enum VarType
    {
        /// <summary>
        /// 浮点
        /// </summary>
        Float=0,

        /// <summary>
        /// 字符串
        /// </summary>
        String=1,

        /// <summary>
        /// 单元格
        /// </summary>
        Cell=2,

        /// <summary>
        /// 区域
        /// </summary>
        Area=3,

        /// <summary>
        /// 其他
        /// </summary>
        Various=4,
    }
}
