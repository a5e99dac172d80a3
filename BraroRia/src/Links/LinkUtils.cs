/*
 * Stores, lists and moves per-cell link records in an AxCell document, each kept as a JSON string
 * variable named "col,row,sheet" after its cell. Reads go through CellLinkModel.Get and are
 * wrapped as LinkModel; listing enumerates every variable and keeps those whose names parse as
 * three integers. Sheet-level operations rebuild that list, rewrite records under a new sheet
 * number, delete the old variables and adjust sheet numbers inside formulas.
 * InsertASheetAndVarToFirst combines these to shift existing links one sheet back before inserting
 * another document's first sheet at the front.
 */
namespace BraroRia.Links {
    using LANRIVEX.Cell;
    using System.Collections.Generic;
    using LANRIVEX.Cell.Models;
    using LANRIVEX.Cell.Utils;
    using LANRIVEX.Common.Utils;
    using AxCELL50Lib;
    using LANRIVEX.Common.Exceptions;
    using System;
    using System.IO;
    using BraroRia.Utils;

    public class LinkUtils {
        /// <summary>
        /// Builds the record's variable name, e.g. column 3, row 5, sheet 0 gives "3,5,0"; the
        /// parsers below read names in this same order.
        /// </summary>
        private static string GetCellLinkName(int col, int row, int sheet) {
            return string.Format("{0},{1},{2}", col, row, sheet);
        }

        private static string GetCellLinkName(CellPosition position) {
            return string.Format("{0},{1},{2}", position.Col, position.Row, position.Sheet);
        }

        /// <summary>
        /// Returns null unless the variable at varIndex is a String-type variable whose name splits
        /// into exactly three integers.
        /// </summary>
        private static LinkVarInfo GetCellLinkVarInfo(AxCell cell, int varIndex) {
            string varNameOut = null;
            int varTypeOut = 0;
            if (cell.EnumVar(varIndex, ref varNameOut, ref varTypeOut)) {
                VarType varType = EnumUtils.Parse<VarType>(varTypeOut);
                if (varType == VarType.String) {
                    string[] vars = varNameOut.Split(',');
                    if (vars != null && vars.Length == 3) {
                        int col, row, sheet;
                        if (int.TryParse(vars[0], out col)
                            && int.TryParse(vars[1], out row)
                            && int.TryParse(vars[2], out sheet)) {
                            return new LinkVarInfo() {
                                Type = varType,
                                Col = col,
                                Row = row,
                                Sheet = sheet
                            };
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Walks variable indexes 0 to GetVarCount()-1 and keeps only names that look like link
        /// records, skipping all other variables.
        /// </summary>
        private static List<LinkVarInfo> GetCellLinkVarInfos(AxCell cell) {
            List<LinkVarInfo> result = new List<LinkVarInfo>();
            int count = cell.GetVarCount();
            for (int i = 0; i < count; i++) {
                LinkVarInfo varInfo = GetCellLinkVarInfo(cell, i);
                if (varInfo != null) {
                    result.Add(varInfo);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds one to sheet numbers inside each formula of the form Type{p1;p2;...}, editing the
        /// list in place and returning it. A parameter with &amp; whose part before the first &amp;
        /// is an integer gets that part raised, e.g. "2&amp;B5" becomes "3&amp;B5"; for
        /// SinglePingDing and MultiplePingDing the fifth parameter is raised too when it is an
        /// integer. Each formula must contain {, and those two types need at least five parameters,
        /// or indexing throws IndexOutOfRangeException. Text after the first } is not kept in the
        /// rebuilt string.
        /// </summary>
        private static List<string> AddSpecialLinkChange(List<string> varValue) {
            for (int i = 0; i < varValue.Count; i++) {
                string formulaType = varValue[i].Split('{')[0];
                string[] formulaPara = varValue[i].Split('{')[1].Split('}')[0].Split(';');
                for (int j = 0; j < formulaPara.Length; j++) {
                    if (formulaPara[j].IndexOf('&') < 0) {
                        continue;
                    }

                    int linkSheet;
                    if (int.TryParse(formulaPara[j].Split('&')[0], out linkSheet)) {
                        linkSheet++;
                        formulaPara[j] = linkSheet + "&" + formulaPara[j].Split('&')[1];
                    }
                }
                if (formulaType == "SinglePingDing" || formulaType == "MultiplePingDing") {
                    int sheet;
                    if (int.TryParse(formulaPara[4], out sheet)) {
                        sheet++;
                        formulaPara[4] = sheet.ToString();
                    }

                }
                varValue[i] = varValue[i].Split('{')[0] + "{";
                foreach (string parameter in formulaPara) {
                    varValue[i] += (parameter + ";");
                }
                varValue[i] = varValue[i].TrimEnd(';');
                varValue[i] += "}";
            }
            return varValue;
        }

        /// <summary>
        /// Same parsing, preconditions and rebuild as AddSpecialLinkChange, but each sheet number
        /// is lowered by one, e.g. "3&amp;B5" becomes "2&amp;B5".
        /// </summary>
        private static List<string> DeleteSpecialLinkChange(List<string> varValue) {
            for (int i = 0; i < varValue.Count; i++) {
                string formulaType = varValue[i].Split('{')[0];
                string[] formulaPara = varValue[i].Split('{')[1].Split('}')[0].Split(';');
                for (int j = 0; j < formulaPara.Length; j++) {
                    if (formulaPara[j].IndexOf('&') < 0) {
                        continue;
                    }

                    int linkSheet;
                    if (int.TryParse(formulaPara[j].Split('&')[0], out linkSheet)) {
                        linkSheet--;
                        formulaPara[j] = linkSheet + "&" + formulaPara[j].Split('&')[1];
                    }
                }
                if (formulaType == "SinglePingDing" || formulaType == "MultiplePingDing") {
                    int sheet;
                    if (int.TryParse(formulaPara[4], out sheet)) {
                        sheet--;
                        formulaPara[4] = sheet.ToString();
                    }

                }
                varValue[i] = varValue[i].Split('{')[0] + "{";
                foreach (string parameter in formulaPara) {
                    varValue[i] += (parameter + ";");
                }
                varValue[i] = varValue[i].TrimEnd(';');
                varValue[i] += "}";
            }

            return varValue;
        }

        /// <summary>
        /// Empty entries are dropped before counting, so "3,,5,0" parses as column 3, row 5, sheet
        /// 0, while GetCellLinkVarInfo rejects that name because it splits into four parts.
        /// </summary>
        public static CellPosition GetLinkPositionFromVarName(string varName) {
            if (string.IsNullOrEmpty(varName)) {
                return null;
            }

            string[] splitVars = varName.Split(",".ToCharArray(),
                StringSplitOptions.RemoveEmptyEntries);
            if (splitVars == null
                || splitVars.Length != 3) {
                return null;
            }

            int col, row, sheet;
            if (int.TryParse(splitVars[0], out col)
                && int.TryParse(splitVars[1], out row)
                && int.TryParse(splitVars[2], out sheet)) {
                return new CellPosition() {
                    Col = col,
                    Row = row,
                    Sheet = sheet
                };
            }

            return null;
        }

        /// <summary>
        /// Returns null when no readable record exists; the note is SNote, with SpecialSNote passed
        /// as the fallback to IfNullOrEmptyThenBecome.
        /// </summary>
        public static LinkModel GetCellLinkModel(AxCell cell, int col, int row, int sheet) {
            CellLinkModel cellLink = CellLinkModel.Get(cell, new CellPosition() {
                Sheet = sheet,
                Row = row,
                Col = col
            });
            if (cellLink == null) {
                return null;
            }
            return new LinkModel(col, row, sheet, StringUtils.IfNullOrEmptyThenBecome(cellLink.SNote, cellLink.SpecialSNote), cellLink.Formula);
        }

        /// <summary>
        /// A null position throws NullReferenceException.
        /// </summary>
        public static LinkModel GetCellLinkModel(AxCell cell, CellPosition position) {
            return GetCellLinkModel(cell, position.Col, position.Row, position.Sheet);
        }

        /// <summary>
        /// Each listed variable is read again through Get, so records whose JSON fails to
        /// deserialize are left out.
        /// </summary>
        public static List<LinkModel> GetCellLinkModels(AxCell cell) {
            List<LinkVarInfo> linkVarInfos = GetCellLinkVarInfos(cell);
            if (!CollectionUtils.HasLength(linkVarInfos)) {
                return new List<LinkModel>();
            }
            List<LinkModel> result = new List<LinkModel>();
            foreach (LinkVarInfo varInfo in linkVarInfos) {
                LinkModel model = GetCellLinkModel(cell, varInfo.Col, varInfo.Row, varInfo.Sheet);
                if (model != null) {
                    result.Add(model);
                }
            }

            return result;
        }

        /// <summary>
        /// Compares notes with == (ordinal, case-sensitive) and returns the cell text of the first
        /// match in variable order, or null when none matches.
        /// </summary>
        public static string GetFirstContentByLinkCode(AxCell cell, string code) {
            List<LinkModel> models = GetCellLinkModels(cell);
            foreach (var model in models) {
                if (model.Note == code) {
                    return CellUtils.GetCellString(cell, model.Position);
                }
            }

            return null;
        }

        public static List<CellPosition> GetLinkPositions(AxCell cell, string linkCode) {
            List<CellPosition> result = new List<CellPosition>();
            List<LinkModel> models = GetCellLinkModels(cell);
            foreach (var model in models) {
                if (model.Note == linkCode) {
                    result.Add(model.Position);
                }
            }
            return result;
        }

        /// <summary>
        /// The record list is built once before deleting, so the loop runs over the records that
        /// existed at the start.
        /// </summary>
        public static void ClearSheetLink(AxCell cell, int sheet) {
            List<LinkModel> models = GetCellLinkModels(cell);
            foreach (LinkModel model in models) {
                if (model.Sheet == sheet) {
                    DeleteCellLinkModel(cell, model.Position);
                }
            }
        }

        /// <summary>
        /// A note starting with e or E goes to SpecialSNote, and anything else, null included, goes
        /// to SNote. The saved record holds only the formulas and the note, so No and RandomNum are
        /// not written.
        /// </summary>
        public static void SetLinkModel(AxCell cell, CellPosition position, string linkNote, List<string> formulas) {
            string simpleNote = string.Empty;
            string specialNote = string.Empty;
            if (linkNote?.StartsWith("e", StringComparison.OrdinalIgnoreCase) ?? false) {
                specialNote = linkNote;
            }else {
                simpleNote = linkNote;
            }

            CellLinkModel.Save(new CellLinkModel() {
                Formula = formulas,
                SNote = simpleNote,
                SpecialSNote = specialNote
            }, cell, position);
        }

        /// <summary>
        /// Uses the same note split as the overload above, with the formulas and note taken from
        /// linkModel; the model's own coordinates are ignored in favour of position.
        /// </summary>
        public static void SetLinkModel(AxCell cell, CellPosition position, LinkModel linkModel) {
            string simpleNote = string.Empty;
            string specialNote = string.Empty;
            if (linkModel.Note?.StartsWith("e", StringComparison.OrdinalIgnoreCase) ?? false) {
                specialNote = linkModel.Note;
            }else {
                simpleNote = linkModel.Note;
            }

            CellLinkModel.Save(new CellLinkModel() {
                Formula = linkModel.Formula,
                SNote = simpleNote,
                SpecialSNote = specialNote
            }, cell, position);
        }

        public static void DeleteCellLinkModel(AxCell cell, CellPosition position) {
            cell.DeleteVar(cell.GetIndex(GetCellLinkName(position)));
        }

        /// <summary>
        /// Moves the records on each sheet from startSheetIndex to endSheetIndex onto the sheet
        /// before it, lowest sheet first; e.g. for range 1..2, sheet 1 moves to 0, then sheet 2
        /// moves to 1. Formula sheet references are lowered by one, and the record list is re-read
        /// for each sheet.
        /// </summary>
        public static void MoveSheetLinkVarForward(AxCell cell, int startSheetIndex, int endSheetIndex) {
            for (int i = startSheetIndex; i <= endSheetIndex; i++) {
                List<LinkModel> models = GetCellLinkModels(cell);
                foreach (LinkModel model in models) {
                    if (model.Sheet != i) {
                        continue;
                    }

                    if (model.Formula != null) {
                        model.Formula = DeleteSpecialLinkChange(model.Formula);
                    }
                    SetLinkModel(cell, new CellPosition() {
                        Col = model.Col,
                        Row = model.Row,
                        Sheet = model.Sheet - 1
                    }, model);
                    // The record is saved at the new sheet first; model.Position still names the
                    // original sheet, so only the old variable is removed.
                    DeleteCellLinkModel(cell, model.Position);
                }
            }
        }

        /// <summary>
        /// Moves records one sheet later, highest sheet first, so each target sheet above the
        /// range's top has already been vacated; e.g. range 0..2 moves 2 to 3, then 1 to 2, then 0
        /// to 1. Formula sheet references are raised by one.
        /// </summary>
        public static void MoveSheetVarBack(AxCell cell, int startSheetIndex, int endSheetIndex) {
            for (int i = endSheetIndex; i >= startSheetIndex; i--) {
                List<LinkModel> models = GetCellLinkModels(cell);
                foreach (LinkModel model in models) {
                    if (model.Sheet != i) {
                        continue;
                    }

                    if (model.Formula != null) {
                        model.Formula = AddSpecialLinkChange(model.Formula);
                    }
                    SetLinkModel(cell, new CellPosition() {
                        Col = model.Col,
                        Row = model.Row,
                        Sheet = i + 1
                    }, model);
                    DeleteCellLinkModel(cell, new CellPosition() {
                        Col = model.Col,
                        Row = model.Row,
                        Sheet = model.Sheet
                    });
                }
            }
        }

        /// <summary>
        /// Copies the records on fromSheetIndex of fromCell to toSheetIndex of toCell with the
        /// formulas unchanged; the source records remain.
        /// </summary>
        public static void CopySheetVar(AxCell fromCell, int fromSheetIndex, AxCell toCell, int toSheetIndex) {
            List<LinkModel> models = GetCellLinkModels(fromCell);
            foreach (LinkModel model in models) {
                if (model.Sheet == fromSheetIndex) {
                    SetLinkModel(toCell, new CellPosition() {
                        Col = model.Col,
                        Row = model.Row,
                        Sheet = toSheetIndex
                    }, model);
                }
            }
        }

        /// <summary>
        /// Copies within one document, setting the Sheet of MultiplePingDing and SinglePingDing
        /// formulas to toSheetIndex and keeping other formulas as text. Formulas for which the
        /// Analyzer returns null are left out of the copy, and the source records remain.
        /// </summary>
        public static void CopySheetVar(AxCell cell, int fromSheetIndex, int toSheetIndex) {
            List<LinkModel> models = GetCellLinkModels(cell);
            foreach (LinkModel model in models) {
                if (model.Sheet == fromSheetIndex) {
                    if (model.Formula?.Count > 0) {
                        var newFormulas = new List<string>();
                        foreach (string formulaText in model.Formula) {
                            var formula = Formulas.Analyzer.AnalyzeModel(formulaText);
                            if(formula != null) {
                                if(formula is Formulas.MultiplePingDingModel) {
                                    var mpdm = (Formulas.MultiplePingDingModel)formula;
                                    mpdm.Sheet = toSheetIndex;
                                    newFormulas.Add(mpdm.SerializeFormula());
                                } else if(formula is Formulas.SinglePingDingModel) {
                                    var spdm = (Formulas.SinglePingDingModel)formula;
                                    spdm.Sheet = toSheetIndex;
                                    newFormulas.Add(spdm.SerializeFormula());
                                }else {
                                    newFormulas.Add(formulaText);
                                }
                            }
                        }

                        model.Formula = newFormulas;
                    }

                    SetLinkModel(cell, new CellPosition() {
                        Col = model.Col,
                        Row = model.Row,
                        Sheet = toSheetIndex
                    }, model);
                }
            }
        }

        /// <summary>
        /// Puts the first sheet of another document, given as bytes, at the front of cell, together
        /// with its link records. The source is written to a temporary file because
        /// InsertSheetFromFile takes a path, and a source with no sheets throws BizException before
        /// anything changes. Existing records move back one sheet so their numbers match the
        /// shifted sheets, then the source's sheet 0 records are copied to sheet 0; the temporary
        /// file is deleted even if a step throws.
        /// </summary>
        public static void InsertASheetAndVarToFirst(AxCell cell, byte[] fromCellContent) {
            string tempPath = ComputerUtils.GetTempPath();
            string tempFile = Path.Combine(tempPath, string.Format("{0}.tmp", Guid.NewGuid()));

            using (AxCell fromCell = CellUtils.CreateCell(fromCellContent)) {
                int totalSheet = fromCell.GetTotalSheets();
                if (totalSheet == 0) {
                    throw new BizException("导入Cell找不到表页");
                }

                // The existence check turns a save that left no file into an
                // InvalidOperationException.
                fromCell.SaveFile(tempFile, 0);
                if (!File.Exists(tempFile)) {
                    throw new InvalidOperationException("save cell file not existst");
                }

                try {
                    // Taken before the insert, so the range covers every sheet that exists now.
                    int endSheetIndex = cell.GetTotalSheets() - 1;
                    LinkUtils.MoveSheetVarBack(cell, 0, endSheetIndex);
                    cell.InsertSheetFromFile(tempFile, 0, 1, 0);
                    LinkUtils.CopySheetVar(fromCell, 0, cell, 0);
                }
                finally {
                    File.Delete(tempFile);
                }
            }
        }

        /// <summary>
        /// JSON record of one cell's link data, stored in a string variable named by
        /// GetCellLinkName.
        /// </summary>
        internal class CellLinkModel {
            public static void Save(CellLinkModel model, AxCell cell, CellPosition position) {
                cell.DefineStringVar(GetCellLinkName(position), JsonUtils.SerializeObject(model));
            }

            /// <summary>
            /// Returns null when the variable cannot be read, is empty, or holds JSON that fails to
            /// deserialize; deserialization exceptions are swallowed.
            /// </summary>
            public static CellLinkModel Get(AxCell cell, CellPosition position) {
                string varName = GetCellLinkName(position);
                string varValue = "";
                if (cell.GetStringVar(varName, ref varValue)
                    && !string.IsNullOrEmpty(varValue)) {
                    try {
                        return JsonUtils.DeserializeObject<CellLinkModel>(varValue);
                    } catch { }
                }

                return null;
            }

            public string SpecialSNote { get; set; }

            public string SNote { get; set; }

            public List<string> Formula { get; set; }

            public string No { get; set; }

            public string RandomNum { get; set; }
        }
    }
}
