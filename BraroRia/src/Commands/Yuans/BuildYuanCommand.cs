/*
 * Command that carries everything needed to build an original construction record table, and that
 * also holds the result. The inputs are the project info (name, sort number and cell content),
 * delegates for the fbfx name, number, single-item name and path, a map of capacities to parts,
 * the record table's name and content, random-fill digit settings, a check-record format, a
 * SplitCell flag and an output mode. The result goes in ReturnCellContent, which is a byte array
 * like the input contents.
 */
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using BraroRia.Models;
using BraroRia.Utils;
using System.Collections.Generic;
using AxCELL50Lib;
using System.Windows.Forms;
using BraroRia.Formulas;
using static BraroRia.Commands.Yuans.BuildYuanCommand;

namespace BraroRia.Commands.Yuans
{
    /// <summary>
    /// 生成原表
    /// </summary>
    public class BuildYuanCommand : Command
    {
        public AxCell Cell { get; set; }

        /// <summary>
        /// 工序名称
        /// </summary>
        public string ProjectInfoName { get; set; }

        /// <summary>
        /// Sort position of the project info item, given as a plain int with no range enforced
        /// here.
        /// </summary>
        public int ProjectInfoSortNo { get; set; }

        /// <summary>
        /// 工程信息的单元格文件内容
        /// </summary>
        public byte[] ProjectInfoCellContent { get; set; }

        /// <summary>
        /// 分部分项名称
        /// </summary>
        public XFunc<string> GetProjectInfoFbfxName { get; set; }

        /// <summary>
        /// 分部分项编号
        /// </summary>
        public XFunc<string> GetProjectInfoFbfxNumber { get; set; }

        public XFunc<string> GetProjectInfoFbfxBuZiName { get; set; }
        /// <summary>
        /// Returns the fbfx path as an array of strings when invoked.
        /// </summary>
        public XFunc<string[]> GetProjectInfoFbfxPath { get; set; }

        /// <summary>
        /// Each key maps to an array of strings, so one key can list several parts; duplicate keys
        /// are impossible because this is a dictionary.
        /// </summary>
        public Dictionary<string, string[]> CapacityAndParts { get; set; }

        /// <summary>
        /// 施工原始记录表名称
        /// </summary>
        public string YuanName { get; set; }

        /// <summary>
        /// 施工原始记录表的单元格文件内容
        /// </summary>
        public byte[] YuanCellContent { get; set; }

        /// <summary>
        /// 随机数字 --> 随机小数保留位数
        /// </summary>
        public int RandomDecimalDigits { get; set; }

        /// <summary>
        /// 合格点小于2个 --> 随机小数保留位数
        /// </summary>
        public int Less2RandomDecimalDigits { get; set; }

        /// <summary>
        /// 是否自动填充检验记录
        /// </summary>
        public bool AutoFillRandom { get; set; }

        /// <summary>
        /// 检验记录格式化内容
        /// </summary>
        public string JianCheckRecordFormatContent { get; set; }

        public bool SplitCell { get; set; }

        /// <summary>
        /// Selects one of WriteOriginal, WriteTongShang or MergeCell; an unset property defaults to
        /// WriteOriginal, the enum's zero value.
        /// </summary>
        public YuanSameProjectOutputMode SameProjectOutputMode { get; set; }

        /// <summary>
        /// 返回的单元格文件内容
        /// </summary>
        public byte[] ReturnCellContent { get; set; }
    }
}
