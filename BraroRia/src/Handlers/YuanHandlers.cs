/*
 * Turns an inspection-lot sheet into a filled record sheet, possibly of several pages, inside an
 * AxCell control, and on a separate command blanks the result and part areas of an existing sheet.
 * Handle normalizes the part-axis input, packs the command into an InitModel and picks a
 * YuanHandlerBase subclass by the exact template name. The base constructor loads the lot content
 * into the shared cell and turns its projects into ProjectModel lists with generated records.
 * Subclass constructors then load the template into that same cell and locate its areas. BuildYuan
 * spreads rows over copies of sheet 0, writes the items and header info, and returns the cell's
 * content bytes.
 */
using System;

using System.Collections.Concurrent;
using System.Collections.Generic;
using AxCELL50Lib;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using LANRIVEX.Common.Exceptions;
using LANRIVEX.Common.Extensions;
using LANRIVEX.Common.Models;
using LANRIVEX.Common.Utils;
using BraroRia.Commands.Yuans;
using BraroRia.Jians.JianDatas;
using BraroRia.Jians.JianUnity;
using BraroRia.Links;
using BraroRia.Models;
using BraroRia.Utils;

namespace BraroRia.Handlers
{
    /// <summary>
    /// Serves two commands against the same AxCell-based sheets. One builds a record sheet from an
    /// inspection-lot sheet; the other blanks the result and part areas of an existing sheet. Every
    /// nested handler below is private to this class and is created fresh for each build.
    /// </summary>
    public class YuanHandlers : ICommandHandler<BuildYuanCommand>, ICommandHandler<ClearYuanCheckSituationCommand>
    {


        /// <summary>
        /// Fallback key for template names. A name that matches none of the exact constants but
        /// contains this text gets XinJiangYuanHandler; every other unmatched name gets
        /// CommonYuanHandler.
        /// </summary>
        private const string YUAN_KEY_XINJIANG = "新疆";

        /// <summary>
        /// Exact template names compared with ordinary string equality in the switch of Handle. A
        /// name with extra spaces or any other difference falls through to the default branch.
        /// </summary>
        private const string YUAN_NAME_GUOBIAO = "国标原始记录GB50300-2013";
        private const string YUAN_NAME_NINGBO = "宁波原始记录";
        private const string YUAN_NAME_GUANGXI = "广西原始记录";
        private const string YUAN_NAME_SHANXI = "山西原始记录";
        private const string YUAN_NAME_HUBEI = "湖北原始记录";
        private const string YUAN_NAME_SHANDONG = "山东原始记录";
        private const string YUAN_NAME_GUANGDONG = "广东原始记录";
        private const string YUAN_NAME_FUJIAN = "福建原始记录";
        private const string YUAN_NAME_FUJIAN2 = "福建市政原始记录(一行多列)";
        private const string YUAN_NAME_NEIMENGGU = "内蒙古原始记录";
        private const string YUAN_NAME_GANSU = "甘肃原始记录";
        private const string YUAN_NAME_GUOBIAO_SHIZHENG_WUSHUICHANG_2017 = "市政国标城市污水厂2017原始记录";
        private const string YUAN_NAME_CHONGQING = "重庆原始记录";
        private const string YuanNameHeiRongJianFangJian = "黑龙江房建原始记录";
        private const string YuanNameHeiRongJianShiZheng = "黑龙江市政原始记录";


        /// <summary>
        /// 全数
        /// </summary>
        private const string QUANSHU = "全数";

        /// <summary>
        /// Default result text for a primary project row when random fill is on and the project has
        /// no random range. It is reached through PrimaryProjectResultDefaultContent.
        /// </summary>
        private const string FHYQ = "符合要求";

        /// <summary>
        /// Default result text for a non-primary project row in the same situation. It is also the
        /// fixed text that ShanXiYuanHandler writes into its stat column on every row.
        /// </summary>
        private const string HG = "合格";

        /// <summary>
        /// Text written in place of a repeated number or name on continuation rows when
        /// SameAsAboveMethod is WriteTongShang.
        /// </summary>
        private const string TS = "同上";

        /// <summary>
        /// Collects the target cells for one header value. The cell carrying cellVarName comes
        /// first; it is skipped when the name is null or empty or the variable is absent. Every
        /// cell LinkUtils finds for linkCode follows. The two sources are not de-duplicated, so a
        /// cell found by both receives the same text twice.
        /// </summary>
        private static List<CellPosition> GetLinkPositions(AxCELL50Lib.AxCell cell, string linkCode, string cellVarName)
        {
            var positions = new List<CellPosition>();
            if (!string.IsNullOrEmpty(cellVarName))
            {
                var varPosition = cell.GetCellPositionByCellVar(cellVarName);
                if (varPosition != null)
                {
                    positions.Add(varPosition);
                }
            }

            // The null-conditional count guards against a null result from LinkUtils, so an
            // unknown link code only contributes nothing.
            var linkPositions = LinkUtils.GetLinkPositions(cell, linkCode);
            if (linkPositions?.Count > 0)
            {
                positions.AddRange(linkPositions);
            }

            return positions;
        }

        /// <summary>
        /// Extends a vertical merge down by one row, so a continuation row joins the block above
        /// it. The new range runs from the top-left of the merge holding the cell above to the
        /// bottom-right of the merge holding this cell. Example: rows 5-6 are already merged and
        /// position is on row 7. The up neighbour is row 6, its merge starts at row 5, and rows 5-7
        /// become one block.
        /// </summary>
        private static void MergeUpCell(AxCELL50Lib.AxCell cell, CellPosition position)
        {
            var upPosition = cell.GetNextPosition(position, CellUtils.NextPositionDirection.Up);
            var beginPosition = cell.GetMergeRangePosition(upPosition, CellUtils.MergeRangePositionDirection.TopLeft);
            var endPosition = cell.GetMergeRangePosition(position, CellUtils.MergeRangePositionDirection.BottomRight);
            cell.MergeCells(beginPosition, endPosition);
        }

        /// <summary>
        /// Builds the record sheet and stores its bytes in command.ReturnCellContent. All reading
        /// of the lot sheet and the template happens in the handler constructor, so by the time
        /// BuildYuan runs the cell already holds the template. A BizException from either step
        /// propagates, and ReturnCellContent is then left unset.
        /// </summary>
        public void Handle(BuildYuanCommand command)
        {


            // Runs every non-empty axis string through ClearSpaceAndMore and writes the result
            // back into the same array, so the command's own arrays change. Null and empty entries
            // stay as they are, and a null dictionary or a null array is skipped.
            var inputPartAxes = command.CapacityAndParts;
            if (inputPartAxes?.Count > 0)
            {
                foreach (var partAxis in inputPartAxes)
                {
                    if (partAxis.Value?.Length > 0)
                    {
                        for (var i = 0; i < partAxis.Value.Length; i++)
                        {
                            var input = partAxis.Value[i];
                            if (!string.IsNullOrEmpty(input))
                            {
                                partAxis.Value[i] = input.ClearSpaceAndMore();
                            }
                        }
                    }
                }
            }


            var yuanName = command.YuanName;
            // The Get* delegates are optional; when one is null its value stays null. Header text
            // built later by concatenation, such as the lot name plus a suffix, then shows only
            // the fixed part.
            YuanHandlerBase.InitModel initModel = new YuanHandlerBase.InitModel
                                                  {
                                                          Cell                               = command.Cell,
                                                          AutoFillRandom                     = command.AutoFillRandom,
                                                          CheckRecordFormatContent           = command.JianCheckRecordFormatContent,
                                                          InfoSortNo                         = command.ProjectInfoSortNo,
                                                          PartAxes                           = inputPartAxes,
                                                          YuanCode                           = command.YuanName,
                                                          RandomLess2Precision               = command.Less2RandomDecimalDigits,
                                                          RandomPrecision                    = command.RandomDecimalDigits,
                                                          InfoName                           = command.ProjectInfoName,
                                                          InfoCellContent                    = command.ProjectInfoCellContent,
                                                          InfoBuZiName                       = command.GetProjectInfoFbfxBuZiName?.Invoke(),
                                                          InfoJianName                       = command.GetProjectInfoFbfxName?.Invoke(),
                                                          InfoJianNumber                     = command.GetProjectInfoFbfxNumber?.Invoke(),
                                                          InfoFbfxPath                       = command.GetProjectInfoFbfxPath?.Invoke(),
                                                          YuanCellContent                    = command.YuanCellContent,
                                                          SplitCell                          = command.SplitCell,
                                                          SameProjectOutputMode              = command.SameProjectOutputMode,
                                                  };

            YuanHandlerBase yh;
            // Case labels compare exactly. A null YuanName matches no case and reaches default,
            // where Contains needs a non-null name, so a template name is required.
            switch (yuanName)
            {
                case YUAN_NAME_GUOBIAO:
                    yh = new GuoBiaoYuanHandler(initModel);
                    break;

                case YUAN_NAME_FUJIAN:
                    yh = new FuJianYuanHandler(initModel);
                    break;
                case YUAN_NAME_FUJIAN2:
                    yh = new FunJian2YuanHandler(initModel);
                    break;
                case YUAN_NAME_HUBEI:
                    yh = new HuBeiYuanHandler(initModel);
                    break;
                case YUAN_NAME_NEIMENGGU:
                    yh = new NeiMengGuYuanHandler(initModel);
                    break;
                case YUAN_NAME_GANSU:
                    yh = new GanSuYuanHandler(initModel);
                    break;

                case YUAN_NAME_GUANGXI:
                    yh = new GuangXiYuanHandler(initModel);
                    break;

                case YUAN_NAME_SHANXI:
                    yh = new ShanXiYuanHandler(initModel);
                    break;

                case YUAN_NAME_NINGBO:
                    yh = new NiBoYuanHandler(initModel);
                    break;

                case YUAN_NAME_SHANDONG:
                    yh = new ShanDongYuanHandler(initModel);
                    break;

                case YUAN_NAME_GUANGDONG:
                    yh = new GuangDongYuanHandler(initModel);
                    break;

                case YUAN_NAME_GUOBIAO_SHIZHENG_WUSHUICHANG_2017:
                    yh = new GuoBiaoShiZhengWuShuiChangYuanHandler(initModel);
                    break;

                case YUAN_NAME_CHONGQING:
                    yh = new ChongQingYuanHandler(initModel);
                    break;

                case YuanNameHeiRongJianFangJian:
                    yh = new HeiRongJianFangJianYuanHandler(initModel);
                    break;
                
                case YuanNameHeiRongJianShiZheng:
                    yh = new HeiRongJianShiZhengYuanHandler(initModel);
                    break;

                default:
              
                {
                    // A plain substring test on the key. Any unlisted name that contains it,
                    // whatever else it says, gets the XinJiang table numbering and otherwise the
                    // common layout.
                    if (yuanName.Contains(YUAN_KEY_XINJIANG))
                    {
                        yh = new XinJiangYuanHandler(initModel);
                    }
                    else
                    {
                        yh = new CommonYuanHandler(initModel);
                    }

                    break;
                
                }
                    
        }
            // BuildYuan returns the cell's content after writing. The one exception is
            // NiBoYuanHandler with nothing to write, which returns the template bytes as given.
            command.ReturnCellContent = yh.BuildYuan();
        }

        /// <summary>
        /// Shared state for every template handler, captured once in the constructor. Order matters
        /// there: it loads the lot content into the shared cell and reads Jian, JianData, projects
        /// and the acceptance-basis text from it. Only after that may a subclass load the template
        /// into the same cell. The virtual properties expose the captured values, so subclasses can
        /// reshape header text without touching the extraction.
        /// </summary>
        private abstract class YuanHandlerBase
        {
            private string _infoName;
            private int _infoSortNo;
            private string _infoJianName;
            private string _infoJianNumber;
            private string _infoBuZiName;
            /// <summary>
            /// Path entries in the order that BuName, ZiName and XiangName read them: first, second
            /// and third.
            /// </summary>
            private string[] _fbfxPath;
            private List<ProjectModel> _yuanProjects;
            private AxCELL50Lib.AxCell _cell;
            private string _yuanCode;
            private bool _autoFillRandom;
            private int _randomLess2Precision;
            private int _randomPrecision;
            private string _ysyjContent;
            private byte[] _yuanCellContent;
            private bool _splitCell;
            private Jian _jian;
            private JianData _jianData;
            /// <summary>
            /// The initializer is replaced by the constructor, which always copies InitModel's
            /// SameProjectOutputMode into this field.
            /// </summary>
            private YuanSameProjectOutputMode _sameAsAboveMethod = YuanSameProjectOutputMode.WriteOriginal;

            public YuanHandlerBase(InitModel initData)
            {
                _yuanCode = initData.YuanCode;
                _cell = initData.Cell;
                _infoName = initData.InfoName;
                _infoSortNo = initData.InfoSortNo;
                _infoJianName = initData.InfoJianName;
                _infoJianNumber = initData.InfoJianNumber;
                _infoBuZiName = initData.InfoBuZiName;
                _fbfxPath = initData.InfoFbfxPath;
                _splitCell = initData.SplitCell;
                _randomLess2Precision = initData.RandomLess2Precision;
                _randomPrecision = initData.RandomPrecision;
                _autoFillRandom = initData.AutoFillRandom;
                _yuanCellContent = initData.YuanCellContent;
                _sameAsAboveMethod = initData.SameProjectOutputMode;

                // Loading InfoCellContent replaces whatever the cell held. Everything read from
                // here to the end of the constructor comes from the lot sheet, not from the
                // template.
                AxCELL50Lib.AxCell cell = initData.Cell;
                cell.SetContent(initData.InfoCellContent);
                // Jian and JianData stay null for a sheet JianUtils does not recognise.
                // ExtractYuanProject then returns an empty list, and the handler writes no project
                // rows.
                if (JianUtils.IsJian(cell))
                {
                    _jian = JianUtils.GetJian(cell);
                    _jianData = JianDataUtils.GetJianData(cell);
                }

                // Runs through the virtual Jian property from inside the constructor. No handler
                // here overrides it, so the call sees the field set just above.
                _yuanProjects = ExtractYuanProject(cell, initData.CheckRecordFormatContent, initData.PartAxes,
                                                   initData.RandomLess2Precision, initData.RandomPrecision,
                                                   initData.AutoFillRandom);
                // Read while the lot sheet is still loaded. GuangDongYuanHandler splits this text
                // later, after the template has replaced the lot sheet in the cell.
                _ysyjContent = GetYsyjContent(cell);
            }

            public abstract byte[] BuildYuan();

            #region private method
            /// <summary>
            /// Reads how many positions were checked and passed for one project. The amounts come
            /// from parsing the record text with checkRecordFormatContent. When that parse yields
            /// no check amount, the amount cell is parsed as a plain number instead. With no record
            /// cell at all, both amounts stay null and isFull alone can be set.
            /// </summary>
            private void GetProjectCheckAndPassAmountInJian(string checkRecordFormatContent, AxCELL50Lib.AxCell cell,
                                                            CellPosition checkRecordPosition,
                                                            CellPosition checkAmountPosition, string projectName,
                                                            out bool isFull, out double? checkAmount,
                                                            out double? passAmount)
            {
                isFull = false;
                checkAmount = null;
                passAmount = null;

                // Only the amount cell is known. The record cell is looked up one column right of
                // the end of the amount cell's merge, on its last row, and resolved through
                // GetMergeRangePosition. Example: an amount merged over columns 3-4 on row 10 puts
                // the lookup at column 5, row 10.
                if (checkRecordPosition == null && checkAmountPosition != null)
                {
                    var amountEndPosition = cell.GetMergeRangeEndPosition(checkAmountPosition.Sheet,
                                                                          checkAmountPosition.Col,
                                                                          checkAmountPosition.Row);
                    checkRecordPosition = cell.GetMergeRangePosition(new CellPosition
                                                                    {
                                                                            Row   = amountEndPosition.Row,
                                                                            Col   = amountEndPosition.Col + 1,
                                                                            Sheet = amountEndPosition.Sheet,
                                                                    });
                }

                if (checkAmountPosition != null)
                {
                    var amountContent = StringUtils.Trim(cell.GetCellString(checkAmountPosition));
                    // Full check is detected by the trimmed amount text starting with the first
                    // character of QUANSHU. Any text after that character is ignored for this
                    // test.
                    if (amountContent.StartsWith("全"))
                    {
                        isFull = true;
                    }
                }

                if (checkRecordPosition != null)
                {
                    var recordContent = cell.GetCellString(checkRecordPosition);
                    JianCheckResultUtils.GetNumberFromContent(checkRecordFormatContent, recordContent,
                                                              out checkAmount, out passAmount, out _, out _);
                    // This fallback fills only checkAmount. passAmount stays null, which
                    // ExtractYuanProject treats as every checked position passing.
                    if (!checkAmount.HasValue && checkAmountPosition != null)
                    {
                        checkAmount = ConvertUtils.NullableDoubleParse(
                                StringUtils.Trim(cell.GetCellString(checkAmountPosition)));
                    }
                }
            }

            /// <summary>
            /// Lists the distinct part keys named in the capacity text, in first-seen order, and
            /// skips null keys. An empty-string key is kept here and handled by the caller. Returns
            /// null only when the analyzer itself returns null.
            /// </summary>
            private List<string> AnalyzeJianCapacityFilledParts(string capacityText)
            {
                var capacities = JianUtils.AnalyzeCapacityAmountAndUnit(capacityText);
                if (capacities == null)
                {
                    return null;
                }

                var parts = new List<string>();
                foreach (var capacity in capacities)
                {
                    if (capacity.Key != null && !parts.Contains(capacity.Key))
                    {
                        parts.Add(capacity.Key);
                    }
                }

                return parts;
            }

            /// <summary>
            /// Scans every position that GetCellPositions returns for a null sheet argument. It
            /// looks for the first cell whose text, after ClearSpaceAndMore, equals the label, and
            /// returns the text of its right-hand neighbour. Returns null when no cell matches.
            /// </summary>
            private string GetYsyjContent(AxCELL50Lib.AxCell cell)
            {
                foreach (var position in cell.GetCellPositions((int?) null))
                {
                    if (cell.GetCellString(position).ClearSpaceAndMore() == "验收依据")
                    {
                        return cell.GetCellString(cell.GetNextPosition(position, CellUtils.NextPositionDirection.Right));
                    }
                }

                return null;
            }

            /// <summary>
            /// Builds one ProjectModel per lot project, ordered by the sheet and then the row of
            /// its amount cell. Full-check projects, and those with a missing check amount or one
            /// below 1, carry no Records. Every other project gets exactly floor(checkAmount)
            /// records, each with a part axis where one is left, a result, and an over-proof flag
            /// on the positions chosen as failed.
            /// </summary>
            private List<ProjectModel> ExtractYuanProject(AxCELL50Lib.AxCell cell, string checkRecordFormatContent,
                                                          Dictionary<string, string[]> inputPartAxes,
                                                          int randomLess2Precision, int randomPrecision,
                                                          bool autoFillRandom)
            {
                var projects = new List<ProjectModel>();
                // Returns an empty list when the sheet is not a lot sheet or the lot has no
                // projects.
                if (!(Jian?.Projects?.Count > 0))
                {
                    return projects;
                }

                var filledParts = AnalyzeJianCapacityFilledParts(cell.GetCellString(Jian.CapacityPosition));
                // When no parts are parsed, a single empty part takes their place, so the later
                // lookups have one key. When named parts exist alongside an empty one, the empty
                // one is dropped. Example: keys ["", "A", "B"] become ["A", "B"], and no keys at
                // all become [""].
                if (filledParts == null || filledParts.Count == 0)
                {
                    filledParts = new List<string> {string.Empty};
                }
                else if (filledParts.Count > 1 && filledParts.Contains(string.Empty))
                {
                    filledParts.Remove(string.Empty);
                }

                // A project with neither amount cell is sorted as sheet 0, row 0.
                var jianProjects = Jian.Projects.OrderBy(
                        m => (m.CheckAmountPosition ?? m.MinCheckAmountPosition)?.Sheet ?? 0, true,
                        m => (m.CheckAmountPosition ?? m.MinCheckAmountPosition)?.Row ?? 0, true);

                foreach (var v4Project in jianProjects)
                {
                    var randomSetting = v4Project.RandomSetting;
                    GetProjectCheckAndPassAmountInJian(checkRecordFormatContent, cell, v4Project.RecordPosition,
                                                       v4Project.CheckAmountPosition, v4Project.Name,
                                                       out var isFull, out var checkAmount, out var passAmount);

                    // The design-rule text comes from the cell just left of the total cell, or
                    // failing that, just left of the minimum-amount cell. With neither cell,
                    // DesignRoleContent is null. GuangDongYuanHandler writes it only for projects
                    // with a random range.
                    CellPosition designRolePosition = null;
                    if (v4Project.TotalPosition != null)
                    {
                        designRolePosition = cell.GetNextPosition(v4Project.TotalPosition, CellUtils.NextPositionDirection.Left);
                    }
                    else if (v4Project.MinCheckAmountPosition != null)
                    {
                        designRolePosition = cell.GetNextPosition(v4Project.MinCheckAmountPosition, CellUtils.NextPositionDirection.Left);
                    }

                    // Record text defaults to an empty string rather than null when the project
                    // has no record cell.
                    var designRoleContent = designRolePosition != null ? cell.GetCellString(designRolePosition) : null;
                    var checkRecordContent = v4Project.RecordPosition != null
                            ? cell.GetCellString(v4Project.RecordPosition)
                            : string.Empty;

                    var project = new ProjectModel
                                  {
                                          IsPrimary          = v4Project.IsPrimary,
                                          Name               = v4Project.Name,
                                          Number             = v4Project.Number,
                                          CheckRecordContent = checkRecordContent,
                                          DesignRoleContent  = designRoleContent,
                                          CheckAmount        = checkAmount,
                                          IsFullCheck        = isFull,
                                          RandomSetting = randomSetting == null
                                                  ? null
                                                  : new ProjectModel.RandomSettingModel
                                                    {
                                                            StartValue = randomSetting.StartValue,
                                                            EndValue   = randomSetting.EndValue,
                                                            MaxValue   = randomSetting.MaxValue,
                                                            MinValue   = randomSetting.MinValue,
                                                    },
                                  };

                    // The negated comparison also catches a null or NaN amount: null >= 1 is false
                    // in C#. Such projects are kept without Records, as are amounts like 0.5.
                    // Full-check projects skip record generation even when an amount is present.
                    if (isFull || !(checkAmount >= 1))
                    {
                        projects.Add(project);
                        continue;
                    }

                    project.Records = new List<ProjectModel.YuanProjectRecord>();
                    // Example: checkAmount 5.7 and passAmount 3.2 give checkCount 5 and passCount
                    // 3, and a null passAmount gives 5. The two NumberUtils calls cap the pass
                    // count at checkCount and raise a negative value to 0, so 8 becomes 5 and -2
                    // becomes 0.
                    var checkCount = Convert.ToInt32(Math.Floor(checkAmount.Value));
                    var passCount = NumberUtils.IfLtBecome<int>(
                            NumberUtils.IfGtBecome<int>(Convert.ToInt32(Math.Floor(passAmount ?? checkCount)),
                                                        checkCount, checkCount), 0, 0);

                    // Rebuilt for every project from fresh lists. Axes consumed by one project are
                    // therefore available again to the next, and the command's arrays are never
                    // shortened. Each list is reordered through CollectionUtils.Intermingle, and
                    // parts whose array is null or empty get no entry.
                    var partAxes = new Dictionary<string, List<string>>();
                    foreach (var partAxis in inputPartAxes ?? new Dictionary<string, string[]>())
                    {
                        if (partAxis.Value?.Length > 0)
                        {
                            partAxes.Add(partAxis.Key, CollectionUtils.Intermingle(new List<string>(partAxis.Value)));
                        }
                    }

                    var partItems = new List<V4ProjectPartItem>();
                    // Per-part counts stored in the lot data win over everything else. They are
                    // matched by position to this project's CheckAmountPosition.
                    var checkAmountData = JianData?.CheckAmounts?.XFind(
                            m => m.Position.EqualPosition(v4Project.CheckAmountPosition));
                    // Keeps the filled parts for which this project has a part check-amount
                    // setting with a non-null value under the same key. With no settings the
                    // null-conditional chain ends in null, which is not equal to true, so no part
                    // is kept.
                    var settingParts = filledParts.XFindAll(
                            m => v4Project.PartCheckAmountSettings?
                                         .XFindAll(m2 => m2.Value != null)?
                                         .XAny(m2 => m2.Key == m) == true);

                    // Each part key is repeated as many times as its stored amount. Example: {A:2,
                    // B:1} gives items A, A, B.
                    if (checkAmountData?.PartAmount?.Count > 0)
                    {
                        foreach (var partAmount in checkAmountData.PartAmount)
                        {
                            for (var i = 0; i < partAmount.Value; i++)
                            {
                                partItems.Add(new V4ProjectPartItem {Part = partAmount.Key});
                            }
                        }
                    }
                    else if (settingParts?.Count > 0)
                    {
                        // Each configured part counts the axes supplied for it, and parts with no
                        // axes drop out. If no part has axes, this branch makes no items and the
                        // padding below supplies blank ones.
                        var partCounts = new List<XKeyValuePair<string, int>>();
                        foreach (var part in settingParts)
                        {
                            var axes = CollectionUtils.GetDictionaryValue(partAxes, part);
                            if (axes?.Count > 0)
                            {
                                partCounts.Add(new XKeyValuePair<string, int>(part, axes.Count));
                            }
                        }

                        if (CollectionUtils.Sum(partCounts, m => m.Value) > 0)
                        {
                            // Trims one of the largest parts by one at a time until the total
                            // fits. No part is taken below perPartAmount, which is checkCount
                            // divided among the parts and at least 1.
                            if (CollectionUtils.Sum(partCounts, m => m.Value) > checkCount)
                            {
                                // Example: checkCount 4 with A:6 and B:1 gives perPartAmount 2,
                                // and A goes 6, 5, 4, 3 until the total is 4. With checkCount 2
                                // and three parts of 1, the floor is 1 and no part is above it.
                                // The loop then breaks, and Take below cuts the third item.
                                int perPartAmount = NumberUtils.IfLtBecome<int>(checkCount / partCounts.Count, 1, 1);
                                while (CollectionUtils.Sum(partCounts, m => m.Value) > checkCount)
                                {
                                    var largest = partCounts.OrderByDesc(m => m.Value)
                                                            .XFind(m => m.Value > perPartAmount);
                                    if (largest != null)
                                    {
                                        largest.Value -= 1;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            foreach (var partCount in partCounts)
                            {
                                for (var i = 0; i < partCount.Value; i++)
                                {
                                    partItems.Add(new V4ProjectPartItem {Part = partCount.Key});
                                }
                            }
                        }
                    }
                    else
                    {
                        for (var i = 0; i < checkCount; i++)
                        {
                            partItems.Add(new V4ProjectPartItem());
                        }
                    }

                    // Padding and truncation make the item count exactly checkCount, whichever
                    // branch ran above. Padded items have a null part.
                    while (partItems.Count < checkCount)
                    {
                        partItems.Add(new V4ProjectPartItem());
                    }

                    if (partItems.Count > checkCount)
                    {
                        partItems = partItems.Take(checkCount);
                    }

                    // OrderIndex records the final row order, so it can be restored after the
                    // reordering used to choose failed positions.
                    for (var i = 0; i < partItems.Count; i++)
                    {
                        partItems[i].OrderIndex = i;
                    }

                    // The failed positions are the first checkCount - passCount items after
                    // CollectionUtils.Intermingle reorders the list. Sorting by OrderIndex then
                    // puts the rows back in part order, so the failures sit wherever that
                    // reordering placed them. Example: checkCount 5 with passCount 3 marks two
                    // items.
                    if (passCount < checkCount)
                    {
                        partItems = CollectionUtils.Intermingle(partItems);
                        for (var i = 0; i < checkCount - passCount; i++)
                        {
                            partItems[i].Unqualified = true;
                        }

                        partItems = partItems.OrderByAsc(m => m.OrderIndex);
                    }

                    // Hands out each part's axes front to back, one per item in row order, and
                    // removes each axis once used. When a part's list runs out, later items of
                    // that part keep a null Axis.
                    for (var i = 0; i < partItems.Count; i++)
                    {
                        var axes = CollectionUtils.GetDictionaryValue(partAxes, partItems[i].Part);
                        if (axes?.Count > 0)
                        {
                            partItems[i].Axis = axes[0];
                            axes.RemoveAt(0);
                        }
                    }

                    foreach (var partItem in partItems)
                    {
                        // The random range decides the result. With a range, auto fill generates
                        // numbers or leaves blanks; without one, auto fill writes the project's
                        // default text.
                        var setting = v4Project.RandomSetting;
                        if (setting != null)
                        {
                            if (autoFillRandom)
                            {
                                // The separate precision applies only when the range is exactly 0
                                // to 2; any other start or end uses randomPrecision. Example:
                                // range 0-2 uses randomLess2Precision, while range 0-3 uses
                                // randomPrecision.
                                var precision = setting.StartValue == 0d && setting.EndValue == 2d
                                        ? randomLess2Precision
                                        : randomPrecision;
                                // Passes !Unqualified as the first argument, so passed and failed
                                // positions request different values. The same failed flag becomes
                                // ShowOverProof on the record.
                                var value = CommonUtils.CreateRandomNumber(!partItem.Unqualified, precision,
                                                                           setting.StartValue, setting.EndValue,
                                                                           setting.MinValue, setting.MaxValue);
                                project.Records.Add(new ProjectModel.YuanProjectRecord
                                                    {
                                                            Part          = partItem.Axis,
                                                            Result        = value.ToString(),
                                                            ShowOverProof = partItem.Unqualified,
                                                    });
                            }
                            else
                            {
                                // With a random range but auto fill off, rows stay blank, and no
                                // over-proof mark is set even on failed positions.
                                project.Records.Add(new ProjectModel.YuanProjectRecord
                                                    {
                                                            Part          = partItem.Axis,
                                                            Result        = string.Empty,
                                                            ShowOverProof = false,
                                                    });
                            }
                        }
                        else
                        {
                            // Projects without a random range get the fixed default text when auto
                            // fill is on. Their failed positions are not flagged, so ShowOverProof
                            // is false on every such record.
                            var result = autoFillRandom
                                    ? (v4Project.IsPrimary ? PrimaryProjectResultDefaultContent : CommonProjectResultDefaultContent)
                                    : string.Empty;
                            project.Records.Add(new ProjectModel.YuanProjectRecord
                                                {
                                                        Part          = partItem.Axis,
                                                        Result        = result,
                                                        ShowOverProof = false,
                                                });
                        }
                    }

                    projects.Add(project);
                }

                return projects;
            }
            #endregion

            protected virtual string YsyjContent => _ysyjContent;

            protected virtual bool AutoFillRandom => _autoFillRandom;

            protected virtual AxCELL50Lib.AxCell Cell => _cell;

            protected virtual string YuanCode => _yuanCode;

            protected virtual bool SplitCell => _splitCell;

            protected virtual string JianName => _infoJianName;

            protected virtual string JianNumber => _infoJianNumber;

            /// <summary>
            /// Appends the sort number padded to at least three digits. Lot number "0102" with sort
            /// 7 gives "0102007", and sort 1234 stays "1234". A null lot number contributes
            /// nothing.
            /// </summary>
            protected virtual string JianTableNumber => _infoJianNumber + _infoSortNo.ToString("D3");

            /// <summary>
            /// The first two and first four characters of the lot number, taken with
            /// StringUtils.Left. The header cells for the two prefix link codes receive them.
            /// </summary>
            protected virtual string JianNumberPrefix2 => StringUtils.Left(_infoJianNumber, 2);

            protected virtual string JianNumberPrefix4 => StringUtils.Left(_infoJianNumber, 4);

            protected virtual int InfoSortNo => _infoSortNo;

            protected virtual string InfoName => _infoName;

            protected virtual string BuZiName => _infoBuZiName;

            /// <summary>
            /// Returns null when the path is null, as ZiName and XiangName do.
            /// </summary>
            protected virtual string BuName => _fbfxPath?.FirstOrDefault();

            /// <summary>
            /// Second and third path entries, null when the path is null or too short.
            /// ChongQingYuanHandler overrides both.
            /// </summary>
            protected virtual string ZiName => _fbfxPath?.Length >= 2 ? _fbfxPath[1] : null;

            protected virtual string XiangName => _fbfxPath?.Length >= 3 ? _fbfxPath[2] : null;

            protected virtual List<ProjectModel> YuanProjects => _yuanProjects;

            /// <summary>
            /// Not virtual. CommonYuanHandler.WriteItem switches on it for continuation rows below
            /// the top of a page.
            /// </summary>
            protected YuanSameProjectOutputMode SameAsAboveMethod => _sameAsAboveMethod;

            /// <summary>
            /// ExtractYuanProject reads both defaults from inside the base constructor, before any
            /// subclass constructor body runs.
            /// </summary>
            protected virtual string PrimaryProjectResultDefaultContent => FHYQ;

            protected virtual string CommonProjectResultDefaultContent => HG;

            /// <summary>
            /// The template bytes. Each subclass constructor loads them into Cell after the base
            /// constructor has finished with the lot sheet.
            /// </summary>
            protected byte[] YuanCellContent => _yuanCellContent;

            protected virtual Jian Jian => _jian;

            protected virtual JianData JianData => _jianData;

            #region models

            /// <summary>
            /// One generated check position. It carries its part key, the axis assigned to it, the
            /// failed flag and its OrderIndex.
            /// </summary>
            private class V4ProjectPartItem
            {
                public int OrderIndex { get; set; }

                public string Part { get; set; }

                public string Axis { get; set; }

                public string Result { get; set; }

                public bool Unqualified { get; set; }
            }

            /// <summary>
            /// Handler-independent view of one lot project. Records is null for full-check projects
            /// and for projects checked fewer than once. Otherwise Records holds exactly
            /// floor(CheckAmount) entries in row order.
            /// </summary>
            public class ProjectModel
            {
                public bool IsPrimary { get; set; }

                public string Number { get; set; }

                public string Name { get; set; }

                public string DesignRoleContent { get; set; }

                public double? CheckAmount { get; set; }

                public bool IsFullCheck { get; set; }

                public string CheckRecordContent { get; set; }

                public RandomSettingModel RandomSetting { get; set; }

                public List<YuanProjectRecord> Records { get; set; }

                /// <summary>
                /// Copy of the lot project's random range. StartValue and EndValue choose the
                /// precision, and all four values go to CreateRandomNumber.
                /// </summary>
                public class RandomSettingModel
                {
                    public double StartValue { get; set; }

                    public double EndValue { get; set; }

                    public double MinValue { get; set; }

                    public double MaxValue { get; set; }
                }

                /// <summary>
                /// Part holds the axis text, which may be null. Result holds the generated or
                /// default text. ShowOverProof says whether the result cell gets the over-proof
                /// image.
                /// </summary>
                public class YuanProjectRecord
                {
                    public string Part { get; set; }

                    public string Result { get; set; }

                    public bool ShowOverProof { get; set; }
                }
            }

            /// <summary>
            /// Everything the base constructor needs, copied from the command by Handle.
            /// InfoCellContent is the lot sheet, YuanCellContent is the template, and PartAxes
            /// holds the already normalized axes per part key.
            /// </summary>
            public class InitModel
            {
                public string YuanCode { get; set; }

                public AxCELL50Lib.AxCell Cell { get; set; }

                public string InfoName { get; set; }

                public int InfoSortNo { get; set; }

                public string InfoJianName { get; set; }

                public string InfoJianNumber { get; set; }

                public string InfoBuZiName { get; set; }

                public string[] InfoFbfxPath { get; set; }

                public byte[] InfoCellContent { get; set; }

                public Dictionary<string, string[]> PartAxes { get; set; }

                public string CheckRecordFormatContent { get; set; }

                public int RandomLess2Precision { get; set; }

                public int RandomPrecision { get; set; }

                public bool AutoFillRandom { get; set; }

                public byte[] YuanCellContent { get; set; }

                public bool SplitCell { get; set; }

                public YuanSameProjectOutputMode SameProjectOutputMode { get; set; }
            }
            #endregion
        }

        /// <summary>
        /// Writes primary and common projects into two independent row areas. A primary row gets
        /// one result, while a common row lays up to SplitAmount part/result pairs out to the right
        /// of its project cell. Both areas page over copies of sheet 0, and the header info is
        /// written last across every sheet.
        /// </summary>
        private class NiBoYuanHandler : YuanHandlerBase
        {
            private const string AreaPrimaryNumber  = "验收规范条文编号1[]";
            private const string AreaPrimaryProject = "验收项目1[]";
            private const string AreaPrimaryResult  = "检查部位及验收情况[]";
            private const string AreaCommonNumber   = "验收规范条文编号2[]";
            private const string AreaCommonProject  = "验收项目2[]";

            /// <summary>
            /// Maximum records per common row. Example: a project with 23 records fills three rows
            /// of 10, 10 and 3.
            /// </summary>
            private const int SplitAmount = 10;

            private List<CellPosition> _primaryNumberPositions;
            private List<CellPosition> _primaryProjectPositions;
            private List<CellPosition> _primaryResultPositions;
            private List<CellPosition> _commonNumberPositions;
            private List<CellPosition> _commonProjectPositions;

            private List<CellPosition> _pageTotalCellPositions;
            private List<CellPosition> _pageIndexCellPositions;
            private List<CellPosition> _jianNameCellPositions;
            private List<CellPosition> _jianNumberCellPositions;
            private List<CellPosition> _buZiNameCellPositions;
            private List<CellPosition> _xiangNameCellPositions;

            private List<PrimaryWriteItem> _primaryItems;
            private List<CommonWriteItem>  _commonItems;

            /// <summary>
            /// Builds both write lists from YuanProjects while the lot data is in hand, then loads
            /// the template and locates its areas. A primary project with neither records nor full
            /// check produces no row, for example one with an amount below 1.
            /// </summary>
            public NiBoYuanHandler(InitModel initData) : base(initData)
            {
                _primaryItems = new List<PrimaryWriteItem>();
                _commonItems = new List<CommonWriteItem>();

                if (YuanProjects != null)
                {
                    foreach (var primaryYuanProject in
                            YuanProjects.FindAll(m => m.IsPrimary))
                    {
                        // A primary row shows only the first record's result; the remaining
                        // generated records are not written.
                        if (primaryYuanProject.Records?.Count > 0)
                        {
                            _primaryItems.Add(new PrimaryWriteItem
                                              {
                                                      Number = primaryYuanProject.Number,
                                                      Name   = primaryYuanProject.Name,
                                                      Result = primaryYuanProject.Records[0].Result,
                                              });
                        }
                        else if (primaryYuanProject.IsFullCheck)
                        {
                            _primaryItems.Add(new PrimaryWriteItem
                                              {
                                                      Number = primaryYuanProject.Number,
                                                      Name = primaryYuanProject.Name,
                                                      Result =AutoFillRandom? PrimaryProjectResultDefaultContent: string.Empty,
                                              });
                        }
                    }

                    foreach (var commonYuanProject in
                            YuanProjects.FindAll(m => !m.IsPrimary))
                    {
                        if (commonYuanProject.Records?.Count > 0)
                        {
                            // Example: 23 records give i = 0, 10, 20, and rows holding records
                            // 0-9, 10-19 and 20-22. Each row repeats the project number and name.
                            for (int i = 0; i < commonYuanProject.Records.Count; i += SplitAmount)
                            {
                                CommonWriteItem item = new CommonWriteItem
                                                       {
                                                               Number  = commonYuanProject.Number,
                                                               Name    = commonYuanProject.Name,
                                                               Records = new List<CommonWriteItem.RecordModel>(),
                                                       };
                                for (int j = i; j < Math.Min(i + SplitAmount, commonYuanProject.Records.Count); j++)
                                {
                                    var record = commonYuanProject.Records[j];
                                    item.Records.Add(new CommonWriteItem.RecordModel
                                                     {
                                                             Part        = record.Part,
                                                             Result      = record.Result,
                                                             ShowOverProof = record.ShowOverProof,
                                                     });
                                }

                                _commonItems.Add(item);
                            }
                        }
                        else if (commonYuanProject.IsFullCheck)
                        {
                            // A full-check common project becomes a single pair whose part is
                            // QUANSHU. The result is the default text only when auto fill is on,
                            // otherwise empty.
                            CommonWriteItem item = new CommonWriteItem
                                                   {
                                                           Number = commonYuanProject.Number,
                                                           Name = commonYuanProject.Name,
                                                           Records = new List<CommonWriteItem.RecordModel>
                                                                     {
                                                                             new CommonWriteItem.RecordModel
                                                                             {
                                                                                     Part        = QUANSHU,
                                                                                     Result = AutoFillRandom ? CommonProjectResultDefaultContent : string.Empty,
                                                                             },
                                                                     },
                                                   };

                            _commonItems.Add(item);
                        }
                    }
                }

                // Replaces the lot sheet in the cell with the template, so everything after this
                // reads template areas. The area lists are row-aligned by index.
                AxCELL50Lib.AxCell cell = Cell;
                cell.SetContent(YuanCellContent);
                _primaryNumberPositions = cell.GetCellPositions(cell.GetAreaVarArea(AreaPrimaryNumber));
                _primaryProjectPositions = cell.GetCellPositions(cell.GetAreaVarArea(AreaPrimaryProject));
                _primaryResultPositions = cell.GetCellPositions(cell.GetAreaVarArea(AreaPrimaryResult));
                _commonNumberPositions = cell.GetCellPositions(cell.GetAreaVarArea(AreaCommonNumber));
                _commonProjectPositions = cell.GetCellPositions(cell.GetAreaVarArea(AreaCommonProject));
                // Header cells are found by link code plus cell variable. In WriteInfo the name
                // cell and the sub-item cell each get a fixed suffix.
                _pageTotalCellPositions = GetLinkPositions(cell, "e140212", "总共页[]");
                _pageIndexCellPositions = GetLinkPositions(cell, "e140213", "第几页[]");
                _jianNameCellPositions = GetLinkPositions(cell, "e140202", "检验批名称[]");
                _jianNumberCellPositions = GetLinkPositions(cell, "e140205", "检验批编号[]");
                _xiangNameCellPositions = GetLinkPositions(cell, "e140210", "分项工程名称[]");
                _buZiNameCellPositions = GetLinkPositions(cell, "e140211", "分部(子分部)工程名称[]");
            }

            /// <summary>
            /// Writes the header values to the same cell positions on every sheet, so it must run
            /// after all pages are copied. Each block runs only when positions were found. The page
            /// index is 1-based per sheet, and the page total is the count computed by BuildYuan.
            /// </summary>
            private void WriteInfo(AxCELL50Lib.AxCell cell, int pageCount)
            {
                if (_pageIndexCellPositions?.Count > 0)
                {
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        var pageIndexContent = (i + 1).ToString();
                        foreach (var p in _pageIndexCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col   = p.Col,
                                                                  Row   = p.Row,
                                                                  Sheet = i,
                                                          }, pageIndexContent);
                        }
                    }
                }

                if (_pageTotalCellPositions?.Count > 0)
                {
                    var pageCountContent = pageCount.ToString();
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _pageTotalCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col   = p.Col,
                                                                  Row   = p.Row,
                                                                  Sheet = i,
                                                          }, pageCountContent);
                        }
                    }
                }

                if (_jianNameCellPositions?.Count > 0)
                {
                    // A null JianName leaves only the suffix in these cells.
                    var jianNameContent = JianName + "检验批质量验收记录";
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _jianNameCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col   = p.Col,
                                                                  Row   = p.Row,
                                                                  Sheet = i,
                                                          }, jianNameContent);
                        }
                    }
                }

                if (_jianNumberCellPositions?.Count > 0)
                {
                    var jianNumberContent = JianTableNumber;
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _jianNumberCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col   = p.Col,
                                                                  Row   = p.Row,
                                                                  Sheet = i,
                                                          }, jianNumberContent);
                        }
                    }
                }

                if (_buZiNameCellPositions?.Count > 0)
                {
                    var buZiNameContent = BuZiName;
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _buZiNameCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col   = p.Col,
                                                                  Row   = p.Row,
                                                                  Sheet = i,
                                                          }, buZiNameContent);
                        }
                    }
                }

                if (_xiangNameCellPositions?.Count > 0)
                {
                    // Unlike CommonYuanHandler, this handler adds a fixed suffix to the sub-item
                    // name.
                    var xiangNameContent = XiangName + "分项";
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _xiangNameCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col   = p.Col,
                                                                  Row   = p.Row,
                                                                  Sheet = i,
                                                          }, xiangNameContent);
                        }
                    }
                }
            }

            /// <summary>
            /// rowIndex selects the same row in each of the three primary areas, and sheetIndex
            /// replaces the template's sheet. rowIndex must be below the area's row count, which
            /// BuildYuan guarantees by taking it modulo that count.
            /// </summary>
            private void WritePrimaryItem(AxCELL50Lib.AxCell cell, PrimaryWriteItem item, int sheetIndex,
                                          int                rowIndex)
            {
                if (_primaryNumberPositions?.Count > 0)
                {
                    CellPosition numberCellPosition = new CellPosition
                                                      {
                                                              Sheet = sheetIndex,
                                                              Col   = _primaryNumberPositions[rowIndex].Col,
                                                              Row   = _primaryNumberPositions[rowIndex].Row,
                                                      };
                    cell.SetCellString(numberCellPosition, item.Number);
                }

                if (_primaryProjectPositions?.Count > 0)
                {
                    CellPosition projectCellPosition = new CellPosition
                                                       {
                                                               Sheet = sheetIndex,
                                                               Col   = _primaryProjectPositions[rowIndex].Col,
                                                               Row   = _primaryProjectPositions[rowIndex].Row,
                                                       };
                    cell.SetCellString(projectCellPosition, item.Name);
                }

                if (_primaryResultPositions?.Count > 0)
                {
                    CellPosition resultCellPosition = new CellPosition
                                                      {
                                                              Sheet = sheetIndex,
                                                              Col   = _primaryResultPositions[rowIndex].Col,
                                                              Row   = _primaryResultPositions[rowIndex].Row,
                                                      };
                    cell.SetCellString(resultCellPosition, item.Result);
                }
            }

            /// <summary>
            /// Writes the number and name, then the records. The i-th record's part goes i steps to
            /// the right-top of the project cell, and its result i steps to the right-bottom, for
            /// at most SplitAmount records. A flagged result cell gets the over-proof image;
            /// otherwise any image is deleted from it.
            /// </summary>
            private void WriteCommonItem(AxCELL50Lib.AxCell cell, CommonWriteItem item, int sheetIndex, int rowIndex)
            {
                if (_commonNumberPositions?.Count > 0)
                {
                    CellPosition numberCellPosition = new CellPosition
                                                      {
                                                              Sheet = sheetIndex,
                                                              Col   = _commonNumberPositions[rowIndex].Col,
                                                              Row   = _commonNumberPositions[rowIndex].Row,
                                                      };
                    cell.SetCellString(numberCellPosition, item.Number);
                }

                if (_commonProjectPositions?.Count > 0)
                {
                    CellPosition projectCellPosition = new CellPosition
                                                       {
                                                               Sheet = sheetIndex,
                                                               Col   = _commonProjectPositions[rowIndex].Col,
                                                               Row   = _commonProjectPositions[rowIndex].Row,
                                                       };
                    cell.SetCellString(projectCellPosition, item.Name);
                }

                // The records are anchored on the project cell rather than on a result area; this
                // handler declares no common result area.
                if (_commonProjectPositions?.Count > 0)
                {
                    CellPosition resultBeginCellPosition = new CellPosition
                                                           {
                                                                   Sheet = sheetIndex,
                                                                   Col   = _commonProjectPositions[rowIndex].Col,
                                                                   Row   = _commonProjectPositions[rowIndex].Row,
                                                           };
                    // The Math.Min bound keeps the loop within both SplitAmount and the record
                    // count. A null Records list writes no pairs.
                    for (int i = 0; i < Math.Min(SplitAmount, item.Records?.Count ?? 0); i++)
                    {
                        var record = item.Records[i];
                        var partCell = cell.GetNextPosition(resultBeginCellPosition,
                                                            CellUtils.NextPositionDirection.RightTop, i + 1);
                        var resultCell = cell.GetNextPosition(resultBeginCellPosition,
                                                              CellUtils.NextPositionDirection.RightBottom, i + 1);

                        cell.SetCellString(partCell, record.Part);
                        cell.SetCellString(resultCell, record.Result);
                        if (record.ShowOverProof)
                        {
                            cell.SetCellShangJiaoImage(resultCell);
                        }
                        else
                        {
                            cell.DeleteImage(resultCell);
                        }
                    }
                }
            }

            private class PrimaryWriteItem
            {
                public string Number { get; set; }

                public string Name { get; set; }

                public string Result { get; set; }
            }

            private class CommonWriteItem
            {
                public string Number { get; set; }

                public string Name { get; set; }

                public List<RecordModel> Records { get; set; }

                public class RecordModel
                {
                    public string Part { get; set; }

                    public string Result { get; set; }

                    public bool ShowOverProof { get; set; }
                }
            }

            /// <summary>
            /// Returns the template bytes unchanged when there is nothing to write. Otherwise it
            /// validates both areas and sizes the page count for the longer list. It then copies
            /// sheet 0 to make the pages, writes primary and common rows independently, and writes
            /// the headers last.
            /// </summary>
            public override byte[] BuildYuan()
            {
                if (_primaryItems.Count == 0 && _commonItems.Count == 0)
                {
                    return YuanCellContent;
                }

                var itemNumberAmount = _primaryNumberPositions.Count;
                // The primary number, project and result areas must have the same non-zero row
                // count. A template missing any of them fails here with BizException.
                if (!(itemNumberAmount != 0 && _primaryNumberPositions.Count == itemNumberAmount &&
                      _primaryProjectPositions.Count == itemNumberAmount) || !(_primaryResultPositions.Count == itemNumberAmount))
                {
                    throw new BizException("该表页主控项目区域变量设置错误");
                }
                var itemNumberAmount2 = _commonNumberPositions.Count;
                // The common number and project areas must have the same row count, and it must
                // not be zero.
                if (!(itemNumberAmount2 != 0 && _commonNumberPositions.Count == itemNumberAmount2) ||
                    !(_commonProjectPositions.Count == itemNumberAmount2) )
                {
                    throw new BizException("该表页一般项目区域变量设置错误");
                }

                // Ceiling division per area, and the larger result wins. Example: 7 primary rows
                // on 5-row pages give 2 pages, and 3 common rows on 4-row pages give 1. The sheet
                // gets 2 pages, and the second page has no common rows.
                int pageCount1 = (_primaryItems.Count + itemNumberAmount - 1) / itemNumberAmount;
                int pageCount2 = (_commonItems.Count + itemNumberAmount2 - 1) / itemNumberAmount2;
                int pageCount = Math.Max(pageCount1, pageCount2);

                AxCELL50Lib.AxCell cell = Cell;
                cell.SetSheetLabel(0,"第1页");
                // Copies are taken before any row is written, so each extra page starts as a copy
                // of the unfilled template sheet.
                if (pageCount > 1)
                {
                    for (int i = 1; i < pageCount; i++)
                    {
                        CommonUtils.CopySheet(cell, 0,i);
                        cell.SetSheetLabel(i,$"第{(i+1)}页");
                    }
                }

                // Item i lands on sheet i / rows at row i % rows. Example: with 5 rows, item 7
                // goes to sheet 1, row 2.
                for (int i = 0; i < _primaryItems.Count; i++)
                {
                    var item = _primaryItems[i];
                    var sheetIndex = i / itemNumberAmount;
                    var rowIndex = i % itemNumberAmount;
                    WritePrimaryItem(cell, item, sheetIndex, rowIndex);
                }

                for (int i = 0; i < _commonItems.Count; i++)
                {
                    var item = _commonItems[i];
                    var sheetIndex = i / itemNumberAmount2;
                    var rowIndex = i % itemNumberAmount2;
                    WriteCommonItem(cell, item, sheetIndex, rowIndex);
                }

                // Runs after the pages exist because WriteInfo loops over GetTotalSheets.
                WriteInfo(cell, pageCount);

                return cell.GetContent();
            }
        }

          /// <summary>
          /// Generic handler, used directly for unlisted names and as the base of every other
          /// handler except NiBoYuanHandler. It lays projects out one row per item in row-aligned
          /// template areas. It can also split a result cell into sub-cells so several records
          /// share a row. WriteItem and WriteInfo are the override points; subclasses extend them
          /// and call the base.
          /// </summary>
          private class CommonYuanHandler : YuanHandlerBase
        {
            /// <summary>
            /// Area variable names. Each area is a column of cells, one per row, and every
            /// non-empty area must have the same row count.
            /// </summary>
            private const string ItemNumberVar = "编号[]";
            private const string ProjectVar = "验收项目[]";
            private const string PartVar = "验收部位[]";
            private const string ResultVar = "验收情况记录[]";
            private const string _YanShouGuiDingVar = "验收规定[]";
            private const string _YanShouYiJuVar = "验收依据名称[]";
            private const string _ShiGongYiJuGuiDingVar = "施工依据规定[]";

            private List<CellPosition> _bhCellPositions;
            private List<CellPosition> _xmCellPositions;
            private List<CellPosition> _bwCellPositions;
            private List<CellPosition> _resultCellPositions;
            private List<CellPosition> _ysgdCellPositions;
            private List<CellPosition> _ysyjmcCellPositions;
            private List<CellPosition> _sgyjgdCellPositions;

            private List<CellPosition> _pageTotalCellPositions;
            private List<CellPosition> _pageIndexCellPositions;
            private List<CellPosition> _jianNameCellPositions;
            private List<CellPosition> _jianCategoryNameCellPositions;
            private List<CellPosition> _jianPartCellPositions;
            private List<CellPosition> _jianNumberCellPositions;
            private List<CellPosition> _jianNumber2CellPositions;
            private List<CellPosition> _jianNumber4CellPositions;
            private List<CellPosition> _buNameCellPositions;
            private List<CellPosition> _ziNameCellPositions;
            private List<CellPosition> _xiangNameCellPositions;
            private List<CellPosition> _buZiNameCellPositions;

            /// <summary>
            /// Number of sub-cells in the template's first result cell once unmerged. It is zero
            /// when there is no result area, which makes BuildYuan reject records while SplitCell
            /// is on.
            /// </summary>
            private int _resultCellCanSplitCellAmount;


            #region private method
            /// <summary>
            /// Measures the split width by unmerging the first result cell and counting the cells
            /// of the resulting area. This changes the loaded template, which is why BuildYuan
            /// reloads YuanCellContent before writing. Returns null when the template has no result
            /// area.
            /// </summary>
            private int? GetResultCellSplitCellAmount(AxCELL50Lib.AxCell cell)
            {
                var rs = cell.GetCellPositions(cell.GetAreaVarArea(ResultVar));
                if (!(rs?.Count > 0))
                {
                    return null;
                }
                var firstP = rs[0];
                var unresultArea = cell.UnMergeCells(firstP);
                return cell.GetCellPositions(unresultArea).Count;
            }

          

            /// <summary>
            /// Writes one row: number, project name, part and result, each only when its area has
            /// cells. Continuation rows (SameAsAbove) below the top of a page show number and name
            /// according to SameAsAboveMethod. On row 0 of a page the real number and name are
            /// written again, so a page never starts with a blank or a repeat marker.
            /// </summary>
            protected virtual void WriteItem(WriteItemEnvironment itemEnvironment, WriteItemModel writeItem)
            {
                AxCELL50Lib.AxCell cell = itemEnvironment.Cell;
                var rowIndex = itemEnvironment.CurrentPageRowIndex;
                var pageIndex = itemEnvironment.CurrentPageIndex;

                var bhCellPositions = _bhCellPositions;
                if (bhCellPositions.Count > 0)
                {
                    CellPosition bhCellPosition = bhCellPositions[rowIndex];
                    bhCellPosition.Sheet = pageIndex;
                    string number;
                    if (rowIndex > 0 && writeItem.SameAsAbove)
                    {
                        switch (SameAsAboveMethod)
                        {
                            case YuanSameProjectOutputMode.WriteOriginal:
                                number = writeItem.Number;
                                break;
                            case YuanSameProjectOutputMode.WriteTongShang:
                                number = TS;
                                break;
                            // Merge mode joins this cell with the block above and leaves the text
                            // empty, so nothing is written into it afterwards.
                            case YuanSameProjectOutputMode.MergeCell:
                                MergeUpCell(cell, bhCellPosition);
                                number = string.Empty;
                                break;
                            // An enum value outside the three handled modes throws before anything
                            // is written for this row.
                            default:
                                throw new ArgumentOutOfRangeException(nameof(SameAsAboveMethod));
                        }

                    }
                    else
                    {
                        number = writeItem.Number;
                    }

                    // Empty text is never written. In merge mode the cell is left as the merge
                    // made it, and a null or empty project number leaves the template's own cell
                    // text in place.
                    if (!string.IsNullOrEmpty(number))
                    {
                        cell.SetCellString(bhCellPosition, number);
                    }

                }

                var xmCellPositions = _xmCellPositions;
                if (xmCellPositions.Count > 0)
                {
                    CellPosition projectCellPosition = xmCellPositions[rowIndex];
                    projectCellPosition.Sheet = pageIndex;
                    string name;
                    if (rowIndex > 0 && writeItem.SameAsAbove)
                    {
                        switch (SameAsAboveMethod)
                        {
                            case YuanSameProjectOutputMode.WriteOriginal:
                                name = writeItem.Name;
                                break;
                            case YuanSameProjectOutputMode.WriteTongShang:
                                name = TS;
                                break;
                            case YuanSameProjectOutputMode.MergeCell:
                                MergeUpCell(cell, projectCellPosition);
                                name = string.Empty;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException(nameof(SameAsAboveMethod));
                        }
                    }
                    else
                    {
                        name = writeItem.Name;
                    }
                    if (!string.IsNullOrEmpty(name))
                    {
                        cell.SetCellString(projectCellPosition, name);
                    }

                }

                var bwCellPositions = _bwCellPositions;
                if (bwCellPositions.Count > 0)
                {
                    CellPosition partCellPosition = bwCellPositions[rowIndex];
                    partCellPosition.Sheet = pageIndex;
                    // Only the first record's part is shown, even for a split row. BuildYuan
                    // always creates at least one record per item.
                    cell.SetCellString(partCellPosition, writeItem.Records.FirstOrDefault().Part);
                }

                var resultCellPositions = _resultCellPositions;
                if (resultCellPositions.Count> 0)
                {
                    CellPosition resultCellPosition = resultCellPositions[rowIndex];
                    resultCellPosition.Sheet = pageIndex;


                    // Splitting needs both a splittable item and the SplitCell option. The result
                    // cell is unmerged in place on its page, and its sub-cell count must equal the
                    // width measured on the template.
                    if (writeItem.CanSplit && SplitCell)
                    {
                        CellArea unResultArea = cell.UnMergeCells(resultCellPosition);
                        List<CellPosition> resultCellPositionList =
                                cell.GetCellPositions(unResultArea);
                        // A mismatch throws BizException reporting both the measured and the
                        // actual count.
                        if (!(resultCellPositionList.Count == _resultCellCanSplitCellAmount))
                        {
                            throw new BizException($"拆分格式子数不一致,检测值：{_resultCellCanSplitCellAmount} 实际值：{resultCellPositionList.Count}");
                        }

                        // Records fill the sub-cells in the order GetCellPositions returns them.
                        // Missing records leave the trailing sub-cells untouched, with no text or
                        // image change.
                        for (int i = 0; i < resultCellPositionList.Count; i++)
                        {
                            if (writeItem.Records?.Count > i)
                            {
                                var record = writeItem.Records[i];
                                cell.SetCellString(resultCellPositionList[i], record.Result);
                                if (record.ShowOverProof)
                                {
                                    cell.SetCellShangJiaoImage(resultCellPositionList[i]);
                                }
                                else
                                {
                                    cell.DeleteImage(resultCellPositionList[i]);
                                }
                            }
                        }

                        // On a continuation row inside a page, a thin line is drawn on the top
                        // border of the unmerged area, separating its sub-cells from the rows
                        // above.
                        if (rowIndex > 0 && writeItem.SameAsAbove)
                        {
                            cell.DrawGridLine(unResultArea, GridLineBorderType.CellTopBorder, GridLineType.SmallLine);
                        }
                    }
                    else
                    {
                        // An unsplit row shows only the first record's result and over-proof image
                        // in the whole cell. The image is removed when the record is not flagged.
                        cell.SetCellString(resultCellPosition, writeItem.Records.FirstOrDefault().Result);
                        if (writeItem.Records.FirstOrDefault().ShowOverProof)
                        {
                            cell.SetCellShangJiaoImage(resultCellPosition);
                        }
                        else
                        {
                            cell.DeleteImage(resultCellPosition);
                        }
                    }
                    
                   



                }


            }

            /// <summary>
            /// Writes every header value to its fixed positions on every sheet, so it must run
            /// after paging. The values are: the 1-based page index, the total page count from the
            /// environment, the lot name with a fixed suffix, the bare lot name, InfoName, the
            /// table number and its two prefixes, and the path names. A null value is passed to
            /// SetCellString as is.
            /// </summary>
            protected virtual void WriteInfo(WriteInfoEnvironment environment)
            {
                AxCELL50Lib.AxCell cell = environment.Cell;
                if (_pageIndexCellPositions?.Count > 0)
                {
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        var pageIndexContent = (i + 1).ToString();
                        foreach (var p in _pageIndexCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col = p.Col,
                                                                  Row = p.Row,
                                                                  Sheet = i,
                                                          }, pageIndexContent);
                        }
                    }
                }

                if (_pageTotalCellPositions?.Count > 0)
                {
                    // With no write items BuildYuan passes 0, so page-total cells read "0".
                    var pageCountContent = environment.PageCount.ToString();
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _pageTotalCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col = p.Col,
                                                                  Row = p.Row,
                                                                  Sheet = i,
                                                          }, pageCountContent);
                        }
                    }
                }

                if (_jianNameCellPositions?.Count > 0)
                {
                    var jianNameContent = JianName + "检验批质量验收记录";
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _jianNameCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col = p.Col,
                                                                  Row = p.Row,
                                                                  Sheet = i,
                                                          }, jianNameContent);
                        }
                    }
                }

                if (_jianCategoryNameCellPositions?.Count > 0)
                {
                    var jianCategoryNameContent = JianName;
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _jianCategoryNameCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col = p.Col,
                                                                  Row = p.Row,
                                                                  Sheet = i,
                                                          }, jianCategoryNameContent);
                        }
                    }
                }

                if (_jianPartCellPositions?.Count > 0)
                {
                    var jianPartContent = InfoName;
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _jianPartCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col = p.Col,
                                                                  Row = p.Row,
                                                                  Sheet = i,
                                                          }, jianPartContent);
                        }
                    }
                }

                if (_jianNumberCellPositions?.Count > 0)
                {
                    var jianNumberContent = JianTableNumber;
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _jianNumberCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col = p.Col,
                                                                  Row = p.Row,
                                                                  Sheet = i,
                                                          }, jianNumberContent);
                        }
                    }
                }

                if (_jianNumber2CellPositions?.Count > 0)
                {
                    var jianNumber2Content = JianNumberPrefix2;
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _jianNumber2CellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col = p.Col,
                                                                  Row = p.Row,
                                                                  Sheet = i,
                                                          }, jianNumber2Content);
                        }
                    }
                }

                if (_jianNumber4CellPositions?.Count > 0)
                {
                    var jianNumber4Content = JianNumberPrefix4;
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _jianNumber4CellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col = p.Col,
                                                                  Row = p.Row,
                                                                  Sheet = i,
                                                          }, jianNumber4Content);
                        }
                    }
                }

                if (_buNameCellPositions?.Count > 0)
                {
                    var buNameContent = BuName;
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _buNameCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col = p.Col,
                                                                  Row = p.Row,
                                                                  Sheet = i,
                                                          },buNameContent);
                        }
                    }
                }

                if (_ziNameCellPositions?.Count > 0)
                {
                    var ziNameContent = ZiName;
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _ziNameCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col = p.Col,
                                                                  Row = p.Row,
                                                                  Sheet = i,
                                                          }, ziNameContent);
                        }
                    }
                }

                if (_xiangNameCellPositions?.Count > 0)
                {
                    var xiangNameContent = XiangName;
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _xiangNameCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col = p.Col,
                                                                  Row = p.Row,
                                                                  Sheet = i,
                                                          }, xiangNameContent);
                        }
                    }
                }

                if (_buZiNameCellPositions?.Count > 0)
                {
                    var buZiNameContent = BuZiName;
                    for (int i = 0; i < cell.GetTotalSheets(); i++)
                    {
                        foreach (var p in _buZiNameCellPositions)
                        {
                            CellUtils.SetCellString(cell, new CellPosition
                                                          {
                                                                  Col = p.Col,
                                                                  Row = p.Row,
                                                                  Sheet = i,
                                                          }, buZiNameContent);
                        }
                    }
                }
            }
            #endregion

            /// <summary>
            /// Loads the template over the lot sheet and records every area and header position.
            /// The split width is measured last because measuring unmerges a cell; the positions
            /// above are collected from the merged template.
            /// </summary>
            public CommonYuanHandler(InitModel initData) : base(initData)
            {
                AxCELL50Lib.AxCell cell = Cell;
                cell.SetContent(YuanCellContent);



                _bhCellPositions = cell.GetCellPositions(cell.GetAreaVarArea(ItemNumberVar));
                _xmCellPositions = cell.GetCellPositions(cell.GetAreaVarArea(ProjectVar));
                _bwCellPositions = cell.GetCellPositions(cell.GetAreaVarArea(PartVar));
                _resultCellPositions = cell.GetCellPositions(cell.GetAreaVarArea(ResultVar));
                _ysgdCellPositions = cell.GetCellPositions(cell.GetAreaVarArea(_YanShouGuiDingVar));
                _ysyjmcCellPositions = cell.GetCellPositions(cell.GetAreaVarArea(_YanShouYiJuVar));
                _sgyjgdCellPositions = cell.GetCellPositions(cell.GetAreaVarArea(_ShiGongYiJuGuiDingVar));

                _pageTotalCellPositions = GetLinkPositions(cell, "e140212", "总共页[]");
                _pageIndexCellPositions = GetLinkPositions(cell, "e140213", "第几页[]");
                _jianNameCellPositions = GetLinkPositions(cell, "e140202", "检验批名称[]");
                _jianCategoryNameCellPositions = GetLinkPositions(cell, "e140203", "检验批目录名称[]");
                _jianPartCellPositions = GetLinkPositions(cell, "e140204", "检验批部位[]");
                _jianNumberCellPositions = GetLinkPositions(cell, "e140205", "检验批编号[]");
                // The two number-prefix targets have no cell variable and are found by link code
                // only.
                _jianNumber2CellPositions = GetLinkPositions(cell, "e140206", null);
                _jianNumber4CellPositions = GetLinkPositions(cell, "e140207", null);
                _buNameCellPositions = GetLinkPositions(cell, "e140208", "分部工程名称[]");
                _ziNameCellPositions = GetLinkPositions(cell, "e140209", "子分部工程名称[]");
                _xiangNameCellPositions = GetLinkPositions(cell, "e140210", "分项工程名称[]");
                _buZiNameCellPositions = GetLinkPositions(cell, "e140211", "分部(子分部)工程名称[]");



                // No result area yields null, which is stored as 0.
                _resultCellCanSplitCellAmount = GetResultCellSplitCellAmount(cell) ?? 0;
            }


            /// <summary>
            /// Turns YuanProjects into a flat list of write items and reloads the template. It then
            /// checks that all present areas share one row count, creates one sheet per page of
            /// rows, writes each item, and finishes with the header info. A project with neither
            /// records nor full check is left out entirely and does not use up a project index.
            /// </summary>
            public override byte[] BuildYuan()
            {


                var cell = Cell;

                List<WriteItemModel> writeItems = new List<WriteItemModel>();
                int projectIndex = 0;
                int itemIndex = 0;

                foreach (var project in YuanProjects)
                {
                    if (project.Records?.Count > 0)
                    {
                        // splitAmount is how many records share one row: the measured sub-cell
                        // count when SplitCell is on, otherwise 1.
                        int splitAmount;
                        if (SplitCell )
                        {
                            splitAmount = _resultCellCanSplitCellAmount;
                        }
                        else
                        {
                            splitAmount = 1;
                        }

                        // With SplitCell on and a template lacking a result area, the width is 0
                        // and this throws InvalidOperationException.
                        if (!(splitAmount > 0))
                        {
                            throw new InvalidOperationException($"{nameof(splitAmount)} error,{splitAmount}");
                        }

                        // A project with several sub-cells per row but no random range collapses
                        // to one unsplit row. That row shows the first record's part and the
                        // default result, since all its records would carry that same fixed text
                        // anyway.
                        if (splitAmount > 1 && project.RandomSetting == null)
                        {
                            var result = AutoFillRandom ? (project.IsPrimary ? PrimaryProjectResultDefaultContent : CommonProjectResultDefaultContent) : string.Empty;
                            //全数合格
                            WriteItemModel writeItem = new WriteItemModel
                                                       {
                                                               Project = project,
                                                               ProjectIndex = projectIndex,
                                                               ItemIndex = itemIndex++,
                                                               SameAsAbove = false,
                                                               CanSplit = false,
                                                               Records = new List<WriteItemModel.RecordModel>
                                                                         {
                                                                                 new WriteItemModel.RecordModel
                                                                                 {
                                                                                         Part = project.Records.FirstOrDefault().Part,
                                                                                         Result = result,
                                                                                 },
                                                                         },
                                                       };
                            writeItems.Add(writeItem);
                        }
                        else
                        {
                            // The queue yields parts in record order, so each record keeps its own
                            // part.
                            Queue<string> partQueue =
                                    new Queue<string>(project.Records.Mapping(m => m.Part));
                            // Example: 7 records with splitAmount 3 give rows of 3, 3 and 1
                            // records. The first row has SameAsAbove false and the other two true.
                            // All three share one ProjectIndex, while ItemIndex keeps counting
                            // across projects.
                            for (int i = 0; i < project.Records.Count; i += splitAmount)
                            {
                                WriteItemModel writeItem = new WriteItemModel
                                                           {
                                                                   Project = project,
                                                                   ProjectIndex = projectIndex,
                                                                   ItemIndex = itemIndex++,
                                                                   SameAsAbove = i > 0,
                                                                   Records = new List<WriteItemModel.RecordModel>(),
                                                                   CanSplit = true,
                                                           };
                                for (int j = i; j < Math.Min(i + splitAmount, project.Records.Count); j++)
                                {
                                    var record = project.Records[j];
                                    string part = partQueue.Dequeue();
                                    writeItem.Records.Add(new WriteItemModel.RecordModel
                                                          {
                                                                  Part          = part,
                                                                  Result        = record.Result,
                                                                  ShowOverProof = record.ShowOverProof,
                                                          });
                                }

                                writeItems.Add(writeItem);
                            }
                        }

                        // Incremented once per written project, not per row, so
                        // ShanDongYuanHandler's numbering stays 1, 2, 3 across split rows.
                        projectIndex++;
                    }
                    else if (project.IsFullCheck)
                    {

                        // A full-check project becomes one unsplit row whose part is QUANSHU. Its
                        // result is the default text only with auto fill on.
                        var result = AutoFillRandom ? (project.IsPrimary ? PrimaryProjectResultDefaultContent : CommonProjectResultDefaultContent) : string.Empty;
                        //全数合格
                        WriteItemModel writeItem = new WriteItemModel
                                                   {
                                                           Project      = project,
                                                           ProjectIndex = projectIndex,
                                                           ItemIndex = itemIndex++,
                                                           Records      = new List<WriteItemModel.RecordModel>
                                                                          {
                                                                                  new WriteItemModel.RecordModel
                                                                                  {
                                                                                          Part   = QUANSHU,
                                                                                          Result = result,
                                                                                          ShowOverProof = false,
                                                                                  },
                                                                          },
                                                           SameAsAbove  = false,
                                                   };
                        writeItems.Add(writeItem);
                        projectIndex++;
                    }
                }


                // Reloading discards the unmerge done in the constructor and any other change made
                // to the cell since, so writing starts from the template as delivered.
                cell.SetContent(YuanCellContent);
                // The row count comes from the number area, or from the project area when the
                // template has no number area. With neither area, pageCount is 0 and the check
                // below throws.
                var itemNumberAmount = _bhCellPositions.Count;
                if (itemNumberAmount == 0)
                {
                    itemNumberAmount = _xmCellPositions.Count;
                }
                // Ceiling division: 11 items on 5-row pages give 3 pages.
                int pageCount = itemNumberAmount == 0 ? 0 : (writeItems.Count + itemNumberAmount - 1) / itemNumberAmount;

                // Every area that exists must have exactly itemNumberAmount cells. An area with no
                // cells is allowed and simply not written.
                if (!(itemNumberAmount != 0 && (_bhCellPositions.Count <= 0 || _bhCellPositions.Count == itemNumberAmount) &&
                      (_xmCellPositions.Count <= 0 || _xmCellPositions.Count == itemNumberAmount) && (_bwCellPositions.Count <= 0 || _bwCellPositions.Count == itemNumberAmount) &&
                      (_resultCellPositions.Count <= 0 || _resultCellPositions.Count == itemNumberAmount) && (_ysgdCellPositions.Count <= 0 || _ysgdCellPositions.Count == itemNumberAmount) &&
                      (_ysyjmcCellPositions.Count <= 0 || _ysyjmcCellPositions.Count == itemNumberAmount) &&
                      (_sgyjgdCellPositions.Count <= 0 || _sgyjgdCellPositions.Count == itemNumberAmount)))
                {

                    throw new BizException("该表页区域变量设置错误");
                }

                // Extra pages are copies of sheet 0, made before any row is written. With no items
                // pageCount is 0, so only sheet 0 remains, changed only by the headers.
                cell.SetSheetLabel(0,"第1页");
                if (pageCount > 1)
                {
                    for (int i = 1; i < pageCount; i++)
                    {
                        CommonUtils.CopySheet(cell, 0, i);
                        cell.SetSheetLabel(i,$"第{(i+1)}页");
                    }
                }

                // Item i goes to page i / rows, row i % rows. A project's continuation rows can
                // therefore cross a page break and restart there with the full number and name.
                for (int i = 0; i < writeItems.Count; i++)
                {
                    var writeItem = writeItems[i];
                    var pageIndex = i / itemNumberAmount;
                    var rowIndex = i % itemNumberAmount;
                    WriteItem(new WriteItemEnvironment {Cell      = cell, PageCount = pageCount, CurrentPageIndex = pageIndex, PageRowCount = itemNumberAmount, CurrentPageRowIndex = rowIndex},
                              writeItem);
                }

                // Headers are written last so they reach every copied page.
                WriteInfo(new WriteInfoEnvironment {Cell = cell, PageCount = pageCount});
                return cell.GetContent();
            }
            #region models

            /// <summary>
            /// One output row. Number and Name read through Project, so Project must be set.
            /// CanSplit is true only for chunks from the split path, and that flag lets WriteItem
            /// unmerge the result cell.
            /// </summary>
            public class WriteItemModel
            {
                public ProjectModel Project { get; set; }

                public int ItemIndex { get; set; }

                public int ProjectIndex { get; set; }

                public string Number => Project.Number;

                public string Name => Project.Name;

                public List<RecordModel> Records { get; set; }

                public bool SameAsAbove { get; set; }

                public bool CanSplit { get; set; }

                public class RecordModel
                {
                    public string Part { get; set; }

                    public string Result { get; set; }

                    public bool ShowOverProof { get; set; }
                }
            }

            /// <summary>
            /// Position of the row being written. PageRowCount lets overriding handlers check their
            /// own areas against the page row count.
            /// </summary>
            public class WriteItemEnvironment
            {
                public AxCELL50Lib.AxCell Cell { get; set; }

                public int PageCount { get; set; }

                public int CurrentPageIndex { get; set; }

                public int PageRowCount { get; set; }

                public int CurrentPageRowIndex { get; set; }
            }

            public class WriteInfoEnvironment
            {
                public AxCELL50Lib.AxCell Cell { get; set; }

                public int PageCount { get; set; }
            }
            #endregion
        }

        /// <summary>
        /// Uses CommonYuanHandler unchanged.
        /// </summary>
        private class FuJianYuanHandler : CommonYuanHandler
        {
            public FuJianYuanHandler(InitModel initData) : base(initData)
            {
            }
        }

          /// <summary>
          /// Uses CommonYuanHandler unchanged.
          /// </summary>
          private class FunJian2YuanHandler : CommonYuanHandler
        {
            public FunJian2YuanHandler(InitModel initData) : base(initData)
            {
            }
        }
        /// <summary>
        /// Uses CommonYuanHandler unchanged.
        /// </summary>
        private class NeiMengGuYuanHandler : CommonYuanHandler
        {
            public NeiMengGuYuanHandler(InitModel initData) : base(initData)
            {
            }
        }

        /// <summary>
        /// Differs only in the table number written to the lot-number header cells.
        /// </summary>
        private class XinJiangYuanHandler : CommonYuanHandler
        {
            public XinJiangYuanHandler(InitModel initData) : base(initData)
            {
            }

            /// <summary>
            /// Builds "C", the lot number, a hyphen and the sort number padded to three digits.
            /// Example: number "0102" with sort 5 gives "C0102-005".
            /// </summary>
            protected override string JianTableNumber => "C" + JianNumber + "-" + InfoSortNo.ToString("D3");
        }

        private class GuangXiYuanHandler : CommonYuanHandler
        {
            public GuangXiYuanHandler(InitModel initData) : base(initData)
            {
            }

            /// <summary>
            /// Puts a fixed prefix before the common table number. Example: number "0102" with sort
            /// 5 gives the prefix followed by "0102005".
            /// </summary>
            protected override string JianTableNumber => "桂建质" + base.JianTableNumber;
        }

        /// <summary>
        /// Uses CommonYuanHandler unchanged.
        /// </summary>
        private class GuoBiaoYuanHandler : CommonYuanHandler
        {
            public GuoBiaoYuanHandler(InitModel initData) : base(initData)
            {
            }
        }

        /// <summary>
        /// Uses CommonYuanHandler unchanged.
        /// </summary>
        private class HuBeiYuanHandler : CommonYuanHandler
        {
            public HuBeiYuanHandler(InitModel initData) : base(initData)
            {

            }
        }

        /// <summary>
        /// Adds a stat column to the right of the result area and blanks the number on continuation
        /// rows. It keeps its own lists of number and result positions, read from the template it
        /// reloads.
        /// </summary>
        private class ShanXiYuanHandler : CommonYuanHandler
        {
            List<CellPosition> _bhCellPositions;
            private List<CellPosition> _resultCellPositions;
            private int? _statPositionCol;

            public ShanXiYuanHandler(InitModel initData) : base(initData)
            {
                // Reloading also restores the result cell that the base constructor unmerged while
                // measuring, so the positions below come from the merged template.
                AxCELL50Lib.AxCell cell = Cell;
                cell.SetContent(YuanCellContent);
                _resultCellPositions = cell.GetCellPositions(cell.GetAreaVarArea("验收情况记录[]"));
                _bhCellPositions = cell.GetCellPositions(cell.GetAreaVarArea("编号[]"));
                if (_resultCellPositions?.Count > 0)
                {
                    // The stat column is the column of the cell to the right of the first result
                    // cell. There is none when the template has no result area or no such
                    // neighbour.
                    var p = cell.GetNextPosition(_resultCellPositions[0], CellUtils.NextPositionDirection.Right);
                    if (p != null)
                    {
                        _statPositionCol = p.Col;
                    }
                }
            }

            protected override void WriteItem(WriteItemEnvironment itemEnvironment, WriteItemModel writeItem)
            {
                // The result area must have one cell per page row. A template without a result
                // area throws here, even though the base layout would accept it.
                if (!(_resultCellPositions.Count == itemEnvironment.PageRowCount))
                {
                    throw new BizException("记录列行数不一致");
                }

                base.WriteItem(itemEnvironment, writeItem);
                AxCELL50Lib.AxCell cell = itemEnvironment.Cell;
                if (_bhCellPositions.Count > 0)
                {
                    CellPosition bhCellPosition = new CellPosition
                                                  {
                                                          Sheet =  itemEnvironment.CurrentPageIndex,
                                                          Col   = _bhCellPositions[itemEnvironment.CurrentPageRowIndex].Col,
                                                          Row   = _bhCellPositions[itemEnvironment.CurrentPageRowIndex].Row
                                                  };
                    // Blanks the number the base just wrote on continuation rows below the top of
                    // a page, whatever SameAsAboveMethod chose.
                    if (itemEnvironment.CurrentPageRowIndex > 0 && writeItem.SameAsAbove)
                    {
                        cell.SetCellString(bhCellPosition, string.Empty);
                    }
                }

                if (_statPositionCol.HasValue)
                {
                    CellPosition statCellPosition = new CellPosition
                    {
                        Sheet = itemEnvironment.CurrentPageIndex,
                        Col = _statPositionCol.Value,
                        Row = _resultCellPositions[itemEnvironment.CurrentPageRowIndex].Row
                    };
                    // Writes HG beside every row's result. On continuation rows the stat cell is
                    // merged into the block above, so one project's stat cell spans all its rows
                    // on that page.
                    cell.SetCellString(statCellPosition, HG);
                    if (itemEnvironment.CurrentPageRowIndex > 0 && writeItem.SameAsAbove)
                    {
                        MergeUpCell(cell, statCellPosition);
                    }
                }
            }
        }

        /// <summary>
        /// Numbers rows by project order instead of by the lot's project number.
        /// </summary>
        private class ShanDongYuanHandler : CommonYuanHandler
        {
            List<CellPosition> _bhCellPositions;

            public ShanDongYuanHandler(InitModel initData) : base(initData)
            {
                AxCELL50Lib.AxCell cell = Cell;
                cell.SetContent(YuanCellContent);
                _bhCellPositions = cell.GetCellPositions(cell.GetAreaVarArea("编号[]"));
            }

            protected override void WriteItem(WriteItemEnvironment itemEnvironment, WriteItemModel writeItem)
            {
                // The base writes the project number first, and the lines below replace it.
                base.WriteItem(itemEnvironment, writeItem);
                if (_bhCellPositions.Count > 0)
                {
                    CellPosition bhCellPosition = new CellPosition
                                                  {
                                                          Sheet = itemEnvironment.CurrentPageIndex,
                                                          Col   = _bhCellPositions[itemEnvironment.CurrentPageRowIndex].Col,
                                                          Row   = _bhCellPositions[itemEnvironment.CurrentPageRowIndex].Row
                                                  };
                    // The number column shows the 1-based project index, and continuation rows are
                    // left blank, except on the first row of a page.
                    var content = itemEnvironment.CurrentPageRowIndex > 0 && writeItem.SameAsAbove ? string.Empty : (writeItem.ProjectIndex+1).ToString();
                    CellUtils.SetCellString(itemEnvironment.Cell, bhCellPosition, content);
                }
            }
        }

        /// <summary>
        /// Adds per-row columns for the acceptance-basis name, the regulation and the construction
        /// basis. It also writes a combined path into the sub-division header cell.
        /// </summary>
        private class GuangDongYuanHandler : CommonYuanHandler
        {
            private const string GUANGDONG_AREA_YSYJMC = "验收依据名称[]";
            private const string GUANGDONG_AREA_YSGD = "验收规定[]";
            private const string GUANGDONG_AREA_SGYJGD = "施工依据规定[]";

            private List<CellPosition> _ysyjmcCellPositions;
            private List<CellPosition> _ysgdCellPositions;
            private List<CellPosition> _sgyjgdCellPositions;
            private CellPosition _buZiNameCellPosition;

            string _ysyjName;
            string _ysyjNumber;

            public GuangDongYuanHandler(InitModel initData) : base(initData)
            {
                AxCELL50Lib.AxCell cell = Cell;
                cell.SetContent(YuanCellContent);
                _ysyjmcCellPositions = cell.GetCellPositions(cell.GetAreaVarArea(GUANGDONG_AREA_YSYJMC));
                _ysgdCellPositions = cell.GetCellPositions(cell.GetAreaVarArea(GUANGDONG_AREA_YSGD));
                _sgyjgdCellPositions = cell.GetCellPositions(cell.GetAreaVarArea(GUANGDONG_AREA_SGYJGD));
                // A single cell found by variable name only, with no link code, unlike the header
                // lists of the base.
                _buZiNameCellPosition = cell.GetCellPositionByCellVar("分部(子分部)工程名称[]");

                // Splits the acceptance-basis text after the first closing book-title mark: "《A》B"
                // gives name "《A》" and number "B". Text without the mark becomes the name with an
                // empty number. Null or empty text leaves both fields null.
                var ysyjContent = YsyjContent;
                if (!string.IsNullOrEmpty(ysyjContent))
                {
                    int pos = ysyjContent.IndexOf("》");
                    if (pos >= 0)
                    {
                        _ysyjName = ysyjContent.Substring(0, pos + 1);
                        _ysyjNumber = ysyjContent.Substring(pos + 1);
                    }
                    else
                    {
                        _ysyjName = ysyjContent;
                        _ysyjNumber = string.Empty;
                    }
                }
            }

            protected override void WriteItem(WriteItemEnvironment itemEnvironment, WriteItemModel writeItem)
            {
                // Each of these columns, when present, must have exactly one cell per page row.
                if (_ysyjmcCellPositions.Count > 0)
                {
                    if (!(_ysyjmcCellPositions.Count == itemEnvironment.PageRowCount))
                    {
                        throw new BizException("验收依据名称列行数不一致");
                    }
                }

                if (_ysgdCellPositions.Count > 0)
                {
                    if (!(_ysgdCellPositions.Count == itemEnvironment.PageRowCount))
                    {
                        throw new BizException("验收规定列行数不一致");
                    }
                }

                if (_sgyjgdCellPositions.Count > 0)
                {
                    if (!(_sgyjgdCellPositions.Count == itemEnvironment.PageRowCount))
                    {
                        throw new BizException("施工依据规定列行数不一致");
                    }
                }


                // The checks above run before the base write, so a mismatched template throws
                // before this row is written.
                base.WriteItem(itemEnvironment, writeItem);
                AxCELL50Lib.AxCell cell = itemEnvironment.Cell;



                if (_ysyjmcCellPositions.Count > 0)
                {
                    CellPosition ysyjmcPosition = _ysyjmcCellPositions[itemEnvironment.CurrentPageRowIndex];
                    ysyjmcPosition.Sheet = itemEnvironment.CurrentPageIndex;

                    // Parts are joined with slashes, so with no basis text a project numbered
                    // "5.1" gives "//5.1". Continuation rows are merged into the block above.
                    var ysyjmc = _ysyjName + "/" + _ysyjNumber + "/" + writeItem.Number;
                    cell.SetCellString(ysyjmcPosition, ysyjmc);
                    if (itemEnvironment.CurrentPageRowIndex > 0 && writeItem.SameAsAbove)
                    {
                        MergeUpCell(cell, ysyjmcPosition);
                    }
                }

                // Both regulation columns get the design-rule text only for projects with a random
                // range; other projects get an empty string.
                var ysgd =  writeItem.Project. RandomSetting!= null
                            ?writeItem.Project.DesignRoleContent
                            :string.Empty;

                if (_ysgdCellPositions.Count > 0)
                {
                    CellPosition ysgdCellPosition = _ysgdCellPositions[itemEnvironment.CurrentPageRowIndex];
                    ysgdCellPosition.Sheet = itemEnvironment.CurrentPageIndex;

                    cell.SetCellString(ysgdCellPosition, ysgd);
                    if (itemEnvironment.CurrentPageRowIndex > 0 && writeItem.SameAsAbove)
                    {
                        MergeUpCell(cell, ysgdCellPosition);
                    }
                }

                if (_sgyjgdCellPositions.Count > 0)
                {
                    CellPosition sgyjgdCellPosition = _sgyjgdCellPositions[itemEnvironment.CurrentPageRowIndex];
                    sgyjgdCellPosition.Sheet = itemEnvironment.CurrentPageIndex;
                    cell.SetCellString(sgyjgdCellPosition, ysgd);
                    if (itemEnvironment.CurrentPageRowIndex > 0 && writeItem.SameAsAbove)
                    {
                        MergeUpCell(cell, sgyjgdCellPosition);
                    }
                }
            }

            /// <summary>
            /// After the base headers, writes the bu, zi and xiang names joined by "/" into the
            /// single sub-division cell on each page. Null names become empty parts, giving for
            /// example "A/B/". The loop runs to PageCount, so with 0 pages nothing is written.
            /// </summary>
            protected override void WriteInfo(WriteInfoEnvironment environment)
            {
                base.WriteInfo(environment);
                if (!(null == _buZiNameCellPosition))
                {
                    var xlname=BuName + "/" + ZiName + "/" + XiangName;
                    for (int i = 0; i < environment.PageCount; i++)
                    {
                        CellUtils.SetCellString(environment.Cell,
                                                new CellPosition() {Sheet = i, Col = _buZiNameCellPosition.Col, Row = _buZiNameCellPosition.Row},xlname);
                    }
                }
            }
        }

        /// <summary>
        /// Blanks the number on continuation rows below the top of a page, after the base has
        /// written it.
        /// </summary>
        private class GanSuYuanHandler : CommonYuanHandler
        {
            List<CellPosition> _bhCellPositions;

            public GanSuYuanHandler(InitModel initData) : base(initData)
            {
                AxCELL50Lib.AxCell cell = Cell;
                cell.SetContent(YuanCellContent);
                _bhCellPositions = cell.GetCellPositions(cell.GetAreaVarArea("编号[]"));
            }

            protected override void WriteItem(WriteItemEnvironment itemEnvironment, WriteItemModel writeItem)
            {
                base.WriteItem(itemEnvironment, writeItem);
                if (_bhCellPositions.Count > 0)
                {
                    CellPosition bhCellPosition = new CellPosition
                                                  {
                                                          Sheet = itemEnvironment.CurrentPageIndex,
                                                          Col   = _bhCellPositions[itemEnvironment.CurrentPageRowIndex].Col,
                                                          Row   = _bhCellPositions[itemEnvironment.CurrentPageRowIndex].Row
                                                  };
                    if (itemEnvironment.CurrentPageRowIndex > 0 && writeItem.SameAsAbove)
                    {
                        CellUtils.SetCellString(itemEnvironment.Cell, bhCellPosition, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Blanks the number on continuation rows below the top of a page, after the base has
        /// written it.
        /// </summary>
        private class GuoBiaoShiZhengWuShuiChangYuanHandler : CommonYuanHandler
        {
            List<CellPosition> _bhCellPositions;

            public GuoBiaoShiZhengWuShuiChangYuanHandler(InitModel initData) : base(initData)
            {
                AxCELL50Lib.AxCell cell = Cell;
                cell.SetContent(YuanCellContent);
                _bhCellPositions = cell.GetCellPositions(cell.GetAreaVarArea("编号[]"));
            }

            protected override void WriteItem(WriteItemEnvironment itemEnvironment, WriteItemModel writeItem)
            {
                base.WriteItem(itemEnvironment, writeItem);
                if (_bhCellPositions.Count > 0)
                {
                    CellPosition bhCellPosition = new CellPosition
                                                  {
                                                          Sheet = itemEnvironment.CurrentPageIndex,
                                                          Col   = _bhCellPositions[itemEnvironment.CurrentPageRowIndex].Col,
                                                          Row   = _bhCellPositions[itemEnvironment.CurrentPageRowIndex].Row
                                                  };
                    if (itemEnvironment.CurrentPageRowIndex > 0 && writeItem.SameAsAbove)
                    {
                        CellUtils.SetCellString(itemEnvironment.Cell, bhCellPosition, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Remaps the path names according to the form of BuZiName, before the base header logic
        /// reads them. It also blanks the number on continuation rows.
        /// </summary>
        private class ChongQingYuanHandler : CommonYuanHandler
        {
            private List<CellPosition> _bhCellPositions;

            private string _ziName;
            private string _xiangName;

            public ChongQingYuanHandler(InitModel initData) : base(initData)
            {
                AxCELL50Lib.AxCell cell = Cell;
                cell.SetContent(YuanCellContent);
                _bhCellPositions = cell.GetCellPositions(cell.GetAreaVarArea("编号[]"));


                // Without a parenthesis (ASCII or full-width) in BuZiName, the path is read as
                // division then item. Example: path ["A","B"] with BuZiName "A" gives an empty zi
                // and xiang "B". When a parenthesis is present, the second and third path entries
                // are used as usual.
                var buzi = BuZiName;
                if (string.IsNullOrEmpty(buzi) || (buzi.IndexOf("(", StringComparison.Ordinal) < 0 && buzi.IndexOf("（", StringComparison.Ordinal) < 0))
                {
                    _ziName = string.Empty;
                    _xiangName = base.ZiName;
                }
                else
                {
                    _ziName = base.ZiName;
                    _xiangName = base.XiangName;
                }
            }



            protected override void WriteItem(WriteItemEnvironment itemEnvironment, WriteItemModel writeItem)
            {
                base.WriteItem(itemEnvironment, writeItem);
                if (_bhCellPositions.Count > 0)
                {
                    CellPosition bhCellPosition = new CellPosition
                    {
                        Sheet = itemEnvironment.CurrentPageIndex,
                        Col = _bhCellPositions[itemEnvironment.CurrentPageRowIndex].Col,
                        Row = _bhCellPositions[itemEnvironment.CurrentPageRowIndex].Row
                    };
                    if (itemEnvironment.CurrentPageRowIndex > 0 && writeItem.SameAsAbove)
                    {
                        CellUtils.SetCellString(itemEnvironment.Cell, bhCellPosition, string.Empty);
                    }
                }
            }

            /// <summary>
            /// WriteInfo reads these through the virtual properties, so the zi and xiang header
            /// cells show the remapped values.
            /// </summary>
            protected override string ZiName => _ziName;

            protected override string XiangName => _xiangName;
        }

        /// <summary>
        /// Prefixes the table number with "H" and writes a running sequence number in its own
        /// column.
        /// </summary>
        private class HeiRongJianFangJianYuanHandler : CommonYuanHandler
        {
            private List<CellPosition> _xhCellPositions;

            private const string AreaXuHao = "序号[]";
            public HeiRongJianFangJianYuanHandler(InitModel initData) : base(initData)
            {
                AxCELL50Lib.AxCell cell = Cell;
                cell.SetContent(YuanCellContent);
                // The sequence column is optional; with no cells, nothing extra is written.
                _xhCellPositions = cell.GetCellPositions(cell.GetAreaVarArea(AreaXuHao));
            }

            protected override string JianTableNumber => "H" + base.JianTableNumber;

            protected override void WriteItem(WriteItemEnvironment itemEnvironment, WriteItemModel writeItem)
            {
                base.WriteItem(itemEnvironment, writeItem);
                if (_xhCellPositions.Count > 0)
                {
                    CellPosition xhCellPosition = new CellPosition
                    {
                        Sheet = itemEnvironment.CurrentPageIndex,
                        Col = _xhCellPositions[itemEnvironment.CurrentPageRowIndex].Col,
                        Row = _xhCellPositions[itemEnvironment.CurrentPageRowIndex].Row
                    };
                    // ItemIndex counts every row across all projects and pages. Example: 7 rows
                    // get 1 to 7 even when some sit on a second page, and continuation rows are
                    // numbered too.
                    itemEnvironment.Cell.SetCellString(xhCellPosition,(writeItem.ItemIndex+1).ToString());

                }
            }



        }

        /// <summary>
        /// Blanks the number on continuation rows below the top of a page, after the base has
        /// written it.
        /// </summary>
        private class HeiRongJianShiZhengYuanHandler : CommonYuanHandler
        {
            List<CellPosition> _bhCellPositions;

            public HeiRongJianShiZhengYuanHandler(InitModel initData) : base(initData)
            {
                AxCELL50Lib.AxCell cell = Cell;
                cell.SetContent(YuanCellContent);
                _bhCellPositions = cell.GetCellPositions(cell.GetAreaVarArea("编号[]"));
            }

            protected override void WriteItem(WriteItemEnvironment itemEnvironment, WriteItemModel writeItem)
            {
                base.WriteItem(itemEnvironment, writeItem);
                if (_bhCellPositions.Count > 0)
                {
                    CellPosition bhCellPosition = new CellPosition
                    {
                        Sheet = itemEnvironment.CurrentPageIndex,
                        Col = _bhCellPositions[itemEnvironment.CurrentPageRowIndex].Col,
                        Row = _bhCellPositions[itemEnvironment.CurrentPageRowIndex].Row
                    };
                    if (itemEnvironment.CurrentPageRowIndex > 0 && writeItem.SameAsAbove)
                    {
                        CellUtils.SetCellString(itemEnvironment.Cell, bhCellPosition, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Blanks result and part areas on every sheet. Area variables qualify when their name
        /// contains the result-record label used by CommonYuanHandler, equals NiBoYuanHandler's
        /// primary result area, or contains the part label. Each cell of a qualifying rectangle has
        /// its text cleared, and SetCellImage is called on it with index -1. The area's own sheet
        /// is ignored, so the same rectangle is cleared on every sheet.
        /// </summary>
        public void Handle(ClearYuanCheckSituationCommand command)
        {
            var cell=command.Cell;
            for (int len = cell.GetVarCount(), i = 0; i < len; i++)
            {
                var varName = "";
                var varType = 0;
                if (cell.EnumVar(i, ref varName, ref varType) && varType == (int)VarType.Area &&
                    (varName.IndexOf("验收情况记录") != -1 || varName == "检查部位及验收情况[]" || varName.IndexOf("验收部位") != -1))
                {
                    int startCol = 0;
                    int startRow = 0;
                    int endCol = 0;
                    int endRow = 0;
                    int areaSheet = 0;
                    cell.GetAreaVar(varName, ref startCol, ref startRow, ref endCol, ref endRow,
                                    ref areaSheet);
                    // An area reporting any zero bound is skipped.
                    if (startCol!=0&&startRow!=0&&endCol!=0&&endRow!=0)
                    {
                        for (int sheetCount = cell.GetTotalSheets(), sheet = 0; sheet < sheetCount; sheet++)
                        {
                            for (int row = startRow; row <= endRow; row++)
                            {
                                // Both bounds are inclusive, so an area from column 2 to 4 clears
                                // three columns.
                                for (int col = startCol; col <= endCol; col++)
                                {
                                    cell.SetCellString(col, row, sheet,"");
                                    cell.SetCellImage(col, row, sheet,-1,2,2,2);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
