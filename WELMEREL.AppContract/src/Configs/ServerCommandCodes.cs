namespace WELMEREL.AppContract.Configs
{
    /// <summary>
    /// 应用的服务器指令代码
    /// 这是应用服务器的推送内容的指令代码，也是本地应用的要求服务器应用要做的事情的指令代码
    /// </summary>
    public class ServerCommandCodes
    {
        /// <summary>
        /// 代表驱逐
        /// </summary>
        public static readonly string BeOut = "BeOut";

        /// <summary>
        /// 代表弹窗
        /// </summary>
        public static readonly string PopUpMessage = "PopUpMessage";

        /// <summary>
        /// 代表弹窗口
        /// </summary>
        public static readonly string PopUpWindows = "PopUpWindows";

        /// <summary>
        /// 打开网址
        /// </summary>
        public static readonly string OpenUrl = "OpenUrl";

        /// <summary>
        /// 更新用户状态
        /// </summary>
        public static readonly string UpdateUserState = "UpdateUserState";
    }
}
