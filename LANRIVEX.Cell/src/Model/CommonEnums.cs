using System;

namespace LANRIVEX.Cell.Model
{
    /// <summary>
    /// 单元格内容水平垂直对齐方式
    /// </summary>
    [Flags]
    public enum Align
    {
        /// <summary>
        /// 水平居左
        /// </summary>
        Left = 0x0001,

        /// <summary>
        /// 水平居右
        /// </summary>       
        Right = 0x0002,

        /// <summary>
        /// 水平居中
        /// </summary>
        Center = 0x0004,

        /// <summary>
        /// 垂直居上
        /// </summary>
        Top = 0x0008,

        /// <summary>
        /// 垂直居下
        /// </summary>
        Bottom = 0x0010,

        /// <summary>
        /// 垂直居中
        /// </summary>
        Middle = 0x0020,
    }

    /// <summary>
    /// 字体装饰类型
    /// </summary>
    [Flags]
    public enum FontStyle
    {
        /// <summary>
        /// 加粗
        /// </summary>
        Bold = 2,

        /// <summary>
        /// 斜体
        /// </summary>
        Italic = 4,

        /// <summary>
        /// 下划线
        /// </summary>
        UnderLine = 8,

        /// <summary>
        /// 删除线
        /// </summary>
        DeleteLine = 16
    }

    /// <summary>
    /// 单元格输入类型
    /// </summary>
    public enum InputType
    {
        /// <summary>
        /// 默认输入
        /// </summary>
        Default = 0,

        /// <summary>
        /// 不允许输入,禁止光标进入
        /// </summary>
        NoControl = 1,

        /// <summary>
        /// 银行数字类
        /// </summary>
        Number = 2,

        /// <summary>
        /// 整数型
        /// </summary>
        Integer = 3,

        /// <summary>
        /// 电话型，只要是数字就可以
        /// </summary>
        Phone = 4,

        /// <summary>
        /// 只读
        /// </summary>
        ReadOnly=5,
    }

    /// <summary>
    /// 粘贴类型
    /// </summary>
    public enum PasteType
    {
        /// <summary>
        /// 粘贴所有
        /// </summary>
        All = 0,

        /// <summary>
        /// 仅公式
        /// </summary>
        Formula = 1,

        /// <summary>
        /// 仅数值和文本
        /// </summary>
        TextAndNumber = 2,

        /// <summary>
        /// 仅格式
        /// </summary>
        Format = 3,
    }

    /// <summary>
    /// 文本格式类型
    /// </summary>
    public enum TextStyle
    {
        /// <summary>
        /// 缺省
        /// </summary>
        Default = 1,

        /// <summary>
        /// 换行
        /// </summary>
        Wrap = 2,

        /// <summary>
        /// 省略
        /// </summary>
        Ellipsis = 3,

        /// <summary>
        /// 类似Excel里的井号
        /// </summary>
        Hashtag = 4
    }
}
