using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 显示导入Excel的对话框
    /// </summary>
    public class ImportExcelCommand : Command
    {
        /// <summary>
        /// 获取或设置文件名
        /// </summary>
        public string FilePath { get; set; }
    }
}
