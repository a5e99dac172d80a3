/*
 * Adds a named Li with cell bytes under a template info Uri and returns a ResultType.
 */
using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 追加个人Li
    /// </summary>
    public class AppendUserLiCommand : Command
    {
        public string MbInfoUri { get; set; }
        public string Name { get; set; }
        public byte[] CellContent { get; set; }

        public ResultType ReturnResult { get; set; }

        public enum ResultType
        {
            Success = 0,
            /// <summary>
            /// Implicitly 1, following Success = 0.
            /// </summary>
            MbInfoUriNotFind
        }

    }
}
