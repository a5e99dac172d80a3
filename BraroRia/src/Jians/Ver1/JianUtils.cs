/*
 * Builds a JianModel from the older layout of a document, where settings live in named cell
 * variables and in link records attached to cells. GetJianDataFromV1 takes the capacity unit from
 * the first AChangeAddB formula on the capacity cell. It then groups string variables named like
 * Name[主控项目] or Name[一般项目] into project entries, reads each entry's number and random range from
 * its cell's link record, and derives a check-amount rule from an AMultiplyB formula on a variable
 * named 最小抽样数量[Name]. The two nested parsers turn formula text into a position and parameters for
 * that walk.
 */
namespace BraroRia.Jians.Ver1 {
    using System.Collections.Generic;
    using AxCELL50Lib;
    using LANRIVEX.Cell.Models;
    using BraroRia.Jians.Jian;
    using LANRIVEX.Common.Utils;
    using LANRIVEX.Cell;
    using BraroRia.Utils;
    using BraroRia.Links;

    internal class JianUtils {
        /// <summary>
        /// Parsed AChangeAddB formula: a cell position from the first parameter and an optional
        /// unit from the second.
        /// </summary>
        private class AChangeAddBModel {
            public int Sheet { get; set; }

            public int Row { get; set; }

            public int Col { get; set; }

            public string Unit { get; set; }

            /// <summary>
            /// Returns null if the text does not split into type and parameters, the type is not
            /// AChangeAddB (case-insensitive), there are no parameters, or the first parameter is
            /// not a position; a lone position leaves Unit null.
            /// </summary>
            public static AChangeAddBModel Analyze(string text) {
                if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) {
                    return null;
                }

                if (!"AChangeAddB".Equals(type, System.StringComparison.OrdinalIgnoreCase)) {
                    return null;
                }

                if (parameters == null || parameters.Length == 0) {
                    return null;
                }

                AChangeAddBModel result = new AChangeAddBModel();
                if (!FormulaUtils.SplitPosition(parameters[0], out int sheet, out int col, out int row)) {
                    return null;
                }

                result.Sheet = sheet;
                result.Col = col;
                result.Row = row;

                if (parameters.Length < 2) {
                    return result;
                }

                result.Unit = parameters[1];
                return result;
            }
        }

        /// <summary>
        /// Parsed AMultiplyB formula: a cell position plus, as filled by Analyze, at most one check
        /// setting: full check, fixed number, or multiple with a minimum.
        /// </summary>
        private class AMultiplyBModel {
            public int Sheet { get; set; }

            public int Row { get; set; }

            public int Col { get; set; }

            public bool? IsCheckFull { get; set; }

            public double? CheckNumber { get; set; }

            public double? CheckMultiple { get; set; }

            public double? MinCheckNumber { get; set; }

            /// <summary>
            /// Rebuilds the second formula parameter from the first setting present in the order
            /// full, fixed number, multiple-and-minimum; for example CheckMultiple 0.1 with
            /// MinCheckNumber 3 gives "0.1&lt;3". With nothing set it returns an empty string.
            /// </summary>
            public string GetParameter() {
                if (IsCheckFull == true) {
                    return "全";
                }

                if (CheckNumber.HasValue) {
                    return CheckNumber.Value.ToString();
                }

                if (MinCheckNumber.HasValue && CheckMultiple.HasValue) {
                    return string.Format("{0}<{1}", CheckMultiple.Value, MinCheckNumber.Value);
                }

                return string.Empty;
            }

            /// <summary>
            /// Uses the same rejection rules as AChangeAddBModel.Analyze for this type; a lone
            /// position or a blank second parameter returns the position with no check setting.
            /// </summary>
            public static AMultiplyBModel Analyze(string text) {
                if (!FormulaUtils.SplitTypeAndParameters(text, out string type, out string[] parameters)) {
                    return null;
                }

                if (!"AMultiplyB".Equals(type, System.StringComparison.OrdinalIgnoreCase)) {
                    return null;
                }

                if (parameters == null || parameters.Length == 0) {
                    return null;
                }

                AMultiplyBModel result = new AMultiplyBModel();
                if (!FormulaUtils.SplitPosition(parameters[0], out int sheet, out int col, out int row)) {
                    return null;
                }

                result.Sheet = sheet;
                result.Col = col;
                result.Row = row;

                if (parameters.Length < 2) {
                    return result;
                }

                string parameter = StringUtils.Trim(parameters[1]);
                if (string.IsNullOrEmpty(parameter)) {
                    return result;
                }

                // Tested in priority order: a leading 全 means a full check; any < means
                // multiple<minimum, and a < text that SplitMultipleAndMinValue cannot parse
                // rejects the whole formula; otherwise a number of at least 1 is a fixed count. A
                // number below 1, such as 0.5, or any other text leaves all settings unset but
                // still returns the position.
                if (parameter.StartsWith("全")) {
                    result.IsCheckFull = true;
                } else if (parameter.IndexOf("<") != -1) {
                    if (!FormulaUtils.SplitMultipleAndMinValue(parameter, out double multiple, out double minValue)) {
                        return null;
                    }

                    result.CheckMultiple = multiple;
                    result.MinCheckNumber = minValue;
                } else if (double.TryParse(parameter, out double number) && number >= 1) {
                    result.CheckNumber = number;
                }

                return result;
            }
        }

        /// <summary>
        /// Parses "start;end;min;max" with the current culture, e.g. "1;5;0;10" gives 1, 5, 0 and
        /// 10. Any field count other than four, or any non-numeric field, fails with all four
        /// outputs reset to zero; null input becomes one empty field and fails.
        /// </summary>
        private static bool SplitRandomString(string random, out double startValue, out double endValue, out double minValue, out double maxValue) {
            string[] splits = (random ?? string.Empty).Split(";".ToCharArray());
            if (splits != null && splits.Length == 4) {
                if (double.TryParse(splits[0], out startValue) &&
                    double.TryParse(splits[1], out endValue) &&
                    double.TryParse(splits[2], out minValue) &&
                    double.TryParse(splits[3], out maxValue)) {
                    return true;
                }
            }

            startValue = 0;
            endValue = 0;
            minValue = 0;
            maxValue = 0;
            return false;
        }

        /// <summary>
        /// Splits a name such as "Pile[主控项目]" into name "Pile" and attribute "主控项目", using the
        /// first [ and the first ] after it and ignoring any text after that ]. It fails without
        /// both brackets or with an empty name; an empty attribute, as in 检验批容量[], still succeeds.
        /// </summary>
        private static bool TrySplitVarName(string varName, out string name, out string attribute) {
            name = null;
            attribute = null;
            if (string.IsNullOrEmpty(varName)) {
                return false;
            }

            int leftSquareBracketIndex = varName.IndexOf("[");
            if (leftSquareBracketIndex == -1) {
                return false;
            }

            int rightSquareBracketIndex = varName.IndexOf("]", leftSquareBracketIndex);
            if (rightSquareBracketIndex == -1) {
                return false;
            }

            name = StringUtils.CutByIndex(varName, 0, leftSquareBracketIndex - 1);
            if (string.IsNullOrEmpty(name)) {
                return false;
            }

            attribute = StringUtils.CutByIndex(varName, leftSquareBracketIndex + 1, rightSquareBracketIndex - 1);
            return true;
        }

        /// <summary>
        /// The older layout is recognised when a cell position can be found for the variable
        /// 检验批容量[].
        /// </summary>
        public static bool IsJian(AxCell cell) {
            return CellUtils.GetCellPositionByCellVar(cell, "检验批容量[]") != null;
        }

        public static JianModel GetJianDataFromV1(AxCell cell) {
            if (!IsJian(cell)) {
                return null;
            }


            CellPosition positionOfCapacity = CellUtils.GetCellPositionByCellVar(cell, "检验批容量[]");
            // The unit stays empty when there is no link record or no formula on the capacity cell
            // parses as AChangeAddB; the first one that parses wins, even if its Unit is null.
            string unitOfCapacity = string.Empty;
            if (positionOfCapacity != null) {
                LinkModel capacityLink = LinkUtils.GetCellLinkModel(cell, positionOfCapacity);
                if (capacityLink != null) {
                    if (capacityLink.Formula != null) {
                        foreach (string formula in capacityLink.Formula) {
                            var model = AChangeAddBModel.Analyze(formula);
                            if (model != null) {
                                unitOfCapacity = model.Unit;
                                break;
                            }
                        }
                    }
                }
            }

            JianModel jianModel = new JianModel() {
                CapacityUnit = unitOfCapacity,
                ProjectSettings = new List<ProjectSettingModel>()
            };
            // First pass: records each distinct project name from string variables that have a
            // cell position, with true for 主控项目 and false for 一般项目. Only the first variable per
            // name carrying one of these two attributes counts, so if both Name[主控项目] and
            // Name[一般项目] exist, enumeration order decides which is kept.
            List<VarInfo> listVar = CellUtils.GetVarInfos(cell);
            Dictionary<string, bool> projectKeys = new Dictionary<string, bool>();
            foreach (VarInfo varInfo in listVar) {
                if (varInfo.Type != VarType.String) {
                    continue;
                }

                CellPosition position = CellUtils.GetCellPositionByCellVar(cell, varInfo.Name);
                if (position == null) {
                    continue;
                }
                if (!TrySplitVarName(varInfo.Name, out string name, out string attribute)) {
                    continue;
                }
                if (string.IsNullOrEmpty(name)) {
                    continue;
                }

                if (projectKeys.ContainsKey(name)) {
                    continue;
                }
                if (attribute == "主控项目") {
                    projectKeys.Add(name, true);
                } else if (attribute == "一般项目") {
                    projectKeys.Add(name, false);
                }
            }

            foreach (KeyValuePair<string, bool> pair in projectKeys) {
                string key = pair.Key;
                bool isPrimary = pair.Value;
                // Rebuilds the variable name, e.g. key "Pile" with isPrimary true gives
                // "Pile[主控项目]", to find its cell again.
                string attribute = key + "[" + (isPrimary ? "主控项目" : "一般项目") + "]";

                CellPosition positionOfAttribute = CellUtils.GetCellPositionByCellVar(cell, attribute);
                if (positionOfAttribute == null) {
                    continue;
                }

                // The raw link record is read because No and RandomNum exist only on
                // CellLinkModel; without a record, Number and RandomParameter stay null.
                LinkUtils.CellLinkModel cellLink = LinkUtils.CellLinkModel.Get(cell, positionOfAttribute);
                ProjectSettingModel projectSetting = new ProjectSettingModel() {
                    VarName = attribute,
                    IsPrimary = isPrimary,
                    Name = key,
                    Number = cellLink?.No
                };
                // RandomParameter is set only when RandomNum parses as exactly four numbers.
                if (cellLink != null) {
                    if (SplitRandomString(
                            cellLink.RandomNum,
                            out double randomStartValue, out double randomEndValue,
                            out double randomMinValue, out double randomMaxValue)
                        ) {
                        projectSetting.RandomParameter = new RandomParameter() {
                            StartValue = randomStartValue,
                            EndValue = randomEndValue,
                            MinValue = randomMinValue,
                            MaxValue = randomMaxValue
                        };
                    }
                }


                // Second pass: looks for a string variable named 最小抽样数量[key] that has a cell
                // position and reads the project's check-amount rule from its link formulas.
                foreach (VarInfo varInfo in listVar) {
                    if (varInfo.Type != VarType.String) {
                        continue;
                    }
                    if (!TrySplitVarName(varInfo.Name, out string name, out string attr)) {
                        continue;
                    }
                    if (string.IsNullOrEmpty(name)) {
                        continue;
                    }

                    if (attr != key) {
                        continue;
                    }

                    CellPosition position = CellUtils.GetCellPositionByCellVar(cell, varInfo.Name);
                    if (position == null) {
                        continue;
                    }
                    // The first formula that parses as AMultiplyB decides the rule: full, fixed
                    // amount, or multiple with a minimum. A parsed formula with none of these
                    // falls back to Full, and break leaves only the formula loop.
                    if (name == "最小抽样数量") {
                        LinkModel varLink = LinkUtils.GetCellLinkModel(cell, position);
                        if (varLink != null) {
                            if (varLink.Formula != null) {
                                foreach (string formula in varLink.Formula) {
                                    AMultiplyBModel model = AMultiplyBModel.Analyze(formula);
                                    if (model != null) {
                                        projectSetting.CheckAmountParameter = new AmountParameter();
                                        if (model.IsCheckFull == true) {
                                            projectSetting.CheckAmountParameter.Type = AmountParameterType.Full;
                                            break;
                                        }

                                        if (model.CheckNumber.HasValue) {
                                            projectSetting.CheckAmountParameter.Type = AmountParameterType.Amount;
                                            projectSetting.CheckAmountParameter.Amount = model.CheckNumber.Value;
                                            break;
                                        }

                                        if (model.CheckMultiple.HasValue) {
                                            projectSetting.CheckAmountParameter.Type = AmountParameterType.Multiple;
                                            projectSetting.CheckAmountParameter.Multiple = model.CheckMultiple.Value;
                                            projectSetting.CheckAmountParameter.MinAmount = model.MinCheckNumber;
                                            break;
                                        }

                                        projectSetting.CheckAmountParameter.Type = AmountParameterType.Full;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Every project from the first pass whose variable still has a cell position is
                // added, even when it has no link record.
                jianModel.ProjectSettings.Add(projectSetting);
            }


            return jianModel;
        }
    }
}
