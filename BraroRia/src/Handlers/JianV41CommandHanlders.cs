/*
 * Refills the dependent cells of a Jian inspection layout on a spreadsheet control whenever one of
 * its cells changes. Handle loads the Jian from the cell and routes by the changed position. A
 * capacity change goes through ChangeCapacity, which picks a BuildRange and calls BuildProjectData
 * to compute total, check, record and result cells for each project. A check-amount change goes to
 * ChangeCheckAmount, which recomputes record and result text. A record change goes to
 * ChangeRecord, which reads numbers back out of the record and writes the result percentage.
 * BuildProjectData also keeps per-part check amounts in a JianData object that it saves back to
 * the cell once, after all projects.
 */
using AxCELL50Lib;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using LANRIVEX.Common;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using LANRIVEX.Common.Extensions;
using LANRIVEX.Common.Models;
using LANRIVEX.Common.Utils;
using BraroRia.Commands.Jians;
using BraroRia.Jians.JianDatas;
using BraroRia.Jians.JianUnity;
using BraroRia.Utils;
using System;
using System.Collections.Generic;

namespace BraroRia.Handlers
{
    /// <summary>
    /// Command handler for JianV4CellChangeCommand; every computation writes straight into the
    /// AxCell carried by the command.
    /// </summary>
    public class JianV41CommandHanlders
        : ICommandHandler<JianV4CellChangeCommand>
    {
        #region Fields

        private ICommandSender _commandSender;

        #endregion

        #region Ctors

        /// <summary>
        /// Stores the command sender passed in; the handling methods read and write cells through
        /// CellUtils.
        /// </summary>
        public JianV41CommandHanlders(ICommandSender commandSender)
        {
            _commandSender = commandSender;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Maps a capacity to a count through a step table whose upper bounds are inclusive. For
        /// example 20 gives 3 because 15 &lt; 20 &lt;= 25, 90 gives 5 and 91 gives 8. Zero or a
        /// negative value gives 0. NaN fails every comparison and falls through to 50.
        /// </summary>
        private static int GetTallyAmount(double number)
        {
            if (number <= 0D)
            {
                return 0;
            }
            else if (number <= 1D)
            {
                return 1;
            }
            else if (number <= 15D)
            {
                return 2;
            }
            else if (number <= 25D)
            {
                return 3;
            }
            else if (number <= 90D)
            {
                return 5;
            }
            else if (number <= 150D)
            {
                return 8;
            }
            else if (number <= 280D)
            {
                return 13;
            }
            else if (number <= 500D)
            {
                return 20;
            }
            else if (number <= 1200D)
            {
                return 32;
            }
            else if (number <= 3200D)
            {
                return 50;
            }
            // Capacities above 3200 get 50, the same as the 1200 to 3200 step.
            return 50;
        }

        /// <summary>
        /// Turns the parser's result of key to tuple into key to amount, taking only the tuple's
        /// first item. Returns null when the parser returns null, and an empty dictionary when no
        /// entry has a key. Callers treat the empty-string key as a separate single-capacity case.
        /// </summary>
        private static Dictionary<string, double> AnalyzeCapacity(string capacityText)
        {
            var amounts = JianUtils.AnalyzeCapacityAmountAndUnit(capacityText);
            if (amounts != null)
            {
                var dictionary = new Dictionary<string, double>();
                foreach (var item in amounts)
                {
                    // Entries with a null key are skipped, since a null dictionary key would
                    // throw.
                    if (item.Key != null)
                    {
                        // With duplicate keys the first occurrence wins and later ones are
                        // ignored.
                        if (!dictionary.ContainsKey(item.Key))
                        {
                            dictionary.Add(item.Key, item.Value.Item1);
                        }
                    }
                }
                return dictionary;
            }
            return null;
        }

        /// <summary>
        /// Chooses which projects BuildProjectData rebuilds. Full takes every project. HasContext
        /// takes only projects whose total, min-check or check cell already holds a number.
        /// Selected takes only projects whose record cell lies inside the current selection.
        /// </summary>
        internal enum BuildRange
        {
            Full,
            HasContext,
            Selected,
        }

        /// <summary>
        /// Reads the capacity from the cell being edited and parses it into keyed amounts. For each
        /// project let through by the range, it computes total, min-check, check, record and result
        /// texts and writes them. Returns without writing or saving anything when the capacity is
        /// blank or parses to nothing. Amount, Multiple and MinAmount on a setting are nullable,
        /// and reading .Value on a missing one throws. Any exception thrown inside the loop stops
        /// the build after earlier cells are written but before the JianData is saved.
        /// </summary>
        internal static void BuildProjectData(BuildRange range, AxCell cell, Jian jian, bool random, XFunc<int> getPassPercentFunc, string recordFormat)
        {
            var capacityText = CellUtils.GetCellStringInEditing(cell, jian.CapacityPosition);
            if (StringUtils.IsNullOrWhiteSpace(capacityText))
            {
                return;
            }

            var capacityAmounts = AnalyzeCapacity(capacityText);
            if (capacityAmounts == null || capacityAmounts.Count==0)
            {
                return;
            }

            // When several amounts were parsed, the empty-key entry is dropped so only labelled
            // parts are matched below. For example {"":10, "A":5} becomes {"A":5}. A lone empty
            // key is kept and selects the single-capacity branches.
            if (capacityAmounts.Count > 1)
            {
                if (capacityAmounts.ContainsKey(string.Empty))
                {
                    capacityAmounts.Remove(string.Empty);
                }
            }

            CellArea selectedArea = null;
            if (range == BuildRange.Selected)
            {
                // The selection is read only in Selected mode; the Selected case below is the only
                // place that uses it.
                selectedArea = CellUtils.GetSelectedArea(cell);
            }

            // Starts from the stored JianData, or a fresh one. CheckAmounts is made non-null
            // because the loop calls RemoveAll, XFind and Add on it.
            var jianData = JianDataUtils.GetJianData(cell);
            if (jianData == null)
            {
                jianData = new JianData();
            }
            if (jianData.CheckAmounts == null)
            {
                jianData.CheckAmounts = new List<CheckAmount>();
            }

            foreach (var project in jian.Projects)
            {
                bool pass;
                switch (range)
                {
                    case BuildRange.Full:
                        pass = true;
                        break;
                    case BuildRange.HasContext:
                        // A cell counts only if it parses as a double, so a cell holding the full
                        // marker or any other text does not include the project.
                        if (CheckPositionIsNumber(cell, project.TotalPosition) || CheckPositionIsNumber(cell, project.MinCheckAmountPosition) || CheckPositionIsNumber(cell, project.CheckAmountPosition))
                        {
                            pass = true;
                        }
                        else
                        {
                            pass = false;
                        }
                        break;
                    case BuildRange.Selected:
                        // A project without a record cell is never included in Selected mode.
                        if (project.RecordPosition != null && CellUtils.CheckAreaIncludePosition(selectedArea, project.RecordPosition))
                        {
                            pass = true;
                        }
                        else
                        {
                            pass = false;
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(range));
                }

                if (!pass)
                {
                    continue;
                }

                // Projects with no check settings or no check cell are skipped entirely and their
                // cells are left as they are.
                if ((project.PartCheckAmountSettings?.Count ?? 0) == 0)
                {
                    continue;
                }
                if (project.CheckAmountPosition == null)
                {
                    continue;
                }

                // When both the total settings and the check settings contain a Full entry under
                // any key, every present cell gets the full marker or the tick, and the project
                // ends here. These two tests do not look at which capacity keys were parsed.
                if (CollectionUtils.Any(project.PartTotalAmountSettings, m => m.Value != null && m.Value.Type == AmountSettingType.Full) && CollectionUtils.Any(project.PartCheckAmountSettings, m => m.Value != null && m.Value.Type == AmountSettingType.Full))
                {
                    if (project.TotalPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.TotalPosition, "全");
                    }
                    if (project.MinCheckAmountPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.MinCheckAmountPosition, "全");
                    }
                    if (project.CheckAmountPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.CheckAmountPosition, "全");
                        // No numeric breakdown applies to a full check, so any stored per-part
                        // amounts for this check cell are removed.
                        jianData.CheckAmounts.RemoveAll(m => m.Position?.EqualPosition(project.CheckAmountPosition) ?? false);
                    }
                    if (project.RecordPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.RecordPosition, "√");
                    }
                    if (project.ResultPosition != null)
                    {
                        CellUtils.SetCellString(cell, project.ResultPosition, "√");
                    }
                    continue;
                }


                string minCheckText;
                string checkText;
                string recordText;
                string resultText;

                if (project.TotalPosition != null)
                {
                    string totalText = null;

                    // Single-capacity case: only the empty-key total setting is used. If there is
                    // none, totalText stays null and the total cell is cleared.
                    if (capacityAmounts.Count == 1 && capacityAmounts.ContainsKey(string.Empty))
                    {
                        if (project.PartTotalAmountSettings.ContainsKey(string.Empty))
                        {
                            double capacityValue = capacityAmounts[string.Empty];
                            var totalSetting = project.PartTotalAmountSettings[string.Empty];
                            switch (totalSetting.Type)
                            {
                                case AmountSettingType.Full:
                                    totalText = "全";
                                    break;
                                case AmountSettingType.Amount:
                                    // A fixed amount is written as it is and does not depend on
                                    // the capacity.
                                    totalText = totalSetting.Amount.Value.ToString();
                                    break;
                                case AmountSettingType.Multiple:
                                    // For example capacity 40 with multiple 0.1 gives 4, and a
                                    // MinAmount of 5 raises it to 5. The total is not rounded,
                                    // unlike the check amount below.
                                    double calculateValue = capacityValue * totalSetting.Multiple.Value;
                                    if (totalSetting.MinAmount.HasValue && calculateValue < totalSetting.MinAmount.Value)
                                    {
                                        calculateValue = totalSetting.MinAmount.Value;
                                    }
                                    totalText = calculateValue.ToString();
                                    break;
                                case AmountSettingType.Tally:
                                    // Tally ignores the setting's numbers and uses the step table;
                                    // for example capacity 20 gives 3.
                                    totalText = GetTallyAmount(capacityValue).ToString();
                                    break;
                                default:
                                    // Any other setting type aborts the whole build.
                                    throw new ArgumentOutOfRangeException(nameof(AmountSetting.Type));
                            }
                        }
                    }
                    else
                    {
                        // Keyed case: only total settings whose key also appears in the parsed
                        // capacity are used. A Full among them makes the total the full marker.
                        // Otherwise the parts are summed. For example {A:10, B:20} with A as
                        // Multiple 0.5 and B as Tally gives 5 + 3 = 8. With no matching settings
                        // totalText stays null.
                        var settingAmounts = CollectionUtils.FindAll(project.PartTotalAmountSettings, m => m.Value != null && capacityAmounts.ContainsKey(m.Key));
                        if (settingAmounts?.Count > 0)
                        {
                            if (CollectionUtils.Any(settingAmounts, m => m.Value.Type == AmountSettingType.Full))
                            {
                                totalText = "全";
                            }
                            else
                            {
                                double totalValue = 0;
                                foreach (var partAmountSetting in settingAmounts)
                                {
                                    switch (partAmountSetting.Value.Type)
                                    {
                                        case AmountSettingType.Amount:
                                            totalValue += partAmountSetting.Value.Amount.Value;
                                            break;
                                        case AmountSettingType.Multiple:
                                            double partAmount = partAmountSetting.Value.Multiple.Value * capacityAmounts[partAmountSetting.Key];
                                            if (partAmountSetting.Value.MinAmount.HasValue && partAmount < partAmountSetting.Value.MinAmount.Value)
                                            {
                                                partAmount = partAmountSetting.Value.MinAmount.Value;
                                            }
                                            totalValue += partAmount;
                                            break;
                                        case AmountSettingType.Tally:
                                            totalValue += GetTallyAmount(capacityAmounts[partAmountSetting.Key]);
                                            break;
                                        default:
                                            throw new ArgumentOutOfRangeException(nameof(AmountSetting.Type));
                                    }
                                }
                                // The sum is written without rounding, so fractional multiples
                                // such as 2.5 stay fractional.
                                totalText = totalValue.ToString();
                            }
                        }
                    }

                    // Written even when null, so a total that cannot be computed clears the cell.
                    CellUtils.SetCellString(cell, project.TotalPosition, totalText);
                }

                // The check amount mirrors the total logic, but every amount is rounded up to a
                // whole number because it counts items to check.
                if (capacityAmounts.Count == 1 && capacityAmounts.ContainsKey(string.Empty))
                {
                    if (project.PartCheckAmountSettings.ContainsKey(string.Empty))
                    {
                        double partCapacityValue = capacityAmounts[string.Empty];
                        var partAmountSetting = project.PartCheckAmountSettings[string.Empty];
                        if (partAmountSetting.Type == AmountSettingType.Full)
                        {
                            minCheckText = "全";
                            checkText = "全";
                            recordText = "√";
                            resultText = "√";
                        }
                        else if (partAmountSetting.Type == AmountSettingType.Amount || partAmountSetting.Type == AmountSettingType.Multiple || partAmountSetting.Type == AmountSettingType.Tally)
                        {
                            int calculateInt;
                            if (partAmountSetting.Type == AmountSettingType.Amount)
                            {
                                // A fractional fixed amount is rounded up; for example 2.1 becomes
                                // 3.
                                calculateInt = Convert.ToInt32(Math.Ceiling(partAmountSetting.Amount.Value));
                            }
                            else if (partAmountSetting.Type == AmountSettingType.Tally)
                            {
                                calculateInt = GetTallyAmount(partCapacityValue);
                            }
                            else
                            {
                                // For example multiple 0.5 times capacity 7 is 3.5, which becomes
                                // 4. MinAmount is compared after rounding and is itself rounded
                                // up, so a minimum of 5.5 gives 6.
                                calculateInt = Convert.ToInt32(Math.Ceiling(partAmountSetting.Multiple.Value * partCapacityValue));
                                if (partAmountSetting.MinAmount.HasValue && calculateInt < partAmountSetting.MinAmount.Value)
                                {
                                    calculateInt = Convert.ToInt32(Math.Ceiling(partAmountSetting.MinAmount.Value));
                                }
                            }
                            // The min-check and check cells always receive the same number.
                            minCheckText = calculateInt.ToString();
                            checkText = calculateInt.ToString();

                            // In random mode a primary project records every item as passed. Other
                            // projects take a percentage from getPassPercentFunc, which is called
                            // once per project, and round the pass count up. For example 8 items
                            // at 90% gives 7.2, which becomes 8 passed and 0 failed at 100%.
                            if (random)
                            {
                                int passPercent;
                                double passValue;
                                double notPassValue;
                                if (project.IsPrimary)
                                {
                                    passValue = calculateInt;
                                    notPassValue = 0;
                                    passPercent = 100;
                                }
                                else
                                {
                                    passValue = Convert.ToInt32(Math.Ceiling(getPassPercentFunc() * 1D * calculateInt / 100));
                                    notPassValue = calculateInt - passValue;
                                    // The ratio is rounded to two places first, so the shown
                                    // rate follows the rounded ratio. Example: 3 of 7 gives 0.4286,
                                    // rounded to 0.43, written as 43%.
                                    passPercent = calculateInt == 0 ? 0 : Convert.ToInt32(Math.Round(Math.Round(passValue / calculateInt, 2) * 100D));
                                }

                                // The result cell shows only the percentage, such as "75%".
                                resultText = string.Format("{0}%", passPercent);
                                // The record text is recordFormat with its placeholders replaced
                                // by the total, the percentage text, the failed count and the
                                // passed count. A null recordFormat gives a null record, which
                                // clears the record cell.
                                recordText = recordFormat?.Replace("{总数}", calculateInt.ToString())?.Replace("{合格率}", string.Format("{0}%", passPercent))?.Replace("{不合格数}", notPassValue.ToString())?.Replace("{合格数}", passValue.ToString());
                            }
                            else
                            {
                                // Without random mode the result cell is emptied and the record
                                // keeps only the total, with the other three placeholders replaced
                                // by a space.
                                resultText = string.Empty;
                                recordText = recordFormat?.Replace("{总数}", calculateInt.ToString())?.Replace("{合格率}", " ")?.Replace("{不合格数}", " ")?.Replace("{合格数}", " ");
                            }
                        }
                        else
                        {
                            throw new ArgumentOutOfRangeException(nameof(partAmountSetting.Type));
                        }
                    }
                    else
                    {
                        // With no empty-key check setting, all four texts are null and the cells
                        // written below are cleared.
                        minCheckText = null;
                        checkText = null;
                        recordText = null;
                        resultText = null;
                    }
                    // Single-capacity projects keep no per-part breakdown, so any stored amounts
                    // for this check cell are removed whichever path was taken.
                    jianData.CheckAmounts.RemoveAll(m => m.Position?.EqualPosition(project.CheckAmountPosition) ?? false);
                }
                else
                {
                    // Keyed case: only check settings whose key appears in the parsed capacity are
                    // used. A Full among them wins over every other part.
                    var settingAmounts = CollectionUtils.FindAll(project.PartCheckAmountSettings, m => m.Value != null && capacityAmounts.ContainsKey(m.Key));
                    if (settingAmounts?.Count > 0)
                    {
                        if (CollectionUtils.Any(settingAmounts, m => m.Value.Type == AmountSettingType.Full))
                        {
                            minCheckText = "全";
                            checkText = "全";
                            recordText = "√";
                            resultText = "√";
                            jianData.CheckAmounts.RemoveAll(m => m.Position?.EqualPosition(project.CheckAmountPosition) ?? false);
                        }
                        else
                        {
                            // Finds or creates the stored record for this check cell by position.
                            // Part keys computed now are overwritten. Entries for part keys not in
                            // this build are left as they were.
                            var checkAmount = jianData.CheckAmounts.XFind(m => m.Position?.EqualPosition(project.CheckAmountPosition) ?? false);
                            if (checkAmount == null)
                            {
                                checkAmount = new CheckAmount()
                                {
                                    Position = project.CheckAmountPosition,
                                };
                                jianData.CheckAmounts.Add(checkAmount);
                            }
                            if (checkAmount.PartAmount == null)
                            {
                                checkAmount.PartAmount = new Dictionary<string, int>();
                            }

                            int calculateInt = 0;
                            foreach (var partAmountSetting in settingAmounts)
                            {
                                double partCalculateValue;
                                string partKey = partAmountSetting.Key;
                                switch (partAmountSetting.Value.Type)
                                {
                                    case AmountSettingType.Amount:
                                        partCalculateValue = partAmountSetting.Value.Amount.Value;
                                        break;
                                    case AmountSettingType.Multiple:
                                        partCalculateValue = partAmountSetting.Value.Multiple.Value * capacityAmounts[partKey];
                                        if (partAmountSetting.Value.MinAmount.HasValue && partCalculateValue < partAmountSetting.Value.MinAmount.Value)
                                        {
                                            partCalculateValue = partAmountSetting.Value.MinAmount.Value;
                                        }
                                        break;
                                    case AmountSettingType.Tally:
                                        partCalculateValue = GetTallyAmount(capacityAmounts[partKey]);
                                        break;
                                    default:
                                        throw new ArgumentOutOfRangeException(nameof(partAmountSetting.Value.Type));
                                }

                                // Each part is rounded up separately before summing. For example
                                // parts of 2.2 and 3.1 give 3 + 4 = 7, not the ceiling of 5.3,
                                // which is 6.
                                int partCalculateInt = Convert.ToInt32(Math.Ceiling(partCalculateValue));
                                if (checkAmount.PartAmount.ContainsKey(partKey))
                                {
                                    checkAmount.PartAmount[partKey] = partCalculateInt;
                                }
                                else
                                {
                                    checkAmount.PartAmount.Add(partKey, partCalculateInt);
                                }
                                calculateInt += partCalculateInt;
                            }

                            minCheckText = calculateInt.ToString();
                            checkText = calculateInt.ToString();

                            // Same pass split as the single-capacity branch, applied to the summed
                            // check amount.
                            if (random)
                            {
                                int passPercent;
                                double passValue;
                                double notPassValue;
                                if (project.IsPrimary)
                                {
                                    passValue = calculateInt;
                                    notPassValue = 0;
                                    passPercent = 100;
                                }
                                else
                                {
                                    // The double division avoids integer truncation; for example 7
                                    // items at 50% gives 3.5, which becomes 4 passed and 3 failed.
                                    passValue = Convert.ToInt32(Math.Ceiling(getPassPercentFunc() * 1D * calculateInt / 100));
                                    notPassValue = calculateInt - passValue;
                                    passPercent = calculateInt == 0 ? 0 : Convert.ToInt32(Math.Round(Math.Round(passValue / calculateInt, 2) * 100D));
                                }

                                resultText = string.Format("{0}%", passPercent);
                                recordText = recordFormat?.Replace("{总数}", calculateInt.ToString())?.Replace("{合格率}", string.Format("{0}%", passPercent))?.Replace("{不合格数}", notPassValue.ToString())?.Replace("{合格数}", passValue.ToString());
                            }
                            else
                            {
                                resultText = string.Empty;
                                recordText = recordFormat?.Replace("{总数}", calculateInt.ToString())?.Replace("{合格率}", " ")?.Replace("{不合格数}", " ")?.Replace("{合格数}", " ");
                            }
                        }
                    }
                    else
                    {
                        // No setting matched the parsed keys: all four cells are cleared and the
                        // stored breakdown for this check cell is removed.
                        minCheckText = null;
                        checkText = null;
                        recordText = null;
                        resultText = null;
                        jianData.CheckAmounts.RemoveAll(m => m.Position?.EqualPosition(project.CheckAmountPosition) ?? false);
                    }
                }

                // Each of the four cells is written only if its position exists. A null text
                // clears the cell, which is how the unmatched branches blank earlier values.
                if (project.MinCheckAmountPosition != null)
                {
                    CellUtils.SetCellString(cell, project.MinCheckAmountPosition, minCheckText);
                }
                if (project.CheckAmountPosition != null)
                {
                    CellUtils.SetCellString(cell, project.CheckAmountPosition, checkText);
                }
                if (project.RecordPosition != null)
                {
                    CellUtils.SetCellString(cell, project.RecordPosition, recordText);
                }
                if (project.ResultPosition != null)
                {
                    CellUtils.SetCellString(cell, project.ResultPosition, resultText);
                }
            }

            // Saved once, after every project, including when no project passed the range filter.
            JianDataUtils.SaveJianData(cell, jianData);
        }


        /// <summary>
        /// True only when the position exists and its current text is not blank. Unlike the
        /// capacity read, this uses GetCellString rather than the editing variant.
        /// </summary>
        private static bool CheckPositionHasContent(AxCell cell, CellPosition position)
        {
            if (position != null)
            {
                var text = CellUtils.GetCellString(cell, position);
                if (!StringUtils.IsNullOrWhiteSpace(text))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only when the position exists and its text parses as a double in the current
        /// culture. The full marker is not numeric, so it does not count.
        /// </summary>
        private static bool CheckPositionIsNumber(AxCell cell, CellPosition position)
        {
            if (position != null)
            {
                var text = CellUtils.GetCellString(cell, position);
                if (!StringUtils.IsNullOrWhiteSpace(text))
                {
                    if (double.TryParse(text, out _))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Picks how much to rebuild after the capacity changes. If no project's total or min-check
        /// cell has any text, everything is rebuilt. If some do, a keyed capacity rebuilds
        /// everything. A single empty-key capacity, or one that does not parse, rebuilds only
        /// projects already holding numbers.
        /// </summary>
        private void ChangeCapacity(AxCell cell, Jian jianV4, bool random, XFunc<int> getPassPercentFunc, string recordFormat)
        {
            var capacityText=CellUtils.GetCellStringInEditing(cell, jianV4.CapacityPosition);
            if (StringUtils.IsNullOrWhiteSpace(capacityText))
            {
                return;
            }

            bool hasContent = false;
            foreach (var project in jianV4.Projects)
            {
                if (CheckPositionHasContent(cell, project.TotalPosition))
                {
                    hasContent = true;
                    break;
                }
                if (CheckPositionHasContent(cell, project.MinCheckAmountPosition))
                {
                    hasContent = true;
                    break;
                }
            }
            BuildRange range;
            if (hasContent)
            {
                var caps = AnalyzeCapacity(capacityText);
                // For example a parse of {"":12} keeps HasContext, while a parse with two keys or
                // one named key forces Full. A null parse also gives HasContext, and
                // BuildProjectData then returns early.
                if (caps != null && (caps.Count>1 || (caps.Count==1 && !caps.ContainsKey(string.Empty))))
                {
                    //与过去的数据不匹配，需要替换
                    range = BuildRange.Full;
                }
                else
                {
                    range = BuildRange.HasContext;
                }
            }
            else
            {
                range = BuildRange.Full;
            }
            BuildProjectData(range, cell, jianV4, random, getPassPercentFunc, recordFormat);
            
        }

        /// <summary>
        /// Recomputes the record and result after the user types a check amount directly. It does
        /// nothing when the project has neither cell, or when the text is blank or not numeric. The
        /// amount is used exactly as typed, without rounding, and JianData is not touched.
        /// </summary>
        private void ChangeCheckAmount(AxCell cell,Project project, bool random, XFunc<int> getPassPercentFunc, string recordFormat)
        {
            if (project.ResultPosition == null && project.RecordPosition == null)
            {
                return;
            }
            var text = CellUtils.GetCellStringInEditing(cell, project.CheckAmountPosition);
            if (StringUtils.IsNullOrWhiteSpace(text))
            {
                return;
            }
            else
            {
                if (!double.TryParse(text, out var amount))
                {
                    return;
                }

                string resultText;
                string recordText;

                if (random)
                {
                    int passPercent;
                    double passValue;
                    double notPassValue;
                    if (project.IsPrimary)
                    {
                        passValue = amount;
                        notPassValue = 0;
                        passPercent = 100;
                    }
                    else
                    {
                        // For example an amount of 12 at 75% gives 9 passed and 3 failed, shown as
                        // 75%.
                        passValue = Convert.ToInt32(Math.Ceiling(amount * getPassPercentFunc() / 100));
                        notPassValue = amount - passValue;
                        passPercent = amount == 0 ? 0 : Convert.ToInt32(Math.Round(Math.Round(passValue / amount, 2) * 100D));
                    }

                    resultText = string.Format("{0}%", passPercent);
                    // Same placeholder substitution as in BuildProjectData, with the typed amount
                    // as the total.
                    recordText = recordFormat?.Replace("{总数}", amount.ToString())?.Replace("{合格率}", string.Format("{0}%", passPercent))?.Replace("{不合格数}", notPassValue.ToString())?.Replace("{合格数}", passValue.ToString());
                }
                else
                {
                    resultText = string.Empty;
                    recordText = recordFormat?.Replace("{总数}", amount.ToString())?.Replace("{合格率}", " ")?.Replace("{不合格数}", " ")?.Replace("{合格数}", " ");
                }
                if (project.RecordPosition != null)
                {
                    CellUtils.SetCellString(cell, project.RecordPosition, recordText);
                }
                if (project.ResultPosition != null)
                {
                    CellUtils.SetCellString(cell, project.ResultPosition, resultText);
                }

            }
        }

        /// <summary>
        /// Works in the opposite direction: it parses the edited record text against recordFormat
        /// to recover its numbers, then writes a percentage to the result cell. It needs both a
        /// non-blank record and a result cell.
        /// </summary>
        private void ChangeRecord(AxCell cell, Project project, bool random, string recordFormat)
        {
            var checkRecordContent = CellUtils.GetCellStringInEditing(cell, project.RecordPosition);
            if (StringUtils.IsNullOrWhiteSpace(checkRecordContent))
            {
                return;
            }
            if (project.ResultPosition == null)
            {
                return;
            }
            JianCheckResultUtils.GetNumberFromContent(recordFormat, checkRecordContent, out var total, out var pass, out _, out var percent);
            // A parsed total and pass count take priority. A parsed percentage is used only when
            // either count is missing. With neither, the result cell is left unchanged.
            if (total.HasValue && pass.HasValue)
            {
                // Uses the same two-step rounding as BuildProjectData, and a total of zero gives
                // 0%.
                var value= total.GetValueOrDefault() == 0 ? 0 : Math.Round(Math.Round(pass.Value / total.Value, 2) * 100D);
                CellUtils.SetCellString(cell, project.ResultPosition, string.Format("{0}%", value));
            }
            else if (percent.HasValue)
            {
                CellUtils.SetCellString(cell, project.ResultPosition, string.Format("{0}%", percent.Value));
            }
        }


        #endregion

        /// <summary>
        /// Entry point. It returns without action when the cell has no Jian, no capacity position
        /// or no projects.
        /// </summary>
        public void Handle(JianV4CellChangeCommand command)
        {
            var jian = JianUtils.GetJian(command.Cell);
            if (jian == null)
            {
                return;
            }
            if (jian.CapacityPosition == null)
            {
                return;
            }
            if (jian.Projects == null || jian.Projects.Count == 0)
            {
                return;
            }

            var position = command.ChangePosition;
            // A capacity change is handled on its own, and project cells are then not examined.
            if (jian.CapacityPosition.EqualPosition(position))
            {
                ChangeCapacity(command.Cell, jian, command.BuildRandom, command.GetPassPercentFunc, command.CheckRecordFormatContent);
            }
            else
            {
                // Every project is checked, so a position shared by several projects, or used as
                // both the check and the record cell of one project, triggers each matching update
                // in project order.
                foreach (var project in jian.Projects)
                {
                    if (position.EqualPosition(project.CheckAmountPosition))
                    {
                        ChangeCheckAmount(command.Cell, project, command.BuildRandom, command.GetPassPercentFunc, command.CheckRecordFormatContent);
                    }
                    if (position.EqualPosition(project.RecordPosition))
                    {
                        ChangeRecord(command.Cell, project, command.BuildRandom, command.CheckRecordFormatContent);
                    }
                }
            }
        }
    }
}
