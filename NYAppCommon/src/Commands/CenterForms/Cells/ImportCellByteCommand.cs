using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 加载服务器上单据
    /// </summary>
    public class ImportCellByteCommand : Command
    {
        /// <summary>
        /// 获取或设置文件名
        /// </summary>
        public string FilePath { get; set; }
    }
}
