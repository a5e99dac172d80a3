using System.Collections.Generic;

namespace BraroRia
{
    /// <summary>
    /// Link codes are lower-case strings that are compared as text, so "e12" and "E12" are
    /// different codes.
    /// </summary>
    public class LinkCodes
    {
        /// <summary>
        /// 表格自动用的验收记录的朕数据按编号，
        /// 
        /// {fill-tags - {
        ///                   data-key - ("E1" + part)
        ///                   tags - ids}"} 
        /// </summary>
        public static readonly List<string> AutoFillTagIds = new List<string>()
        {
            "e12", // 施工单位检查评定结果(方法1)
            "e40101", "e40102", // 单位工程竣工验收记录表
            "e40301", "e40302", "e40303", "e40304", "e40305", "e40306", "e40307", "e40308", // 分部工程质量验收记录表
            "e40401", "e40402", // 单位工程综合质量验收记录表
            "e901", "e902", // 报验
            
            // 特殊的链接，不验证标签
            "e3", // 施工依据，检验批用
        };

        /// <summary>
        /// 不生效的编码
        /// </summary>
        public static readonly List<string> InvalidCodes = new List<string>()
        {
            "a114", //国家基础项目（报验）
        };

        /// <summary>
        /// 特殊的简约s类联编号
        /// </summary>
        public class SpecialSNotes
        {
            /// <summary>
            /// 包括报验
            /// </summary>
            public const string E1 = "e1"; // { v.1}

            /// <summary>
            /// 施工依据按用
            /// </summary>
            public const string E3 = "e3";

            /// <summary>
            /// 评定结果
            /// </summary>
            public const string E13 = "e13";
        }

        /// <summary>
        /// 信息化编号
        /// </summary>
        public class InfoNum
        {
            /// <summary>
            /// Link codes for the information numbers of the Hebei municipal scheme. They are read
            /// with the variables in CellVars.InfoNumberVars.HeBeiShiZheng.
            /// </summary>
            public class HeBeiShiZheng
            {
                /// <summary>
                /// 公共编号
                /// eg:冀建建(市政)建筑工程统一表格-01.01.03-WY-施A011-J393 {fenbu-zifenbu}
                /// </summary>
                public const string Common = "e70302";

                /// <summary>
                /// 检验批编号
                /// eg:冀建建(市政)建筑工程统一表格-01.01.03-WY-施A011-J393 {fenbu-zifenbu}
                /// </summary>
                public const string Jian = "e70303";
            }

            /// <summary>
            /// Link code for the construction-file number of the Beijing scheme. It pairs with
            /// CellVars.InfoNumberVars.BeiJingFangJian.Shi.
            /// </summary>
            public class BeiJingFangJian
            {
                /// <summary>
                /// 施工资料编码
                /// eg:T0102-JA01
                /// </summary>
                public const string Shi = "e70402";
            }

            /// <summary>
            /// Link code for the construction-file number of the Beijing municipal scheme. It pairs
            /// with CellVars.InfoNumberVars.BeiJingShiZheng.Shi.
            /// </summary>
            public class BeiJingShiZheng
            {
                /// <summary>
                /// 施工资料编码
                /// eg:"DA020203-JA402" 分部-子分部-序号
                /// </summary>
                public const string Shi = "e70502";
            }

            /// <summary>
            /// Link codes e70101 to e70114 for the Yunnan numbering scheme. Each comment gives the
            /// shape of the number that the code produces.
            /// </summary>
            public class YunNanFangJian
            {
                /// <summary>
                /// 分部  C-tb-B-B__-PJ01
                /// eg:B {fenbu}
                /// </summary>
                public const string FenBu = "e70101";

                /// <summary>
                /// 子分部  C-tb-B-B__-PJ01
                /// eg:B {fenbu-zifenbu}
                /// </summary>
                public const string ZhiFenBu = "e70102";

                /// <summary>
                /// 分项  C-AA-B01-A01
                /// eg:A {fenbu-fenxiang}
                /// </summary>
                public const string FenXiang = "e70103";

                /// <summary>
                /// 检验批  C-AA-B01-A01
                /// eg:01-01-001 {fenbu-zifenbu-jian-序号}
                /// </summary>
                public const string Jian = "e70104";

                /// <summary>
                /// 监理1 C-JL-A-A__-2019-001
                /// eg:A-11 {A对应表格编码-类别-序号}
                /// </summary>
                public const string JianLi1 = "e70105";
        
                /// <summary>
                /// 监理2 C-JL-A-A__-2019-001
                /// eg:A-11-001 {A对应表格编码-类别-序号-001}
                /// </summary>
                public const string JianLi2 = "e70106";
        
                /// <summary>
                /// 质控部总 A—XXXX—XXX
                /// eg: A-ZKB-XXXX-003 {A对应表格编码}
                /// </summary>
                public const string ZhiKong = "e70107";

                /// <summary>
                /// 技术部 A—XXXX—XXX
                /// eg: A-ZKB-XXXX-003 {A对应表格编码}
                /// </summary>
                public const string JiShu = "e70108";

                /// <summary>
                /// 测量工程部 A—XXXX—XXX
                /// eg: A-TBC-XXXX-003 {A对应表格编码}
                /// </summary>
                public const string CeLiang = "e70109";

                /// <summary>
                /// 物资设备部 A—XXXX—XXX
                /// eg: A-ZKB-XXXX-003 {A对应表格编码}
                /// </summary>
                public const string WuZhi = "e70110";

                /// <summary>
                /// 记录 A—XXXX—XXX
                /// eg: A-ZKB-XXXX-003 {A对应表格编码}
                /// </summary>
                public const string JiLu = "e70111";

                /// <summary>
                /// 现场试验检测室 B—SZ—XXX
                /// eg: A-SZ-003 {A对应表格编码}
                /// </summary>
                public const string ShiYan = "e70112";

                /// <summary>
                /// 施工文件
                /// eg:
                ///     A
                ///     B1
                /// </summary>
                public const string Shi1 = "e70113";

                /// <summary>
                /// 施工文件
                /// eg:
                ///
                ///     A-B1
                /// </summary>
                public const string Shi2 = "e70114";
            }
        }
        
        /// <summary>
        /// 前端调节的相关编码
        /// </summary>
        public class QDDJCodes
        {
            
            /// <summary>
            /// d201 选项菜单(左侧面板的菜单项)
            /// </summary>
            public const string D201 = "d201";

            /// <summary>
            /// d202 选项框(在菜单中展示的框)
            /// </summary>
            public const string D202 = "d202";
            
            /// <summary>
            /// d203 面板控件(上方菜单项，下发滚轮范围。。)
            /// </summary>
            public const string D203 = "d203";
        }

        /// <summary>
        /// e6020501..子...分部项目编码信息
        /// </summary>
        public class BuZiCodes
        {
            /// <summary>
            /// Codes for division and sub-division items. The names repeat the code values, so
            /// rename both together.
            /// </summary>
            public const string E6020501 = "e6020501";
            public const string E6020502 = "e6020502";
            public const string E6030709 = "e6030709";
            public const string E6030710 = "e6030710";
        }


        /// <summary>
        /// Codes for sub-item project information. Same naming rule as BuZiCodes.
        /// </summary>
        public class XiangCodes
        {
            public const string E6020601 = "e6020601";
            public const string E6020602 = "e6020602";
            public const string E6020603 = "e6020603";
            public const string E6020604 = "e6020604";
            public const string E6020605 = "e6020605";
            public const string E6030809 = "e6030809";
            public const string E6030810 = "e6030810";
        }

        /// <summary>
        /// 不用于输出，仅对原始数据进行编码
        /// </summary>
        public class YuanCodes
        {
            // 检验批原始数据编码
            public const string E140202 = "e140202"; // 分部工程名称
            /// <summary>
            /// Codes e140202 to e140213 tag the raw inspection-lot data only. They are never
            /// written to output.
            /// </summary>
            public const string E140203 = "e140203"; // 子分部工程名称
            public const string E140204 = "e140204"; // 分项工程名称
            public const string E140205 = "e140205"; // 检验批名称
            public const string E140206 = "e140206"; // 检验批编号
            /// <summary>
            /// This code has no stated meaning here. Check where it is used before reusing it.
            /// </summary>
            public const string E140207 = "e140207";
            public const string E140208 = "e140208"; // 检验批部位
            public const string E140209 = "e140209"; // 验收项目
            public const string E140210 = "e140210"; // 验收部位
            public const string E140211 = "e140211"; // 验收规定
            public const string E140212 = "e140212"; // 施工依据
            public const string E140213 = "e140213"; // 验收依据名称（用的e3的区域链接）
        }

        /// <summary>
        /// 包验
        /// </summary>
        public class BaoYanCodes
        {
            /// <summary>
            /// e901 and e902 also appear in AutoFillTagIds, so these two are filled automatically.
            /// </summary>
            public const string WorkName = "e902";
            public const string TableName = "e901";
            /// <summary>
            /// e903 is not in AutoFillTagIds, so the title is not filled automatically.
            /// </summary>
            public const string TableTitle= "e903";
        }
    }
}
