using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.DratebexApi.Table
{
    /// <summary>
    /// 申请上传新增和修改的Lis
    /// </summary>
    public class ApplyUploadLiesCommand : Command
    {
        /// <summary>
        /// Same fields as the other upload-grant results, but a separate type.
        /// </summary>
        public Result ReturnResult { get; set; }

        /// <summary>
        /// Policy and Signature must be sent together with AccessId when the upload is made.
        /// </summary>
        public class Result
        {
            /// <summary>
            /// access key id，用于构造上传请求时的签名
            /// </summary>
            public string AccessId { get; set; }

            /// <summary>
            /// 存储空间名称，上传目标存储空间的名称，必须使用该名称创建OSSClient实例，然后才能向其发起上传请求。
            /// </summary>
            public string Bucket { get; set; }

            /// <summary>
            /// 服务器所在地域，首页存储的区域
            /// </summary>
            public string Region { get; set; }

            /// <summary>
            /// policy规定了请求的表单域的合法性，用于避免上传到非法文件。
            /// </summary>
            public string Policy { get; set; }

            /// <summary>
            /// signature是对Policy签名后的字符串，用于验证请求的合法性。
            /// </summary>
            public string Signature { get; set; }

            /// <summary>
            /// 文件的相对路径
            /// </summary>
            public string Path { get; set; }
        }
    }
}
