/*
 * Holds string keys and variable names used across the program, grouped into nested classes that
 * have no methods or state. GlobalVars names entries of global data. InfoNumberVars gives
 * information-number variable names per region class and document kind, each written out in full
 * on the shared stem "infonum_". The remaining classes give cell and area variable names, which
 * end in a bracket pair such as "合格率[]", for inspection lots, pass rates, item and part summaries
 * and original tables. Several names are marked Obsolete, and some texts recur in more than one
 * class, so one string can be reached through different members.
 */
using System;
using AxCELL50Lib;

namespace BraroRia
{
    /// <summary>
    /// CellVars is only a container: every nested class is public and is reached as
    /// CellVars.Outer.Member, for example CellVars.JianVars.CELLVAR_PZHGL. Members declared const
    /// are fixed into each place that references them and can serve as switch cases and attribute
    /// arguments. The static readonly ones, such as AreaVar.MZJDZ and the summary AREAVAR_XH
    /// members, are read at run time. Turning one kind into the other changes which of these uses
    /// still build.
    /// </summary>
    public class CellVars
    {
        /// <summary>
        /// 全局变量
        /// </summary>
        public class GlobalVars
        {
            /// <summary>
            /// 简约B类检验批的全局变量数据
            /// </summary>
            public const string JIAN_SETTING_DATA_V2 = "global_jian_data_v2";
        
            /// <summary>
            /// 包芯硬数据
            /// </summary>
            public const string BAOYAN_DATA = "global_baoyan_data";

            /// <summary>
            /// 简约高级检验批的变量
            /// </summary>
            public const string JIAN_SETTING_DATA_V3 = "global_jian_data_v3";

            /// <summary>
            /// 简约简化检验批的数据
            /// </summary>
            public const string JIAN_SETTING_DATA_V4 = "global_jian_data_v4";

            /// <summary>
            /// 江苏白皮书版的数据！
            /// </summary>
            public const string JIAN_SETTING_DATA_V41 = "global_jian_data_v41";

            /// <summary>
            /// 简约检验批的真实数据
            /// </summary>
            public const string JianRealData = "global_jian_real_data";
        }

        /// <summary>
        /// 查看templates-v2代码可验证
        /// </summary>
        public class InfoNumberVars
        {
            /// <summary>
            /// 信息化编号变量的前缀
            /// </summary>
            private const string VarPrefix1 = "infonum_";

            /// <summary>
            /// Each public key here is written out as a literal. The Jian keys all start with
            /// "infonum_hb_sz_j_" and the Shi keys with "infonum_hb_sz_s_", both extending
            /// VarPrefix2. The two nested classes share the member names UnitProject, LeiXing,
            /// FenBu, ZhiFenBu and XuHao but differ by that one letter. Taking the member from the
            /// wrong class therefore gives a different variable: FenBu is "infonum_hb_sz_j_fenbu"
            /// in Jian against "infonum_hb_sz_s_fenbu" in Shi. Only Jian has FenXiang and only Shi
            /// has FenLei.
            /// </summary>
            public class HeBeiShiZheng
            {
                /// <summary>
                /// 河北市政的变量前缀
                /// </summary>
                private const string VarPrefix2 = "infonum_hb_sz_";

                /// <summary>
                /// 检验批所需的变量
                /// </summary>
                public class Jian
                {
                    /// <summary>
                    /// 变量前缀
                    /// </summary>
                    private const string InnerVarPrefix = "infonum_hb_sz_j_";

                    /// <summary>
                    /// 检验批变量
                    /// </summary>
                    public const string LeiXing = "infonum_hb_sz_j_leixing";

                    /// <summary>
                    /// 单位工程
                    /// </summary>
                    public const string UnitProject = "infonum_hb_sz_j_unitproject";

                    /// <summary>
                    /// 分部编号
                    /// </summary>
                    public const string FenBu = "infonum_hb_sz_j_fenbu";

                    /// <summary>
                    /// 子分部编号
                    /// </summary>
                    public const string ZhiFenBu = "infonum_hb_sz_j_zhifenbu";

                    /// <summary>
                    /// 分项
                    /// </summary>
                    public const string FenXiang = "infonum_hb_sz_j_fenxiang";

                    /// <summary>
                    /// 序号
                    /// </summary>
                    public const string XuHao = "infonum_hb_sz_j_xuhao";
                }

                /// <summary>
                /// 施工文件所需的变量
                /// </summary>
                public class Shi
                {
                    /// <summary>
                    /// 变量前缀
                    /// </summary>
                    private const string InnerVarPrefix = "infonum_hb_sz_s_";

                    /// <summary>
                    /// 单位工程
                    /// </summary>
                    public const string UnitProject = "infonum_hb_sz_s_unitproject";

                    /// <summary>
                    /// 类型
                    /// </summary>
                    public const string LeiXing = "infonum_hb_sz_s_leixing";

                    /// <summary>
                    /// 分部编号
                    /// </summary>
                    public const string FenBu = "infonum_hb_sz_s_fenbu";
                    
                    /// <summary>
                    /// 子分部编号
                    /// </summary>
                    public const string ZhiFenBu = "infonum_hb_sz_s_zhifenbu";
                    
                    /// <summary>
                    /// 检验项目名称
                    /// </summary>
                    public const string FenLei = "infonum_hb_sz_s_fenlei";

                    /// <summary>
                    /// 序号
                    /// </summary>
                    public const string XuHao = "infonum_hb_sz_s_xuhao";
                }
            }

            /// <summary>
            /// Holds only a Shi class, with the four keys FenBu, ZhiFenBu, FenLei and XuHao, each
            /// beginning "infonum_bj_fj_s_". The keys are literals and are not built from the
            /// private prefix constants, so editing a prefix leaves every key unchanged. A new
            /// prefix has to be written into each key by hand.
            /// </summary>
            public class BeiJingFangJian
            {
                /// <summary>
                /// 变量前缀
                /// </summary>
                private const string VarPrefix2 = "infonum_bj_fj_";

                /// <summary>
                /// 施工文件所需的变量
                /// </summary>
                public class Shi
                {
                    /// <summary>
                    /// 变量前缀
                    /// </summary>
                    private const string InnerVarPrefix = "infonum_bj_fj_s_";

                    /// <summary>
                    /// 分部编号
                    /// </summary>
                    public const string FenBu = "infonum_bj_fj_s_fenbu";

                    /// <summary>
                    /// 子分部编号
                    /// </summary>
                    public const string ZhiFenBu = "infonum_bj_fj_s_zhifenbu";

                    /// <summary>
                    /// 检验项目名称
                    /// </summary>
                    public const string FenLei = "infonum_bj_fj_s_fenlei";

                    /// <summary>
                    /// 序号
                    /// </summary>
                    public const string XuHao = "infonum_bj_fj_s_xuhao";
                }
            }

            /// <summary>
            /// Mirrors BeiJingFangJian member for member, with "sz" in place of "fj" in every key.
            /// For example, Shi.FenBu is "infonum_bj_sz_s_fenbu" here and "infonum_bj_fj_s_fenbu"
            /// there. The member name alone does not identify the variable; the enclosing class
            /// decides it.
            /// </summary>
            public class BeiJingShiZheng
            {
                /// <summary>
                /// 变量前缀
                /// </summary>
                private const string VarPrefix2 = "infonum_bj_sz_";

                /// <summary>
                /// 施工文件所需的变量
                /// </summary>
                public class Shi
                {
                    /// <summary>
                    /// 变量前缀
                    /// </summary>
                    private const string InnerVarPrefix = "infonum_bj_sz_s_";

                    /// <summary>
                    /// 分部编号
                    /// </summary>
                    public const string FenBu = "infonum_bj_sz_s_fenbu";

                    /// <summary>
                    /// 子分部编号
                    /// </summary>
                    public const string ZhiFenBu = "infonum_bj_sz_s_zhifenbu";

                    /// <summary>
                    /// 检验项目名称
                    /// </summary>
                    public const string FenLei = "infonum_bj_sz_s_fenlei";

                    /// <summary>
                    /// 序号
                    /// </summary>
                    public const string XuHao = "infonum_bj_sz_s_xuhao";
                }
            }

            /// <summary>
            /// Has three nested classes rather than one or two. JianLi keys begin
            /// "infonum_yn_fj_jianli_" and include ZhiLeiBie. Shi keys begin "infonum_yn_fj_shi_"
            /// and add FenBu and Word. Jian adds ZhiFenBu and FenXiang. As in the other region
            /// classes, each key is a full literal, so an edit to a key's text must be made on that
            /// member itself.
            /// </summary>
            public class YunNanFangJian
            {
                /// <summary>
                /// 变量前缀
                /// </summary>
                private const string VarPrefix2 = "infonum_yn_fj_";

                /// <summary>
                /// 监理文件
                /// </summary>
                public class JianLi
                {
                    /// <summary>
                    /// 变量前缀
                    /// </summary>
                    private const string InnerVarPrefix = "infonum_yn_fj_jianli_";

                    /// <summary>
                    /// 表格编码
                    /// </summary>
                    public const string Code = "infonum_yn_fj_jianli_code";

                    /// <summary>
                    /// 工程名称
                    /// </summary>
                    public const string Project = "infonum_yn_fj_jianli_project";

                    /// <summary>
                    /// 类别
                    /// </summary>
                    public const string LeiBie = "infonum_yn_fj_jianli_leibie";

                    /// <summary>
                    /// 子类别
                    /// </summary>
                    public const string ZhiLeiBie = "infonum_yn_fj_jianli_zhileibie";

                    /// <summary>
                    /// 编码
                    /// </summary>
                    public const string BianMa = "infonum_yn_fj_jianli_bianma";

                    /// <summary>
                    /// 序号
                    /// </summary>
                    public const string XuHao = "infonum_yn_fj_jianli_xuhao";
                }

                /// <summary>
                /// 施工文件
                /// </summary>
                public class Shi
                {
                    /// <summary>
                    /// 变量前缀
                    /// </summary>
                    private const string InnerVarPrefix = "infonum_yn_fj_shi_";

                    /// <summary>
                    /// 表格编码
                    /// </summary>
                    public const string Code = "infonum_yn_fj_shi_code";

                    /// <summary>
                    /// 工程名称
                    /// </summary>
                    public const string Project = "infonum_yn_fj_shi_project";

                    /// <summary>
                    /// 类别
                    /// </summary>
                    public const string LeiBie = "infonum_yn_fj_shi_leibie";

                    /// <summary>
                    /// 分部字母
                    /// </summary>
                    public const string FenBu = "infonum_yn_fj_shi_fenbu";

                    /// <summary>
                    /// 字码
                    /// </summary>
                    public const string Word = "infonum_yn_fj_shi_word";

                    /// <summary>
                    /// 编码
                    /// </summary>
                    public const string BianMa = "infonum_yn_fj_shi_bianma";

                    /// <summary>
                    /// 序号
                    /// </summary>
                    public const string XuHao = "infonum_yn_fj_shi_xuhao";
                }

                /// <summary>
                /// 竣工文件
                /// </summary>
                public class Jian
                {
                    /// <summary>
                    /// 变量前缀
                    /// </summary>
                    private const string InnerVarPrefix = "infonum_yn_fj_shi_";

                    /// <summary>
                    /// 表格编码
                    /// </summary>
                    public const string Code = "infonum_yn_fj_shi_code";
                    
                    /// <summary>
                    /// 工程名称
                    /// </summary>
                    public const string Project = "infonum_yn_fj_shi_project";

                    /// <summary>
                    /// 类别
                    /// </summary>
                    public const string LeiBie = "infonum_yn_fj_shi_leibie";

                    /// <summary>
                    /// 分部字母
                    /// </summary>
                    public const string FenBu = "infonum_yn_fj_shi_fenbu";

                    /// <summary>
                    /// 子分部分项字母
                    /// </summary>
                    public const string ZhiFenBu = "infonum_yn_fj_shi_zhifenbu";

                    /// <summary>
                    /// 分项代号
                    /// </summary>
                    public const string FenXiang = "infonum_yn_fj_shi_fenxiang";

                    /// <summary>
                    /// 编码
                    /// </summary>
                    public const string BianMa = "infonum_yn_fj_shi_bianma";

                    /// <summary>
                    /// 序号
                    /// </summary>
                    public const string XuHao = "infonum_yn_fj_shi_xuhao";
                }
            }
        }

        /// <summary>
        /// 区域变量
        /// </summary>
        public class AreaVar
        {
            /// <summary>
            /// 每组强度值
            /// </summary>
            public static readonly string MZJDZ = "每组强度值[]";
        }

        /// <summary>
        /// 检验批所需的变量
        /// </summary>
        public class JianVars
        {
            /// <summary>
            /// 检验批数量变量，已移除，改为链接
            /// 旧版检验批用v1v2
            /// </summary>
            [Obsolete("旧版检验批用v1v2")]
            public const string CELLVAR_CAPATION = "检验批容量[]";

            /// <summary>
            /// 平均合格率 例如： 0.93
            /// </summary>
            public const string CELLVAR_PZHGL = "平均合格率[]";

            /// <summary>
            /// 带位置标志的平均合格率 例如： 93
            /// </summary>
            public const string CELLVAR_PZHGL_WZ = "平均合格率[位置标记]";
        }

        /// <summary>
        /// 合格率的变量
        /// </summary>
        public class HGLVars
        {
            /// <summary>
            /// 平均合格率位置
            /// </summary>
            public const string PZHGLWZ0 = "平均合格率位置[0]";


            /// <summary>
            /// 平均合格率位置
            /// </summary>
            public const string PZHGLWZ = "平均合格率位置";

            /// <summary>
            /// 合格率位置
            /// </summary>
            public const string HGLWZ = "合格率位置";
        }

        /// <summary>
        /// 汇总相关的变量
        /// </summary>
        public class XiangCollectionVars
        {
            /// <summary>
            /// 检验批表格编号： DG63-1-062 施工方法合格率量
            /// </summary>
            public const string AREAVAR_JIAN_TABLE_NUMBER = "检验批表格编号[]";

            /// <summary>
            /// 合格率      ：98%
            /// </summary>
            public const string AREAVAR_PASS_RATE = "合格率[]";

            /// <summary>
            /// 合格率不带百分号      ：98
            /// </summary>
            public const string AREAVAR_PASS_RATE_WITHOUT_SIGN = "合格率不带百分号[]";

            /// <summary>
            /// 分部(子分部)工程名称(地下防水1 地下防水2 没有子分部则为空)
            /// </summary>
            [Obsolete("统计时替换为链接形式")]
            public const string CELLVAR_BU_ZI_NAME = "分部(子分部)工程名称[]";

            /// <summary>
            /// 分项工程工程量
            /// </summary>
            [Obsolete("统计时替换为链接形式")]
            public const string CELLVAR_JIAN_CAPACITY_TOTAL = "分项工程工程量[]";
            
            /// <summary>
            /// 检验批数量          看存在多少个检验批
            /// </summary>
            [Obsolete("统计时替换为链接形式")]
            public const string CELLVAR_JIAN_AMOUNT = "检验批数量[]";

            /// <summary>
            /// 顺序号 包括检验批   一般都会有，但是统计表的时候会失效
            /// </summary>
            [Obsolete("统计时替换为链接形式")]
            public const string CELLVAR_BH = "编号[]";
            /// <summary>
            /// This member has no summary of its own. Its text "编号二[]" differs from CELLVAR_BH
            /// "编号[]" only by the added 二. It carries the same Obsolete message as its neighbours,
            /// so any reference to it is reported as obsolete at build time.
            /// </summary>
            [Obsolete("统计时替换为链接形式")]
            public const string CELLVAR_BH2 = "编号二[]";

            /// <summary>
            /// 汇总表平均合格率
            /// </summary>
            [Obsolete("统计时替换为链接形式")]
            public const string CELLVAR_AVERAGE_PASS_RATE = "汇总表平均合格率[]";

            /// <summary>
            /// 汇总表平均合格率不带百分号
            /// </summary>
            [Obsolete("统计时替换为链接形式")]
            public const string CELLVAR_AVERAGE_PASS_RATE_WITHOUT_SIGN = "汇总表平均合格率不带百分号[]";

            /// <summary>
            /// 顺序号    在检验批汇总表中较常用，今后命名尽量使用上述名称
            /// </summary>
            public static readonly string AREAVAR_XH = "序号[]";

            /// <summary>
            /// 检验批名称    在检验批汇总表中较常用，今后命名尽量使用上述名称
            /// </summary>
            public static readonly string AREAVAR_JYPMC = "检验批名称[]";

            /// <summary>
            /// 检验批容量    在检验批汇总表中较常用，今后命名尽量使用上述名称
            /// </summary>
            public static readonly string AREAVAR_JYPRL = "检验批容量[]";

            /// <summary>
            /// 验收部位      在检验批汇总表中较常用，今后命名尽量使用上述名称
            /// </summary>
            public static readonly string AREAVAR_PART = "部位/区段[]";

            /// <summary>
            /// 验收部位      在检验批汇总表(报验工程版)中较常用
            /// </summary>
            public static readonly string AREAVAR_PART_ONLY = "部位/区段(部位名称)[]";

            /// <summary>
            /// 施工单位结果：合格/合格/合格/合格/合格/合格/合格/合格/合格/合格，是合格率专用变量
            /// </summary>
            public static readonly string AREAVAR_CHECK_RESULT2 = "施工单位检查结果[]";
            
            /// <summary>
            /// 施工单位检查评定结果：合格/合格/合格/合格/合格/合格/合格/合格/合格/合格，是合格率专用变量
            /// </summary>
            public static readonly string AREAVAR_CHECK_RESULT1 = "施工单位检查评定结果[]";
        }

        /// <summary>
        /// 分部的汇总相关的变量
        /// </summary>
        public class BuZiCollectionVars
        {
            /// <summary>
            /// 用于汇总，表示合格率
            /// </summary>
            public const string AREAVAR_PASS_RATE = "合格率[]";

            /// <summary>
            /// 用于汇总，表示合格率，不带%符号 
            /// </summary>
            public const string AREAVAR_PASS_RATE_WITHOUT_SIGN = "合格率不带百分号[]";
            
            /// <summary>
            /// 分项工程数量
            /// </summary>
            [Obsolete("统计时替换为链接形式")]
            public const string CELLVAR_XIANG_AMOUNT = "分项工程数量[]";

            /// <summary>
            /// 子分部工程数量
            /// </summary>
            [Obsolete("统计时替换为链接形式")]
            public const string CELLVAR_ZI_AMOUNT = "子分部工程数量[]";

            /// <summary>
            /// 汇总表平均合格率
            /// </summary>
            [Obsolete("统计时替换为链接形式")]
            public const string CELLVAR_AVERAGE_PASS_RATE = "汇总表平均合格率[]";

            /// <summary>
            /// 汇总表平均合格率不带百分号
            /// </summary>
            [Obsolete("统计时替换为链接形式")]
            public const string CELLVAR_AVERAGE_PASS_RATE_WITHOUT_SIGN = "汇总表平均合格率不带百分号[]";

            #region 新增 一些汇总用变量
            /// <summary>
            /// 顺序号
            /// </summary>
            public static readonly string AREAVAR_XH = "序号[]";
            /// <summary>
            /// 子分部工程名称
            /// </summary>
            public static readonly string AREAVAR_ZI = "子分部工程名称[]";
            /// <summary>
            /// 分项工程名称
            /// </summary>
            public static readonly string AREAVAR_XIANG = "分项工程名称[]";
            /// <summary>
            /// 检验批数量
            /// </summary>
            public static readonly string AREAVAR_JIAN_AMOUNT = "检验批数量[]";
            /// <summary>
            /// 分部(子分部)分项工程数量
            /// </summary>
            public static readonly string AREAVAR_XIANG_AMOUNT = "分部(子分部)分项工程数量[]";
            /// <summary>
            /// 施工单位检查评定结果
            /// </summary>
            public static readonly string AREAVAR_CHECK_RESULT = "施工单位检查评定结果[]";
            #endregion
        }
            

        /// <summary>
        /// Names the variables of the original tables, all declared const. Several texts equal
        /// members of other classes: AREAVAR_BH matches XiangCollectionVars.CELLVAR_BH, and
        /// CELLVAR_JIAN_NAME matches XiangCollectionVars.AREAVAR_JYPMC. CELLVAR_ZI_NAME and
        /// CELLVAR_XIANG_NAME match BuZiCollectionVars.AREAVAR_ZI and AREAVAR_XIANG, and
        /// CELLVAR_BU_ZI_NAME matches XiangCollectionVars.CELLVAR_BU_ZI_NAME. Wherever names are
        /// compared as strings, equal texts name the same variable, yet changing one copy does not
        /// change the other.
        /// </summary>
        public class YuanCommon
        {
            //原始表格的 区域变量
            public const string AREAVAR_BH = "编号[]";
            /// <summary>
            /// Area variable "验收项目[]"; like every area name in this class, it ends in an empty
            /// bracket pair.
            /// </summary>
            public const string AREAVAR_XM = "验收项目[]";
            /// <summary>
            /// "验收部位[]" is a different text from XiangCollectionVars.AREAVAR_PART, "部位/区段[]", so
            /// the two name separate variables.
            /// </summary>
            public const string AREAVAR_BW = "验收部位[]";
            /// <summary>
            /// Area variable for the record text, "验收情况记录[]".
            /// </summary>
            public const string AREAVAR_RESULT = "验收情况记录[]";
            /// <summary>
            /// "验收规定[]" is distinct from AREAVAR_SGYJGD below, "施工依据规定[]", although both end in 规定.
            /// </summary>
            public const string AREAVAR_YSGD = "验收规定[]";
            /// <summary>
            /// Of the two basis names, this one holds the name, "验收依据名称[]", while AREAVAR_SGYJGD on
            /// the next line holds the rule text.
            /// </summary>
            public const string AREAVAR_YSYJMC = "验收依据名称[]";
            public const string AREAVAR_SGYJGD = "施工依据规定[]";

            /// <summary>
            /// Every member from here to the end of the class carries the Obsolete message 替换为链接形式.
            /// The constants still hold their texts, but each reference to one is reported as
            /// obsolete at build time.
            /// </summary>
            [Obsolete("替换为链接形式")]
            public const string CELLVAR_PAGE_TOTAL = "总共页[]";
            /// <summary>
            /// "第几页[]" is paired with CELLVAR_PAGE_TOTAL "总共页[]" above.
            /// </summary>
            [Obsolete("替换为链接形式")]
            public const string CELLVAR_PAGE_INDEX = "第几页[]";
            /// <summary>
            /// Same text as XiangCollectionVars.AREAVAR_JYPMC, "检验批名称[]", which is not marked
            /// obsolete there.
            /// </summary>
            [Obsolete("替换为链接形式")]
            public const string CELLVAR_JIAN_NAME = "检验批名称[]";
            /// <summary>
            /// "分部工程名称[]"; CELLVAR_ZI_NAME and CELLVAR_XIANG_NAME below follow the same 工程名称[]
            /// pattern, with 子分部 and 分项 in front.
            /// </summary>
            [Obsolete("替换为链接形式")]
            public const string CELLVAR_BU_NAME = "分部工程名称[]";
            [Obsolete("替换为链接形式")]
            public const string CELLVAR_ZI_NAME = "子分部工程名称[]";
            [Obsolete("替换为链接形式")]
            public const string CELLVAR_XIANG_NAME = "分项工程名称[]";
            /// <summary>
            /// Same text as XiangCollectionVars.CELLVAR_BU_ZI_NAME, "分部(子分部)工程名称[]"; both copies
            /// are marked obsolete.
            /// </summary>
            [Obsolete("替换为链接形式")]
            public const string CELLVAR_BU_ZI_NAME = "分部(子分部)工程名称[]";
            /// <summary>
            /// This member and the next two end in 目录名称[], 部位[] and 编号[]. Their texts differ from
            /// the summary names "检验批名称[]" and "部位/区段[]", so they do not name the same variables.
            /// </summary>
            [Obsolete("替换为链接形式")]
            public const string CELLVAR_JIAN_CATEGORY_NAME = "检验批目录名称[]";
            [Obsolete("替换为链接形式")]
            public const string CELLVAR_JIAN_PART = "检验批部位[]";
            /// <summary>
            /// "检验批编号[]" differs from XiangCollectionVars.AREAVAR_JIAN_TABLE_NUMBER, "检验批表格编号[]",
            /// by the word 表格, so the two are separate variables.
            /// </summary>
            [Obsolete("替换为链接形式")]
            public const string CELLVAR_JIAN_NUMBER = "检验批编号[]";
        }

    }
}
