using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.GcYun
{
    /// <summary>
    /// Records an upload that is already done; FileUrl is where the file now lives.
    /// </summary>
    public class SaveUploadProjectPackageCommand : Command
    {
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName { get; set; }
        /// <summary>
        /// 文件大小（单位Byte）
        /// </summary>
        public int FileSize { get; set; }
        /// <summary>
        /// 上传包链接
        /// </summary>
        public string FileUrl { get; set; }
   }
}
