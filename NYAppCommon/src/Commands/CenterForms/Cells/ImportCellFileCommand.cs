using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 加载本机上单据
    /// </summary>
    public class ImportCellFileCommand : Command
    {
        /// <summary>
        /// 获取或设置文件名
        /// </summary>
        public string FilePath { get; set; }
    }
}
