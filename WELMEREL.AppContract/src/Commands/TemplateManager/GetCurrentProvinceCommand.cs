using LANRIVEX.Common.Bus;

namespace WELMEREL.AppContract.Commands.TemplateManager
{
    /// <summary>
    /// 获取当前使用的省份的指令
    /// 省份对应中国省份pid，非台账省份pid
    /// </summary>
    public class GetCurrentProvinceCommand:Command    {

        /// <summary>
        /// 返回省份pid值
        /// </summary>
        public int ReturnProvinceId { get; set; }

        /// <summary>
        /// 返回专业pid值
        /// -1表示安装 =7
        ///  0=通风空调=1
        ///  1=动力=2
        ///  2=电气=4
        /// </summary>
        public int ReturnProfessionId { get; set; }
    }
}
