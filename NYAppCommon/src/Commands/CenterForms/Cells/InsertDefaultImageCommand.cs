using LANRIVEX.Common.Bus;

namespace NYAppCommon.Commands.CenterForms.Cells
{
    /// <summary>
    /// 插入默认图片
    /// </summary>
    public class InsertDefaultImageCommand : Command
    {
        /// <summary>
        /// 图片类型
        /// </summary>
        public enum ImageType
        {
            /// <summary>
            /// 实心箭头
            /// </summary>
            Sjx,
            /// <summary>
            /// 空心箭头
            /// </summary>
            Yx,
            /// <summary>
            /// 方向箭头
            /// </summary>
            Fx,
        }

        /// <summary>
        /// Picks which of the built-in images gets inserted. Its default value is Sjx, the first
        /// member of the enum.
        /// </summary>
        public ImageType Image { get; set; }
    }
}
