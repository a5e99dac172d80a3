/*
 * Applies and removes tag links on the cells of an AxCell control and serves four bus commands.
 * Setting a link turns a link node code into a tag through the injected lookup. By the tag's type
 * it then stores a link model with the tag id as its note, defines a named area variable, or
 * appends a formula, and recolors the cells each time. The single-cell set command is turned into
 * a one-cell area and passed to the area handler. The clear handlers undo these marks cell by cell
 * and then delete the area variables that covered cleared cells, or, for clear-all, every area and
 * various variable.
 */
namespace BraroRia.Handlers
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using AxCELL50Lib;
    using Commands.Links;
    using LANRIVEX.Common.Bus;
    using LANRIVEX.Common.Delegates;
    using Links;
    using Models;
    using LANRIVEX.Cell.Models;
    using CellUtils = LANRIVEX.Cell.CellUtils;

    public class LinkCommandHandlers : ICommandHandler<ClearAllLinkToCellCommand>,
        ICommandHandler<ClearLinkToCellCommand>,
        ICommandHandler<SetLinkToCellAreaCommand>,
        ICommandHandler<SetLinkToCellCommand>
    {
        /// <summary>
        /// Lookup supplied by the caller that resolves a command's link node code to a tag model;
        /// the set handler treats a null result as nothing to do.
        /// </summary>
        private XFunc<LinkNodeModel, string> _getTagInfo;

        public LinkCommandHandlers(XFunc<LinkNodeModel, string> getTagInfo)
        {
            _getTagInfo = getTagInfo;
        }

        /// <summary>
        /// Gives a cell the date style and number type used for e1 and e13 link cells.
        /// ClearLinkToCell tests for the same date style value to know it must write back the fixed
        /// year-month-day text.
        /// </summary>
        private static void SetDateStyle(AxCell cell, CellPosition position)
        {
            cell.SetCellDateStyle(position.Col, position.Row, position.Sheet, 12);
            cell.SetCellNumType(position.Col, position.Row, position.Sheet, 7);
        }

        /// <summary>
        /// Undoes SetDateStyle without disturbing other cells: the date style is reset only when
        /// one is set, and the number type is changed only from the two values tested, so cells
        /// with other number formats keep them.
        /// </summary>
        private static void ClearDateStyle(AxCell cell, CellPosition position)
        {
            var dateStyle = cell.GetCellDateStyle(position.Col, position.Row, position.Sheet);
            if (dateStyle > 0)
            {
                cell.SetCellDateStyle(position.Col, position.Row, position.Sheet, 0);
            }

            var numType = cell.GetCellNumType(position.Col, position.Row, position.Sheet);
            if (numType == 3 || numType == 4)
            {
                cell.SetCellNumType(position.Col, position.Row, position.Sheet, 7);
            }
        }

        public void Handle(SetLinkToCellAreaCommand command)
        {
            // A tag the lookup cannot resolve leaves every cell untouched.
            var tag = _getTagInfo(command.LinkNodeCode);
            if (tag == null)
            {
                return;
            }

            var cell = command.Cell;
            var cellPositions = CellUtils.GetCellPositions(cell, command.Area);

            if (tag.Type == LinkNodeType.Link)
            {
                Color bg;
                // The background is picked once per call from the first letter of the tag id,
                // ignoring case. Both "E13" and "e13" get the special color, ids starting with b
                // or f get their own colors, and anything else gets the default.
                if (tag.Id.StartsWith("e", StringComparison.OrdinalIgnoreCase))
                {
                    bg = CellColors.SpecialBackgroundColor;
                }
                else if (tag.Id.StartsWith("b", StringComparison.OrdinalIgnoreCase))
                {
                    bg = CellColors.PingDingBackgroundColor;
                }
                else if (tag.Id.StartsWith("f", StringComparison.OrdinalIgnoreCase))
                {
                    bg = CellColors.SignatureColor;
                }
                else
                {
                    bg = CellColors.OtherDefaultBackgroundColor;
                }

                foreach (var cellPosition in cellPositions)
                {
                    // An existing link model is reused so its other data survives; only the note
                    // is replaced with the tag id, so linking a cell again overwrites its previous
                    // tag.
                    var link = LinkUtils.GetCellLinkModel(cell, cellPosition);
                    link = link ?? new LinkModel(cellPosition.Col, cellPosition.Row, cellPosition.Sheet, null, null);

                    link.Note = tag.Id;
                    LinkUtils.SetLinkModel(cell, cellPosition, link);

                    CellUtils.SetBackgroundColor(cell, cellPosition, bg);

                    // Only ids e1 and e13 turn the cell into a date field with a year, month and
                    // day placeholder; every other link clears a date style that an earlier e1 or
                    // e13 link may have left.
                    if ("e1".Equals(tag.Id, StringComparison.OrdinalIgnoreCase) ||
                        "e13".Equals(tag.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        SetDateStyle(cell, cellPosition);
                        CellUtils.SetCellString(cell, cellPosition, $"{"  "}年{"  "}月{"  "}日");
                    }
                    else
                    {
                        ClearDateStyle(cell, cellPosition);
                    }
                }

            }
            else if (tag.Type == LinkNodeType.Area)
            {
                var bg = CellColors.AreaLinkBackgroundColor;
                // Builds the area variable name from the tag data: "abc\r\n" loses the trailing
                // newline, then the carriage return, and becomes "abc[]". When Data is null the
                // conditional chain yields null and the concatenation gives just "[]".
                var varName = tag.Data?.TrimEnd('\n')?.TrimEnd('\r') + "[]";
                foreach (var cellPosition in cellPositions)
                {
                    CellUtils.SetBackgroundColor(cell, cellPosition, bg);
                    // The variable is defined over the whole command area, not over the current
                    // position, so each pass defines the same name over the same area.
                    CellUtils.DefineAreaVar(cell, varName, command.Area);
                }
            }
            else if (tag.Type == LinkNodeType.Formula)
            {
                var bg = CellColors.FormulaLinkBackgroundColor;

                var formula = tag.Data;
                // Formula tags take effect only when the id starts with e and the formula text is
                // non-empty; otherwise the cells are left as they were.
                if (tag.Id.StartsWith("e", StringComparison.OrdinalIgnoreCase))
                {
                    if (!string.IsNullOrEmpty(formula))
                    {
                        foreach (var cellPosition in cellPositions)
                        {
                            var link = LinkUtils.GetCellLinkModel(cell, cellPosition);
                            link = link ?? new LinkModel(cellPosition.Col, cellPosition.Row, cellPosition.Sheet, null, null);
                            if (link.Formula == null)
                            {
                                link.Formula = new List<string>();
                            }

                            link.Note = tag.Id;
                            // The formula list acts as a set: applying the same formula tag twice
                            // keeps one copy, while different formulas on one cell accumulate.
                            if (!link.Formula.Contains(formula))
                            {
                                link.Formula.Add(formula);
                            }

                            CellUtils.SetBackgroundColor(cell, cellPosition, bg);

                            LinkUtils.SetLinkModel(cell, cellPosition, link);
                        }
                    }
                }
            }
            else if (tag.Type == LinkNodeType.None)
            {
            }
            else
            {
                // Any tag type other than the four handled here throws instead of being ignored.
                throw new ArgumentOutOfRangeException();
            }
        }

        public void Handle(SetLinkToCellCommand command)
        {
            // A single position becomes a 1×1 area with equal start and end on both axes, so
            // single-cell and area linking share one code path.
            Handle(new SetLinkToCellAreaCommand
            {
                Cell = command.Cell,
                LinkNodeCode = command.LinkNodeCode,
                Area = new CellArea
                {
                    Sheet = command.Position.Sheet,
                    StartCol = command.Position.Col,
                    EndCol = command.Position.Col,
                    StartRow = command.Position.Row,
                    EndRow = command.Position.Row
                }
            });
        }

        public void Handle(ClearLinkToCellCommand command)
        {
            var cell = command.Cell;

            var sheet = command.Area.Sheet;
            var startRow = command.Area.StartRow;
            var endRow = command.Area.EndRow;
            var startCol = command.Area.StartCol;
            var endCol = command.Area.EndCol;

            // Area variables and their ranges are read before any cell is cleared, so each can be
            // tested against every cleared cell.
            var areaVars = CellUtils.GetVarInfos(cell)?.FindAll(m => m.Type == VarType.Area);
            var areaVarModels =
                LANRIVEX.Common.Utils.CollectionUtils.Mapping<VarInfo, KeyValuePair<string, CellArea>>(areaVars,
                    m => new KeyValuePair<string, CellArea>(m.Name, CellUtils.GetAreaVarArea(cell, m.Name)));

            var areaVarNamesNeededToBeClear = new List<KeyValuePair<string, CellArea>>();

            // Bounds are inclusive: an area with StartRow 2, EndRow 3 and StartCol and EndCol both
            // 1 clears the two cells at column 1, rows 2 and 3.
            for (var row = startRow; row <= endRow; row++)
            {
                for (var col = startCol; col <= endCol; col++)
                {
                    LinkUtils.DeleteCellLinkModel(cell, new CellPosition
                    {
                        Col = col,
                        Row = row,
                        Sheet = sheet
                    });

                    // Cells carrying the date style set for e1 and e13 links get the plain style
                    // back and a fixed year-month-day text in place of the placeholder.
                    if (cell.GetCellDateStyle(col, row, sheet) == 12)
                    {
                        cell.SetCellDateStyle(col, row, sheet, 0);
                        cell.SetCellString(col, row, sheet, "年   月   日");
                    }

                    // Removes the variable bound to this cell, found by position and then turned
                    // into an index for DeleteVar.
                    cell.DeleteVar(cell.GetIndex(cell.FindCellVar(col, row, sheet)));

                    cell.SetCellNote(col, row, sheet, "");

                    CellUtils.SetEmptyBackgroundColor(cell, new CellPosition
                    {
                        Col = col,
                        Row = row,
                        Sheet = sheet
                    });

                    // Each area variable overlapping any cleared cell is recorded once; the
                    // Contains check skips variables already recorded.
                    foreach (var areaVar in areaVarModels)
                    {
                        if (areaVarNamesNeededToBeClear.Contains(areaVar))
                        {
                            continue;
                        }

                        if (CellUtils.CheckAreaIncludePosition(areaVar.Value, new CellPosition { Sheet = sheet, Col = col, Row = row }))
                        {
                            areaVarNamesNeededToBeClear.Add(areaVar);
                        }
                    }
                }
            }

            // Overlapping area variables are deleted after the loop, and their whole range loses
            // its background, so clearing part of an area removes the entire area link and its
            // coloring.
            foreach (var areaVarKeyValuePair in areaVarNamesNeededToBeClear)
            {
                var areaVarName = areaVarKeyValuePair.Key;
                var areaRange = areaVarKeyValuePair.Value;
                cell.DeleteVar(cell.GetIndex(areaVarName));

                CellUtils.SetEmptyBackgroundColor(cell, areaRange);
            }
        }

        public void Handle(ClearAllLinkToCellCommand command)
        {
            var cell = command.Cell;
            // Area variable names are captured before the cells are wiped, so they can be deleted
            // by name afterwards.
            var areaVars = CellUtils.GetVarInfos(cell)?.FindAll(m => m.Type == VarType.Area);
            var areaVarModels =
                LANRIVEX.Common.Utils.CollectionUtils.Mapping<VarInfo, KeyValuePair<string, CellArea>>(areaVars,
                m => new KeyValuePair<string, CellArea>(m.Name, CellUtils.GetAreaVarArea(cell, m.Name)));

            var sheetCount = cell.GetTotalSheets();

            // Visits every cell from index 0 up to each sheet's own column and row counts, so
            // sheets of different sizes are each covered fully.
            for (var sheet = 0; sheet < sheetCount; sheet++)
            {
                var colCount = cell.GetCols(sheet);
                var rowCount = cell.GetRows(sheet);

                for (var row = 0; row < rowCount; row++)
                {
                    for (var col = 0; col < colCount; col++)
                    {
                        var pos = new CellPosition
                        {
                            Sheet = sheet,
                            Row = row,
                            Col = col
                        };

                        LinkUtils.DeleteCellLinkModel(cell, new CellPosition
                        {
                            Col = col,
                            Row = row,
                            Sheet = sheet
                        });

                        // Unlike ClearLinkToCell, the date style is reset through ClearDateStyle
                        // and no year-month-day text is written back.
                        ClearDateStyle(cell, pos);

                        cell.DeleteVar(cell.GetIndex(cell.FindCellVar(col, row, sheet)));

                        cell.SetCellNote(col, row, sheet, "");

                        CellUtils.SetEmptyBackgroundColor(cell, new CellPosition
                        {
                            Col = col,
                            Row = row,
                            Sheet = sheet
                        });
                    }
                }
            }

            // Area variables are deleted only after the per-cell pass, using the list read at the
            // start.
            foreach (var areaVarModel in areaVarModels)
            {
                var areaVarName = areaVarModel.Key;
                cell.DeleteVar(cell.GetIndex(areaVarName));
            }

            // The variable list is read again after the deletions above to find the remaining
            // various-type variables; a null list means there is nothing more to remove.
            var variousVars = CellUtils.GetVarInfos(cell)?.FindAll(m => m.Type == VarType.Various);
            if (variousVars != null)
            {
                foreach (var varInfo in variousVars)
                {
                    cell.DeleteVar(cell.GetIndex(varInfo.Name));
                }
            }
        }
    }
}
