/*
 * Fills and recalculates linked cells of a spreadsheet control in response to bus commands. Every
 * handler starts from LinkUtils.GetCellLinkModels and walks each link. It decides what to write
 * from the link's Note code, or from the formulas parsed out of its Formula texts, and skips links
 * that have neither. Formula handling goes through Analyzer.AnalyzeModel and runs only models
 * whose exact runtime type is in an allowed list: a fixed random-fill list, or a test list that
 * the static constructor builds once by reflection. Random fill and stat refresh both end with an
 * average pass-rate update, and a separate handler averages the pass-rate cells into a single
 * cell.
 */
using System;
using System.Collections.Generic;
using BraroRia.BaoYan;
using BraroRia.Commands.Common;
using BraroRia.Formulas;
using BraroRia.Jians.JianUnity;
using BraroRia.Links;
using LANRIVEX.Cell;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using LANRIVEX.Common.Utils;
using System.Text;

namespace BraroRia.Handlers
{
    /// <summary>
    /// One instance serves all twelve command types; it keeps no per-instance fields, so handlers
    /// do not depend on call order and only share the two static type lists.
    /// </summary>
    public class CommonHandlers : ICommandHandler<FillLinkDefaultContentCommand>,
        ICommandHandler<FillPartNameCommand>,
        ICommandHandler<FillInfoForCreatePrimaryTableCommand>,
        ICommandHandler<FillBaoYanInfoCommand>,
        ICommandHandler<FillBaoYanInfo2Command>,
        ICommandHandler<FillSerialNumberCommand>,
        ICommandHandler<FillDateTimeCommand>,
        ICommandHandler<FillBaoYanDateTimeCommand>,
        ICommandHandler<FillRandomCommand>,
        ICommandHandler<FillTestNumberCommand>,
        ICommandHandler<UpdatePZHGLCommand>,
        ICommandHandler<UpdateRandomStatInfoCommand>
    {
        #region 建文件

        /// <summary>
        /// Link note that the default-content fill skips even though it starts with "a", so this
        /// cell is never overwritten from link values.
        /// </summary>
        private const string JianCapacityLinkCode = "a114";
        #endregion

        /// <summary>
        /// Replaces each digit '0' through '9' with its own fixed character, taken in digit order
        /// from a table of ten consecutive code points; any other character, such as a sign or
        /// letter, is copied unchanged. The output therefore has the same length as the input.
        /// </summary>
        private string TransformNumberWithFrame(string text)
        {
            var result = new StringBuilder();
            foreach (var ch in text)
            {
                if (ch == '0')
                    result.Append("\uE03F");
                else if (ch == '1')
                    result.Append("\uE040");
                else if (ch == '2')
                    result.Append("\uE041");
                else if (ch == '3')
                    result.Append("\uE042");
                else if (ch == '4')
                    result.Append("\uE043");
                else if (ch == '5')
                    result.Append("\uE044");
                else if (ch == '6')
                    result.Append("\uE045");
                else if (ch == '7')
                    result.Append("\uE046");
                else if (ch == '8')
                    result.Append("\uE047");
                else if (ch == '9')
                    result.Append("\uE048");
                else
                {
                    // Non-digits pass through, so a padded serial like "07" yields exactly two
                    // replacement characters.
                    result.Append(ch);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Exact types that random fill will execute; a subclass of either model would not match,
        /// because lookup compares GetType() against this list.
        /// </summary>
        private static readonly List<Type> _randomFormulaTypes = new List<Type>
        {
            typeof(SinglePingDingModel), typeof(MultiplePingDingModel)
        };
        /// <summary>
        /// Filled once by the static constructor and only read afterwards, through
        /// ExecuteTestFormula.
        /// </summary>
        private static readonly List<Type> _testFormulaTypes;

        /// <summary>
        /// Scans every type in the assembly that defines FormulaModelBase and keeps the concrete
        /// ones that derive from both FormulaModelBase and TestModelBase, so new test models are
        /// picked up without editing this list.
        /// </summary>
        static CommonHandlers()
        {
            _testFormulaTypes = new List<Type>();
            foreach (var type in typeof(FormulaModelBase).Assembly.GetTypes())
            {
                if (!type.IsAbstract)
                {
                    if (typeof(FormulaModelBase).IsAssignableFrom(type))
                    {
                        // Abstract types are excluded first because an analyzed formula's runtime
                        // type is always concrete and could never equal them.
                        if (typeof(TestModelBase).IsAssignableFrom(type))
                        {
                            _testFormulaTypes.Add(type);
                        }
                    }
                }
            }
        }

        #region Build Random

        /// <summary>
        /// Runs the random-fill formulas of every link, then recomputes the average pass rate once
        /// at the end so it reflects all cells filled in this pass.
        /// </summary>
        private void BuildRandom(AxCELL50Lib.AxCell cell, RandomFillingRangeType fillRange,
            XFunc<int> getPassPercentFunc
            , int randomPrecision
            , int randomLess2Precision
            , int passRateDecimalDigits
            , bool unPassRandomNumberShowTag)
        {
            // Links without formula text are skipped; the remaining ones each get a parameter
            // object carrying the link's own sheet, column and row plus the shared fill options.
            var linkModels = LinkUtils.GetCellLinkModels(cell);
            foreach (var linkModel in linkModels)
            {
                if (!CollectionUtils.HasLength(linkModel.Formula))
                    continue;
                // One parameter object is shared by all formulas of the same link, so each of them
                // executes against the same position and settings.
                var parameter = new RandomExecuteParameter
                {
                    Cell = cell,
                    Col = linkModel.Col,
                    Row = linkModel.Row,
                    Sheet = linkModel.Sheet,
                    RandomFillingRange = fillRange,
                    GetPassPercentFunc = getPassPercentFunc,
                    RandomPrecision = randomPrecision,
                    RandomLess2Precision = randomLess2Precision,
                    PassRateDecimalDigits = passRateDecimalDigits,
                    UnPassRandomNumberShowTag = unPassRandomNumberShowTag
                };
                // Each formula text is parsed separately; texts that fail to parse (null model)
                // and models of other types are ignored silently.
                foreach (var formulaText in linkModel.Formula)
                {
                    var formula = Analyzer.AnalyzeModel(formulaText);
                    if (formula != null)
                    {
                        if (_randomFormulaTypes.Contains(formula.GetType()))
                        {
                            formula.Execute(parameter);
                        }
                    }
                }
            }
            // Called after the loop even when no formula ran, so the average is refreshed from
            // whatever the sheet now holds.
            SinglePingDingModel.UpdateAveragePassRate(cell, passRateDecimalDigits);
        }
        #endregion

        #region 编制单位码

        /// <summary>
        /// Builds a dash-separated code from character pairs: the loop runs floor(length / 2)
        /// times, each time adding a dash and Left(2) of the text from offset j*2, then closes with
        /// one more dash. For a six-character code it reads offsets 0, 2 and 4 and the result holds
        /// four dashes; for a five-character code it reads only offsets 0 and 2. Null or empty
        /// input returns an empty string.
        /// </summary>
        private string GetYNSZNumber(string code)
        {
            var result = string.Empty;
            if (!string.IsNullOrEmpty(code))
            {
                // i is fixed at the start as the pair count, and j counts up to it.
                for (int i = Convert.ToInt32(Math.Floor(code.Length / 2.0)), j = 0; j < i; j++)
                {
                    result += "-";
                    result += (code.Substring(j * 2)).Left(2);
                }
                // The closing dash is added only when the code was non-empty, so an empty code
                // stays empty rather than becoming "-".
                result += "-";
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Runs every test-model formula found by the static constructor against all links of the
        /// cell.
        /// </summary>
        private void ExecuteTestFormula(AxCELL50Lib.AxCell cell)
        {
            ExecuteFormula(cell, _testFormulaTypes);
        }

        /// <summary>
        /// Generic formula runner: parses each formula of each link and executes only those whose
        /// exact type is in limitedFormulaTypes, passing the link's own position.
        /// </summary>
        private void ExecuteFormula(AxCELL50Lib.AxCell cell, List<Type> limitedFormulaTypes)
        {
            var linkModels = LinkUtils.GetCellLinkModels(cell);
            foreach (var linkModel in linkModels)
            {
                if (!CollectionUtils.HasLength(linkModel.Formula))
                    continue;
                var parameter = new ExecuteParameter
                {
                    Cell = cell,
                    Col = linkModel.Col,
                    Row = linkModel.Row,
                    Sheet = linkModel.Sheet
                };
                foreach (var formulaText in linkModel.Formula)
                {
                    var formula = Analyzer.AnalyzeModel(formulaText);
                    if (formula != null)
                    {
                        if (limitedFormulaTypes.Contains(formula.GetType()))
                        {
                            formula.Execute(parameter);
                        }
                    }
                }
            }
        }

        #region 发布文件填充默认链接内容

        /// <summary>
        /// Writes link default values into cells whose note starts with "a" or "d1". LimitedSheet,
        /// when set, restricts the work to one sheet, and cells with no note are skipped.
        /// </summary>
        public void Handle(FillLinkDefaultContentCommand command)
        {
            var cell = command.Cell;
            var allFill = command.AllFill;
            var limitedSheet = command.LimitedSheet;

            var linkModels = LinkUtils.GetCellLinkModels(cell);
            foreach (var linkModel in linkModels)
            {
                // A null LimitedSheet means every sheet is processed.
                if (limitedSheet.HasValue && linkModel.Sheet != limitedSheet.Value)
                    continue;
                var note = linkModel.Note;
                if (string.IsNullOrEmpty(note))
                    continue;
                // Cells whose input type is NoControl are never written.
                if (CellUtils.GetInputType(cell, linkModel.Sheet, linkModel.Col, linkModel.Row) == LANRIVEX.Cell.Model.InputType.NoControl)
                    continue;

                // The current text is compared after removing CR, LF and spaces, so a cell that
                // holds only whitespace or line breaks counts as empty; a null cell string counts
                // as empty too.
                var content = (cell.GetCellString(linkModel.Col, linkModel.Row, linkModel.Sheet) ?? string.Empty).Replace("\r", "").Replace("\n", "").Replace(" ", "");

                // "a" notes are matched case-insensitively; they are filled when the cell is
                // empty, or unconditionally when AllFill is set.
                if (note.StartsWith("a", StringComparison.OrdinalIgnoreCase))
                {
                    if (note == JianCapacityLinkCode) continue;
                    if (string.IsNullOrEmpty(content) || allFill)
                    {
                        // A null value from the lookup leaves the cell as it is rather than
                        // clearing it.
                        var value = command?.GetLinkFirstValueFunc.Invoke(note);
                        if (value != null)
                        {
                            cell.SetCellString(linkModel.Col, linkModel.Row, linkModel.Sheet, value);
                        }
                    }
                }
                else if (note.StartsWith("d1", StringComparison.OrdinalIgnoreCase))
                {
                    // "d1" notes ignore AllFill and are only ever filled into empty cells, so
                    // existing text is always kept.
                    if (string.IsNullOrEmpty(content))
                    {
                        var value = command?.GetLinkFirstValueFunc.Invoke(note);
                        if (value != null)
                        {
                            cell.SetCellString(linkModel.Col, linkModel.Row, linkModel.Sheet, value);
                        }
                    }
                }
            }
        }

        #endregion

        #region 配件名称

        /// <summary>
        /// Writes the part name into every link whose note is exactly "e3"; a null PartName clears
        /// those cells.
        /// </summary>
        public void Handle(FillPartNameCommand command)
        {
            var cell = command.Cell;
            var linkModels = LinkUtils.GetCellLinkModels(cell);
            foreach (var linkModel in linkModels)
            {
                if (string.IsNullOrEmpty(linkModel.Note))
                    continue;
                if (linkModel.Note == "e3")
                {
                    cell.SetCellString(linkModel.Col, linkModel.Row, linkModel.Sheet, command.PartName ?? string.Empty);
                }
            }
        }
        #endregion

        #region 生成文件

        /// <summary>
        /// Fills the project fields used when a primary table is created. Each recognised note
        /// writes its text, with null written as empty, and all other notes leave the cell
        /// untouched.
        /// </summary>
        public void Handle(FillInfoForCreatePrimaryTableCommand command)
        {
            var cell = command.Cell;
            var linkModels = LinkUtils.GetCellLinkModels(cell);
            foreach (var linkModel in linkModels)
            {
                if (string.IsNullOrEmpty(linkModel.Note))
                    continue;
                var fill = false;
                string text;
                switch (linkModel.Note)
                {
                    case "e60101":
                        fill = true;
                        text = command.GetProjectInfoFbfxName?.Invoke();
                        break;
                    // 编制单位
                    case "e12":
                        fill = true;
                        // String concatenation treats a null delegate result or a null PartName as
                        // empty, so either part alone is still written.
                        text = command.GetProjectInfoFbfxBuZiName?.Invoke() + command.PartName;
                        break;
                    case "e60207":
                        fill = true;
                        // The number goes through GetYNSZNumber, so a missing number (null
                        // delegate or null result) becomes an empty string.
                        text = GetYNSZNumber(command.GetProjectInfoFbfxNumber?.Invoke());
                        break;
                    default:
                        fill = false;
                        text = null;
                        break;
                }

                if (fill)
                {
                    cell.SetCellString(linkModel.Position, text ?? string.Empty);
                }
            }
        }

        /// <summary>
        /// Writes the serial number in several forms depending on the note. Every recognised note
        /// writes something: when SerialNumber is null the lifted arithmetic and ?. yield null, and
        /// the cell is cleared to empty.
        /// </summary>
        public void Handle(FillSerialNumberCommand command)
        {
            var cell = command.Cell;
            var linkModels = LinkUtils.GetCellLinkModels(cell);
            foreach (var linkModel in linkModels)
            {
                if (string.IsNullOrEmpty(linkModel.Note))
                    continue;
                var fill = true;
                string text;
                switch (linkModel.Note)
                {
                    case "e40101":
                        // PadLeft only widens: 7 becomes "07", while 123 stays "123" because it is
                        // already longer than two characters.
                        text = command.SerialNumber?.ToString().PadLeft(2, '0');
                        break;
                    case "e40102":
                        text = command.SerialNumber?.ToString().PadLeft(3, '0');
                        break;
                    case "e40401":
                        // Same padding as e40101/e40102, then each digit is swapped for its
                        // replacement character, so 7 becomes two replacement characters for '0'
                        // and '7'.
                        text = command.SerialNumber.HasValue ? TransformNumberWithFrame(command.SerialNumber.Value.ToString().PadLeft(2, '0')) : null;
                        break;
                    case "e40402":
                        text = command.SerialNumber.HasValue ? TransformNumberWithFrame(command.SerialNumber.Value.ToString().PadLeft(3, '0')) : null;
                        break;
                    case "e40301":
                        // The e40301–e40308 notes each take one decimal digit, from ones up to
                        // ten-millions. For 4725, e40301 gives 4725 % 10 = 5, e40302 gives 25 / 10
                        // = 2, e40303 gives 725 / 100 = 7 and e40304 gives 4725 / 1000 = 4; higher
                        // positions give 0.
                        text = (command.SerialNumber % 10)?.ToString();
                        break;
                    case "e40302":
                        text = (command.SerialNumber % 100 / 10)?.ToString();
                        break;
                    case "e40303":
                        text = (command.SerialNumber % 1000 / 100)?.ToString();
                        break;
                    case "e40304":
                        text = (command.SerialNumber % 10000 / 1000)?.ToString();
                        break;
                    case "e40305":
                        text = (command.SerialNumber % 100000 / 10000)?.ToString();
                        break;
                    case "e40306":
                        text = (command.SerialNumber % 1000000 / 100000)?.ToString();
                        break;
                    case "e40307":
                        text = (command.SerialNumber % 10000000 / 1000000)?.ToString();
                        break;
                    case "e40308":
                        text = (command.SerialNumber % 100000000 / 10000000)?.ToString();
                        break;
                    default:
                        fill = false;
                        text = null;
                        break;
                }

                // Only notes matched above reach this write, so unrecognised notes never modify
                // the cell.
                if (fill)
                {
                    cell.SetCellString(linkModel.Position, text ?? string.Empty);
                }
            }
        }
        #endregion

        #region 编制说明

        /// <summary>
        /// 任务书
        /// </summary>
        /// <param name="command"></param>
        public void Handle(FillBaoYanInfoCommand command)
        {
            // Fills table-name, work-name and title fields for the task document, honoring the
            // per-cell BaoYan setting when one exists.
            var cell = command.Cell;
            var linkModels = LinkUtils.GetCellLinkModels(cell);
            foreach (var linkModel in linkModels)
            {
                if (string.IsNullOrEmpty(linkModel.Note))
                    continue;
                // The setting is read from the cell, so every link in the loop sees the same
                // settings source.
                var setting = BaoYanModel.GetBaoYanSetting(cell);
                bool fill;
                string text;
                switch (linkModel.Note)
                {
                    // With a setting, e901 is written only if TableNameAutoFill is on, as the
                    // table name followed by the configured suffix; without a setting, the plain
                    // table name is always written.
                    case "e901":
                        if (setting != null)
                        {
                            fill = setting.TableNameAutoFill;
                            text = fill ? (command.GetTableNameFunc?.Invoke() + setting.TableNameAutoFillSubffix) : null;
                        }
                        else
                        {
                            fill = true;
                            text = command.GetTableNameFunc?.Invoke();
                        }
                        break;
                    // e902 is written only when a setting exists and WorkNameAutoFill is on: part,
                    // then table name, then suffix. With no setting the cell is left as is.
                    case "e902":
                        if (setting != null)
                        {
                            fill = setting.WorkNameAutoFill;
                            text = fill ? (command.GetPartFunc?.Invoke() + command.GetTableNameFunc?.Invoke() + setting.WorkNameAutoFillSubffix) : null;
                        }
                        else
                        {
                            fill = false;
                            text = null;
                        }
                        break;
                    // The title is written only when FillTableTitle is set; a null TableTitle then
                    // clears the cell.
                    case "e903":
                        if (command.FillTableTitle)
                        {
                            fill = true;
                            text = command.TableTitle;
                        }
                        else
                        {
                            fill = false;
                            text = null;
                        }
                        break;
                    default:
                        fill = false;
                        text = null;
                        break;
                }

                if (fill)
                {
                    cell.SetCellString(linkModel.Position, text ?? string.Empty);
                }
            }
        }

        /// <summary>
        /// 建系统模块
        /// </summary>
        /// <param name="command"></param>
        public void Handle(FillBaoYanInfo2Command command)
        {
            // Variant for the system-module flow: unlike the task-document handler, it ignores any
            // BaoYan setting, always writes e901 and e902, and adds no suffixes.
            var cell = command.Cell;
            var linkModels = LinkUtils.GetCellLinkModels(cell);
            foreach (var linkModel in linkModels)
            {
                if (string.IsNullOrEmpty(linkModel.Note))
                    continue;
                bool fill;
                string text;
                switch (linkModel.Note)
                {
                    case "e901":
                        fill = true;
                        text = command.GetTableNameFunc?.Invoke() ?? "";
                        break;
                    case "e902":
                        fill = true;
                        // Null part or table name results concatenate as empty, so e902 is never
                        // null here.
                        text = (command.GetPartFunc?.Invoke()) + (command.GetTableNameFunc?.Invoke());
                        break;
                    case "e903":
                        if (command.FillTableTitle)
                        {
                            fill = true;
                            text = command.TableTitle;
                        }
                        else
                        {
                            fill = false;
                            text = null;
                        }
                        break;
                    default:
                        fill = false;
                        text = null;
                        break;
                }

                if (fill)
                {
                    cell.SetCellString(linkModel.Position, text ?? string.Empty);
                }
            }
        }
        #endregion

        #region 日期

        /// <summary>
        /// 固定（生成文件）
        /// </summary>
        /// <param name="command"></param>
        public void Handle(FillDateTimeCommand command)
        {
            // Missing DateTime falls back to the current local time, read once so every cell
            // filled in this call gets the same date.
            var dateTime = command.DateTime ?? DateTime.Now;
            var cell = command.Cell;
            var limitedSheet = command.LimitedSheet;
            var linkModels = LinkUtils.GetCellLinkModels(cell);
            foreach (var linkModel in linkModels)
            {
                if (limitedSheet.HasValue && linkModel.Sheet != limitedSheet.Value)
                    continue;
                if (linkModel.Note == "e1")
                {
                    var value = cell.GetCellString(linkModel.Col, linkModel.Row, linkModel.Sheet)
                        .ClearSpaceAndMore();
                    // After ClearSpaceAndMore, only an empty cell or the bare "年月日" placeholder is
                    // replaced, so a date already entered is kept.
                    if (value == "年月日" || string.IsNullOrEmpty(value))
                    {
                        // Formatted as a zero-padded four-digit year, two-digit month and
                        // two-digit day, each followed by its Chinese unit character.
                        cell.SetCellString(linkModel.Col, linkModel.Row, linkModel.Sheet, dateTime.ToString("yyyy年MM月dd日"));
                    }
                }
            }
        }

        /// <summary>
        /// (编制说明)
        /// </summary>
        /// <param name="command"></param>
        public void Handle(FillBaoYanDateTimeCommand command)
        {
            // Unlike FillDateTimeCommand, there is no fallback to the current time and no sheet
            // filter, and existing content is always overwritten.
            var dateTime = command.DateTime;
            var cell = command.Cell;
            var linkModels = LinkUtils.GetCellLinkModels(cell);
            foreach (var linkModel in linkModels)
            {
                if (linkModel.Note == "e13")
                {
                    // A null DateTime clears every "e13" cell instead of leaving its old date.
                    if (dateTime.HasValue)
                    {
                        cell.SetCellString(linkModel.Col, linkModel.Row, linkModel.Sheet, dateTime.Value.ToString("yyyy年MM月dd日"));
                    }
                    else
                    {
                        cell.SetCellString(linkModel.Col, linkModel.Row, linkModel.Sheet, string.Empty);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Random fill happens in two stages: formula-driven filling through BuildRandom for every
        /// cell kind, then, for Jian cells only, project data built by JianV41CommandHanlders with
        /// a build range mapped from the fill range.
        /// </summary>
        public void Handle(FillRandomCommand command)
        {
            BuildRandom(command.Cell, command.FillRange, command.GetPassPercentFunc
            , command.RandomDecimalDigits, command.Less2RandomDecimalDigits, command.PassRateDecimalDigits
                , command.UnPassRandomNumberShowTag);
            // The Jian stage is skipped when GetJian returns null, even if IsJian is true.
            if (command.Cell.IsJian())
            {
                var jian = command.Cell.GetJian();
                if (jian != null)
                {
                    JianV41CommandHanlders.BuildRange buildRange;
                    // Maps All to Full, HasValueCells to HasContext and SelectedCells to Selected.
                    switch (command.FillRange)
                    {
                        case RandomFillingRangeType.All:
                            buildRange = JianV41CommandHanlders.BuildRange.Full;
                            break;
                        case RandomFillingRangeType.HasValueCells:
                            buildRange = JianV41CommandHanlders.BuildRange.HasContext;
                            break;
                        case RandomFillingRangeType.SelectedCells:
                            buildRange = JianV41CommandHanlders.BuildRange.Selected;
                            break;
                        default:
                            // Any other fill range value throws, after BuildRandom has already
                            // modified the cell.
                            throw new ArgumentOutOfRangeException(nameof(command.FillRange));
                    }

                    // Runs after BuildRandom, so it sees the values the random formulas just
                    // wrote.
                    JianV41CommandHanlders.BuildProjectData(buildRange, command.Cell, jian, true, command.GetPassPercentFunc
                        ,
                        command.CheckRecordFormatContent);
                }
            }

        }

        /// <summary>
        /// 更新检验方案章节的测试值
        /// </summary>
        public void Handle(FillTestNumberCommand command)
        {
            // Only formulas whose type derives from TestModelBase run here; every other formula in
            // the sheet is left alone.
            ExecuteTestFormula(command.Cell);
        }

        #region 验证方法

        /// <summary>
        /// (质检报告)更新随机填充统计结果信息
        /// </summary>
        /// <param name="command"></param>
        public void Handle(UpdateRandomStatInfoCommand command)
        {
            var cell = command.Cell;
            var linkModels = LinkUtils.GetCellLinkModels(cell);
            foreach (var linkModel in linkModels)
            {
                // Links without formulas are skipped; each remaining formula is parsed and checked
                // for the two evaluation model types.
                if (!linkModel.Formula.HasLength())
                    continue;
                foreach (var formulaText in linkModel.Formula)
                {
                    var formula = Analyzer.AnalyzeModel(formulaText);
                    if (formula != null)
                    {
                        // 单项评定
                        if (formula is SinglePingDingModel singlePingDingModel)
                        {
                            // The area passed for stat recalculation is the range declared by the
                            // formula itself, not the link's own cell position.
                            var cellArea = new LANRIVEX.Cell.Models.CellArea
                            {
                                Sheet = singlePingDingModel.Sheet,
                                StartCol = singlePingDingModel.StartCol,
                                StartRow = singlePingDingModel.StartRow,
                                EndCol = singlePingDingModel.EndCol,
                                EndRow = singlePingDingModel.EndRow
                            };
                            // The stats are recomputed against the formula's own allowed min and
                            // max, rounded to PassRateDecimalDigits.
                            SinglePingDingModel.UpdateStatInfo(cell, cellArea, singlePingDingModel.AllowMinValue, singlePingDingModel.AllowMaxValue, command.PassRateDecimalDigits);
                        }
                        // 组合评定
                        else if (formula is MultiplePingDingModel multiplePingDingModel)
                        {
                            // Combined evaluation updates stats only for checkbox cells whose check
                            // status is set while editing. Single evaluation updates stats
                            // unconditionally.
                            if (CellUtils.GetCellType(cell, linkModel.Col, linkModel.Row, linkModel.Sheet) == LANRIVEX.Cell.Models.CellType.CheckBox &&
                                CellUtils.GetCheckStatusInEditing(cell, linkModel.Col, linkModel.Row, linkModel.Sheet))
                            {
                                SinglePingDingModel.UpdateStatInfo(cell, new LANRIVEX.Cell.Models.CellArea
                                {
                                    Sheet = multiplePingDingModel.Sheet,
                                    StartCol = multiplePingDingModel.StartCol,
                                    StartRow = multiplePingDingModel.StartRow,
                                    EndCol = multiplePingDingModel.EndCol,
                                    EndRow = multiplePingDingModel.EndRow
                                }, multiplePingDingModel.AllowMinValue, multiplePingDingModel.AllowMaxValue, command.PassRateDecimalDigits);
                            }
                        }
                    }
                }
            }

            // Recomputed once after all stats, even when no evaluation formula was found.
            SinglePingDingModel.UpdateAveragePassRate(cell, command.PassRateDecimalDigits);
        }

        /// <summary>
        /// (质检报告)更新平均合格率
        /// </summary>
        /// <param name="command"></param>
        public void Handle(UpdatePZHGLCommand command)
        {
            // Averages all "合格率位置[0]"-prefixed rate cells into the cell named "平均合格率位置[0]"; it
            // does nothing if that target variable or any rate cell is missing.
            var cell = command.Cell;
            var pzhglCellPosition = CellUtils.GetCellPositionByCellVar(cell, "平均合格率位置[0]");
            if (pzhglCellPosition == null)
                return;
            var positions = CellUtils.GetCellPositionsByCellVarNamePrefix(cell, "合格率位置[0]");
            if (!(positions?.Count > 0))
                return;
            var count = 0;
            double sum = 0;
            foreach (var position in positions)
            {
                // Percent signs are trimmed from both ends, then whitespace, so "95%" and " 95 % "
                // both parse to 95.
                var text = CellUtils.GetCellString(cell, position)?.Trim("%".ToCharArray())?.Trim();
                if (string.IsNullOrEmpty(text))
                    continue;
                // double.TryParse follows the current culture; text that does not parse is skipped
                // and not counted.
                if (double.TryParse(text, out var v))
                {
                    count++;
                    sum += v;
                }
            }

            if (count > 0)
            {
                // Stores a fraction, not a percent. For example, "95%" and "85%" give
                // (95+85)/100/2 = 0.9. Only cells that parse are counted, so blanks never
                // lower the average.
                cell.SetCellDouble(pzhglCellPosition.Col, pzhglCellPosition.Row, pzhglCellPosition.Sheet, sum / 100 / count);
            }
        }
        #endregion
    }
}
