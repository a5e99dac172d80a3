/*
 * Fills paged summary sheets in a cell workbook from lists of items supplied through delegates on
 * each command. Each Handle first reads template positions from named area variables. It takes the
 * serial-number area's cell count as rows per page and rejects any other filled area whose count
 * differs. It then deletes every sheet after the first, blanks the template cells and copies the
 * first sheet once per extra page. Item i is written to row i % rows of sheet i / rows, and totals
 * and averages are stamped on every page at positions gathered by GetLinkPositions. The template
 * is cleared before it is copied, so every copy starts with blank rows.
 */
namespace BraroRia.Handlers;

using AxCELL50Lib;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Exceptions;
using LANRIVEX.Common.Utils;
using BraroRia.Commands.Collects;
using BraroRia.Links;
using BraroRia.Utils;

using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Stateless handler for two summary commands. Both Handle methods share GetLinkPositions and the
/// same order of validate, reset, paginate, fill and stamp; they differ in which item fields go
/// into which areas.
/// </summary>
public class CollectHandlers :
    ICommandHandler<BuZiCollectCommand>,
    ICommandHandler<XiangCollectCommand> {

    /// <summary>
    /// Gathers the cells where one summary value is stamped. The cell variable's position comes
    /// first, if the name is non-empty and the variable is found, followed by any positions
    /// LinkUtils reports for the link code. It returns an empty list, never null, when neither
    /// source yields anything, so callers can test Count directly.
    /// </summary>
    private List<CellPosition> GetLinkPositions(AxCell cell, string linkCode, string cellVarName) {
        List<CellPosition> positions = [];

        if (!string.IsNullOrEmpty(cellVarName)) {
            CellPosition? varPosition = cell.GetCellPositionByCellVar(cellVarName);
            if (varPosition != null) {
                positions.Add(varPosition);
            }
        }

        // A null result from LinkUtils is tolerated, because the null-conditional Count comparison
        // is false for null.
        var links = LinkUtils.GetLinkPositions(cell, linkCode);
        if (links?.Count > 0) {
            positions.AddRange(links);
        }

        return positions;
    }

    /// <summary>
    /// Builds a subdivision summary. If the template has the finer name area, rows come from
    /// GetXiangListFunc, otherwise from GetZiListFunc. Pass rates are averaged over the items that
    /// have one, and that average and the counts from the command are written on every page.
    /// </summary>
    public void Handle(BuZiCollectCommand command) {
        var cell = command.Cell;
        // All template positions are read before any sheet is deleted or cleared. The lists are
        // then reused for every page by retargeting their Sheet.
        List<CellPosition> xhPositions = cell.GetCellPositions(cell.GetAreaVarArea(CellVars.BuZiCollectionVars.AREAVAR_XH));
        List<CellPosition> ziPositions = cell.GetCellPositions(cell.GetAreaVarArea(CellVars.BuZiCollectionVars.AREAVAR_ZI));
        List<CellPosition> xiangPositions = cell.GetCellPositions(cell.GetAreaVarArea(CellVars.BuZiCollectionVars.AREAVAR_XIANG));
        List<CellPosition> jianAmountPositions = cell.GetCellPositions(cell.GetAreaVarArea(CellVars.BuZiCollectionVars.AREAVAR_JIAN_AMOUNT));
        List<CellPosition> xiangAmountPositions = cell.GetCellPositions(cell.GetAreaVarArea(CellVars.BuZiCollectionVars.AREAVAR_XIANG_AMOUNT));
        List<CellPosition> checkResultPositions = cell.GetCellPositions(cell.GetAreaVarArea(CellVars.BuZiCollectionVars.AREAVAR_CHECK_RESULT));
        List<CellPosition> passRatePositions = cell.GetCellPositions(cell.GetAreaVarArea("合格率[]"));
        List<CellPosition> passRateNoPctPositions = cell.GetCellPositions(cell.GetAreaVarArea("合格率不带百分号[]"));
        // Each link list combines a cell variable and a link code; either source alone is enough
        // for the value to be stamped later.
        List<CellPosition> linkPositionsXiang = this.GetLinkPositions(cell, "e6020502", "分项工程数量[]");
        List<CellPosition> linkPositionsZi = this.GetLinkPositions(cell, "e6020501", "子分部工程数量[]");
        List<CellPosition> linkPositionsGroupPassRate = this.GetLinkPositions(cell, "e6030709", "汇总表平均合格率[]");
        List<CellPosition> linkPositionsGroupPassRateNoPct = this.GetLinkPositions(cell, "e6030710", "汇总表平均合格率不带百分号[]");

        // A template with no serial-number area is not treated as a summary page, and the method
        // returns without deleting sheets or clearing anything.
        if (xhPositions.Count == 0) {
            return;
        }

        // The serial-number area's cell count is the number of rows per page. With 10 cells, items
        // 1–10 go on page 1 and items 11–20 on page 2.
        int pageRowCount = xhPositions.Count;
        int startSheet = 0;

        // At least one of the two name areas is required, because their presence decides which
        // item list drives the rows.
        if (ziPositions.Count == 0 && xiangPositions.Count == 0) {
            throw new BizException("统计页必须设置“子分部工程名称[]”或“分项工程名称[]”");
        }
        // Each optional area must be absent or have exactly one cell per row. Otherwise the row
        // index i % pageRowCount could run past its end or leave rows unfilled.
        if (ziPositions.Count > 0 && ziPositions.Count != pageRowCount) {
            throw new BizException("统计页“子分部工程名称[]”区域设定错误");
        }
        if (xiangPositions.Count > 0 && xiangPositions.Count != pageRowCount) {
            throw new BizException("统计页“分项工程名称[]”区域设定错误");
        }
        if (jianAmountPositions.Count > 0 && jianAmountPositions.Count != pageRowCount) {
            throw new BizException("统计页“检验批数量[]”区域设定错误");
        }
        if (xiangAmountPositions.Count > 0 && xiangAmountPositions.Count != pageRowCount) {
            throw new BizException("统计页“分项工程数量[]”区域设定错误");
        }
        if (checkResultPositions.Count > 0 && checkResultPositions.Count != pageRowCount) {
            throw new BizException("统计页“施工单位检查评定结果[]”区域设定错误");
        }
        if (passRatePositions.Count > 0 && passRatePositions.Count != pageRowCount) {
            throw new BizException("统计页“合格率[]”区域设定错误");
        }
        if (passRateNoPctPositions.Count > 0 && passRateNoPctPositions.Count != pageRowCount) {
            throw new BizException("统计页“合格率不带百分号[]”区域设定错误");
        }

        // Deletes the last sheet repeatedly until only sheet 0 remains, so pages are rebuilt from
        // the single template sheet. With 4 sheets it removes 3, then 2, then 1, then stops.
        while (true) {
            int i = cell.GetTotalSheets() - 1;
            if (i >= startSheet + 1) {
                cell.DeleteSheet(i);
            }
            else {
                break;
            }
        }

        // Blanks every per-row area on the template before it is copied. Rows that receive no item
        // on the last page therefore stay empty on each copy.
        string?[] areaVars = [CellVars.BuZiCollectionVars.AREAVAR_CHECK_RESULT, CellVars.BuZiCollectionVars.AREAVAR_JIAN_AMOUNT, CellVars.BuZiCollectionVars.AREAVAR_XIANG_AMOUNT, CellVars.BuZiCollectionVars.AREAVAR_XIANG, CellVars.BuZiCollectionVars.AREAVAR_ZI, CellVars.BuZiCollectionVars.AREAVAR_XH, "合格率[]", "合格率不带百分号[]"];
        foreach (var t in areaVars) {
            List<CellPosition> positions = cell.GetCellPositions(cell.GetAreaVarArea(t));
            foreach (CellPosition p in positions) {
                cell.SetCellString(p, string.Empty);
            }
        }

        // These two cell variables are cleared as well. Link-only positions from LinkUtils are not
        // cleared here; they are overwritten below only when at least one page exists.
        string?[] cellVars = ["分项工程数量[]", "子分部工程数量[]"];
        foreach (var cellVarName in cellVars) {
            cell.SetCellStringByCellVar(cellVarName, string.Empty);
        }

        // Running sum and count of non-null item pass rates. Whichever branch runs feeds them, and
        // they give the page average at the end.
        double totalPassRate = 0d;
        int totalPassRateCount = 0;
        int pageCount;

        // pageCount is ceiling division: 23 items with 10 rows gives (23 + 9) / 10 = 3. With no
        // items it is 0, so sheet 0 is still labelled, no copies are made and the per-page link
        // loops below write nothing.
        if (xiangPositions.Count > 0) {
            var xiangItems = command.GetXiangListFunc.Invoke();
            pageCount = (xiangItems.Count + pageRowCount - 1) / pageRowCount;

            cell.SetSheetLabel(startSheet, "第1页");
            if (pageCount > 1) {
                for (int i = 1; i < pageCount; i++) {
                    // Each copy is taken from the cleared template sheet, so every page shares its
                    // layout and blank rows.
                    cell.CopySheet(startSheet, startSheet + i);
                    cell.SetSheetLabel(startSheet + i, $"第{i + 1}页");
                }
            }

            // Item i lands on sheet i / pageRowCount at row i % pageRowCount. With 10 rows, item
            // 23 (i = 22) goes to sheet 2, row 2. Its serial number is i + 1, so numbering
            // continues across pages.
            for (int i = 0; i < xiangItems.Count; i++) {
                var item = xiangItems[i];

                int pageIndex = i / pageRowCount;
                int index = i % pageRowCount;
                int sheet = startSheet + pageIndex;

                if (xhPositions.Count > 0) {
                    var position = xhPositions[index];
                    // The stored template position is retargeted to this item's sheet before
                    // writing, keeping its row and column.
                    position.Sheet = sheet;
                    cell.SetCellString(position, (i + 1).ToString());
                }

                if (ziPositions.Count > 0) {
                    var position = ziPositions[index];
                    position.Sheet = sheet;
                    // In this branch the coarser name comes from GetZiFbfxNameFunc and the finer
                    // name from GetFbfxNameFunc.
                    cell.SetCellString(position, item.GetZiFbfxNameFunc.Invoke());
                }

                if (xiangPositions.Count > 0) {
                    var position = xiangPositions[index];
                    position.Sheet = sheet;
                    cell.SetCellString(position, item.GetFbfxNameFunc.Invoke());
                }

                if (jianAmountPositions.Count > 0) {
                    var position = jianAmountPositions[index];
                    position.Sheet = sheet;
                    cell.SetCellString(position, item.GetJianAmountFunc.Invoke().ToString());
                }

                if (checkResultPositions.Count > 0) {
                    var position = checkResultPositions[index];
                    position.Sheet = sheet;
                    cell.SetCellString(position, item.CheckResult);
                }

                // The two pass-rate areas are optional and independent: one shows the value with a
                // percent sign, the other without.
                if (passRatePositions.Count > 0 || passRateNoPctPositions.Count > 0) {
                    CellPosition? passRatePosition = null;
                    if (passRatePositions.Count > 0) {
                        passRatePosition = passRatePositions[index];
                        passRatePosition.Sheet = sheet;
                    }
                    CellPosition? passRateNoPctPosition = null;
                    if (passRateNoPctPositions.Count > 0) {
                        passRateNoPctPosition = passRateNoPctPositions[index];
                        passRateNoPctPosition.Sheet = sheet;
                    }

                    // Only items with a pass rate count toward the average. A null leaves both
                    // cells blank and does not lower the mean. A value of 87.5 is written as 87.5%
                    // and 87.5.
                    double? passRate = item.GetPassRateFunc.Invoke();
                    if (passRate != null) {
                        totalPassRate += passRate.Value;
                        totalPassRateCount++;

                        if (passRatePosition != null) {
                            cell.SetCellString(passRatePosition, $"{passRate}%");
                        }
                        if (passRateNoPctPosition != null) {
                            cell.SetCellString(passRateNoPctPosition, $"{passRate}");
                        }
                    } else {
                        if (passRatePosition != null) {
                            cell.SetCellString(passRatePosition, string.Empty);
                        }
                        if (passRateNoPctPosition != null) {
                            cell.SetCellString(passRateNoPctPosition, string.Empty);
                        }
                    }
                }
            }
        }
        else {
            // Without the finer name area, rows are driven by GetZiListFunc, and the coarser name
            // area gets each item's GetFbfxNameFunc.
            var ziItems = command.GetZiListFunc.Invoke();
            pageCount = (ziItems.Count + pageRowCount - 1) / pageRowCount;

            cell.SetSheetLabel(startSheet, "第1页");
            if (pageCount > 1) {
                for (int i = 1; i < pageCount; i++) {
                    cell.CopySheet(startSheet, startSheet + i);
                    cell.SetSheetLabel(startSheet + i, $"第{i + 1}页");
                }
            }

            // Same page and row placement as the other branch: sheet i / pageRowCount, row i %
            // pageRowCount.
            for (int i = 0; i < ziItems.Count; i++) {
                var item = ziItems[i];

                int pageIndex = i / pageRowCount;
                int index = i % pageRowCount;
                int sheet = startSheet + pageIndex;

                if (xhPositions.Count > 0) {
                    var position = xhPositions[index];
                    position.Sheet = sheet;
                    cell.SetCellString(position, (i + 1).ToString());
                }

                if (ziPositions.Count > 0) {
                    var position = ziPositions[index];
                    position.Sheet = sheet;
                    cell.SetCellString(position, item.GetFbfxNameFunc.Invoke());
                }

                if (jianAmountPositions.Count > 0) {
                    var position = jianAmountPositions[index];
                    position.Sheet = sheet;
                    cell.SetCellString(position, item.GetJianAmountFunc.Invoke().ToString());
                }

                if (xiangAmountPositions.Count > 0) {
                    var position = xiangAmountPositions[index];
                    position.Sheet = sheet;
                    // If the delegate returns null, ?. passes null to SetCellString instead of
                    // throwing.
                    cell.SetCellString(position, item.GetXiangAmountFunc.Invoke()?.ToString());
                }

                if (checkResultPositions.Count > 0) {
                    var position = checkResultPositions[index];
                    position.Sheet = sheet;
                    cell.SetCellString(position, item.CheckResult);
                }

                if (passRatePositions.Count > 0 || passRateNoPctPositions.Count > 0) {
                    CellPosition? passRatePosition = null;
                    if (passRatePositions.Count > 0) {
                        passRatePosition = passRatePositions[index];
                        passRatePosition.Sheet = sheet;
                    }
                    CellPosition? passRateNoPctPosition = null;
                    if (passRateNoPctPositions.Count > 0) {
                        passRateNoPctPosition = passRateNoPctPositions[index];
                        passRateNoPctPosition.Sheet = sheet;
                    }

                    double? passRate = item.GetPassRateFunc.Invoke();
                    if (passRate != null) {
                        totalPassRate += passRate.Value;
                        totalPassRateCount++;

                        if (passRatePosition != null) {
                            cell.SetCellString(passRatePosition, $"{passRate}%");
                        }
                        if (passRateNoPctPosition != null) {
                            cell.SetCellString(passRateNoPctPosition, $"{passRate}");
                        }
                    } else {
                        if (passRatePosition != null) {
                            cell.SetCellString(passRatePosition, string.Empty);
                        }
                        if (passRateNoPctPosition != null) {
                            cell.SetCellString(passRateNoPctPosition, string.Empty);
                        }
                    }
                }

            }

        }

        // Each link position is rewritten on every page at its template row and column. A new
        // CellPosition is built each time, so the link lists keep their original sheet.
        if (linkPositionsXiang?.Count > 0) {
            string amount = command.GetXiangAmountFunc.Invoke().ToString();
            for (int sheet = startSheet; sheet < pageCount + startSheet; sheet++) {
                foreach (var position in linkPositionsXiang) {
                    cell.SetCellString(new CellPosition() {
                        Sheet = sheet,
                        Row = position.Row,
                        Col = position.Col,
                    }, amount);
                }
            }
        }

        if (linkPositionsZi?.Count > 0) {
            // A count of zero or less is shown as a slash rather than a number.
            int amount = command.GetZiAmountFunc.Invoke();
            string s = amount > 0 ? amount.ToString() : "/";
            for (int sheet = startSheet; sheet < pageCount + startSheet; sheet++) {
                foreach (var position in linkPositionsZi) {
                    cell.SetCellString(new CellPosition() {
                        Sheet = sheet,
                        Row = position.Row,
                        Col = position.Col,
                    }, s);
                }
            }
        }

        if (linkPositionsGroupPassRate?.Count > 0 || linkPositionsGroupPassRateNoPct?.Count > 0) {
            // Average of the non-null pass rates, rounded to two decimals by Math.Round's default
            // round-half-to-even rule. Rates 90, 85 and 100 give 91.666…, written as 91.67. With
            // no rates the string is empty, so the percent variant receives just %.
            string passRate = totalPassRateCount > 0 ? Math.Round(totalPassRate / totalPassRateCount, 2).ToString() : string.Empty;
            for (int sheet = startSheet; sheet < pageCount + startSheet; sheet++) {
                if (linkPositionsGroupPassRate?.Count > 0) {
                    foreach (var position in linkPositionsGroupPassRate) {
                        cell.SetCellString(new CellPosition() {
                            Sheet = sheet,
                            Row = position.Row,
                            Col = position.Col,
                        }, passRate + "%");
                    }
                }
                if (linkPositionsGroupPassRateNoPct?.Count > 0) {
                    foreach (var position in linkPositionsGroupPassRateNoPct) {
                        cell.SetCellString(new CellPosition() {
                            Sheet = sheet,
                            Row = position.Row,
                            Col = position.Col,
                        }, passRate);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Builds a summary of the items from GetJianListFunc using the same page scheme. Both result
    /// areas get the same value, and the part column may carry the item's name. Link values come
    /// from the item list itself (total capacity, item count) or from the command (name, number).
    /// </summary>
    public void Handle(XiangCollectCommand command) {
        var cell = command.Cell;

        List<CellPosition> xhPositions = cell.GetCellPositions(cell.GetAreaVarArea(CellVars.XiangCollectionVars.AREAVAR_XH));
        List<CellPosition> jyPositions = cell.GetCellPositions(cell.GetAreaVarArea(CellVars.XiangCollectionVars.AREAVAR_JYPMC));
        List<CellPosition> jyrlPositions = cell.GetCellPositions(cell.GetAreaVarArea(CellVars.XiangCollectionVars.AREAVAR_JYPRL));
        List<CellPosition> partPositions = cell.GetCellPositions(cell.GetAreaVarArea(CellVars.XiangCollectionVars.AREAVAR_PART));
        List<CellPosition> checkResultPositions = cell.GetCellPositions(cell.GetAreaVarArea(CellVars.XiangCollectionVars.AREAVAR_CHECK_RESULT1));
        List<CellPosition> checkResultPositions2 = cell.GetCellPositions(cell.GetAreaVarArea(CellVars.XiangCollectionVars.AREAVAR_CHECK_RESULT2));
        List<CellPosition> passRatePositions = cell.GetCellPositions(cell.GetAreaVarArea("合格率[]"));
        List<CellPosition> passRateNoPctPositions = cell.GetCellPositions(cell.GetAreaVarArea("合格率不带百分号[]"));
        // Link lists are gathered up front like the area lists. GetLinkPositions never returns
        // null, so Count can be read below without ?.
        List<CellPosition> linkPositionsBuZi = GetLinkPositions(cell, "e6020601", "分部(子分部)工程名称[]");
        List<CellPosition> linkPositionsJYR = GetLinkPositions(cell, "e6020602", "分项工程工程量[]");
        List<CellPosition> linkPositionsJyCount = GetLinkPositions(cell, "e6020603", "检验批数量[]");
        List<CellPosition> linkPositionsBianHao = GetLinkPositions(cell, "e6020604", "编号[]");
        List<CellPosition> linkPositionsBianHao2 = GetLinkPositions(cell, "e6020605", "编号二[]");
        List<CellPosition> linkPositionsGroupPassRate = GetLinkPositions(cell, "e6030809", "汇总表平均合格率[]");
        List<CellPosition> linkPositionsGroupPassRateNoPct = GetLinkPositions(cell, "e6030810", "汇总表平均合格率不带百分号[]");


        // As in the other handler, a missing serial-number area means nothing is changed.
        if (xhPositions.Count == 0) {
            return;
        }

        int pageRowCount = xhPositions.Count;
        int startSheet = 0;

        // Unlike the other handler, no name area is required here; each listed area only has to
        // match the row count.
        if (jyPositions.Count > 0 && jyPositions.Count != pageRowCount) {
            throw new BizException("统计页“检验批名称[]”区域设定错误");
        }
        if (jyrlPositions.Count > 0 && jyrlPositions.Count != pageRowCount) {
            throw new BizException("统计页“检验批容量[]”区域设定错误");
        }
        if (partPositions.Count > 0 && partPositions.Count != pageRowCount) {
            throw new BizException("统计页“部位/区段[]”区域设定错误");
        }
        if (checkResultPositions.Count > 0 && checkResultPositions.Count != pageRowCount) {
            throw new BizException("统计页“施工单位检查评定结果[]”区域设定错误");
        }
        if (checkResultPositions2.Count > 0 && checkResultPositions2.Count != pageRowCount) {
            throw new BizException("统计页“施工单位检查结果[]”区域设定错误");
        }
        if (passRatePositions.Count > 0 && passRatePositions.Count != pageRowCount) {
            throw new BizException("统计页“合格率[]”区域设定错误");
        }
        if (passRateNoPctPositions.Count > 0 && passRateNoPctPositions.Count != pageRowCount) {
            throw new BizException("统计页“合格率不带百分号[]”区域设定错误");
        }

        // The item list is fetched before any sheet is deleted, so a throwing delegate leaves the
        // workbook untouched.
        var jyItems = command.GetJianListFunc.Invoke();

        while (true) {
            int i = cell.GetTotalSheets() - 1;
            if (i >= startSheet + 1) {
                cell.DeleteSheet(i);
            }
            else {
                break;
            }
        }

        string?[] areaVars = [CellVars.XiangCollectionVars.AREAVAR_CHECK_RESULT1, CellVars.XiangCollectionVars.AREAVAR_CHECK_RESULT2, CellVars.XiangCollectionVars.AREAVAR_JYPMC, CellVars.XiangCollectionVars.AREAVAR_JYPRL, CellVars.XiangCollectionVars.AREAVAR_PART, CellVars.XiangCollectionVars.AREAVAR_XH, "合格率[]", "合格率不带百分号[]"];
        foreach (var t in areaVars) {
            List<CellPosition> positions = cell.GetCellPositions(cell.GetAreaVarArea(t));
            foreach (CellPosition p in positions) {
                cell.SetCellString(p, string.Empty);
            }
        }

        // These cell variables are blanked, and their values are written back below only when
        // pages exist, because each stamping loop runs pageCount times.
        string?[] cellVars = ["分部(子分部)工程名称[]", "检验批数量[]", "分项工程工程量[]"];
        foreach (var cellVarName in cellVars) {
            cell.SetCellStringByCellVar(cellVarName, string.Empty);
        }

        // Ceiling division as before: 0 items gives 0 pages, leaving only the labelled first
        // sheet.
        int pageCount = (jyItems.Count + pageRowCount - 1) / pageRowCount;

        cell.SetSheetLabel(startSheet, "第1页");
        if (pageCount > 1) {
            for (int i = 1; i < pageCount; i++) {
                cell.CopySheet(startSheet, startSheet + i);
                cell.SetSheetLabel(startSheet + i, $"第{i + 1}页");
            }
        }

        // True when the items fall into more than one group by GetFbfxNameFunc. It is computed
        // once before the loop because it is the same for every row.
        bool hasDifferFbfxCheckedPart = CollectionUtils.GroupBy(jyItems, m => m.GetFbfxNameFunc.Invoke()).Count > 1;

        double totalPassRate = 0d;
        int totalPassRateCount = 0;

        for (int i = 0; i < jyItems.Count; i++) {
            var item = jyItems[i];

            int pageIndex = i / pageRowCount;
            int index = i % pageRowCount;
            int sheet = startSheet + pageIndex;

            if (xhPositions.Count > 0) {
                var position = xhPositions[index];
                position.Sheet = sheet;
                cell.SetCellString(position, (i + 1).ToString());
            }

            if (jyPositions.Count > 0) {
                var position = jyPositions[index];
                position.Sheet = sheet;
                cell.SetCellString(position, item.GetFbfxNameFunc.Invoke());
            }

            if (jyrlPositions.Count > 0) {
                var position = jyrlPositions[index];
                position.Sheet = sheet;
                cell.SetCellString(position, item.GetCapacityFunc.Invoke());
            }

            if (partPositions.Count > 0) {
                string s;
                // The part delegate may be unset. Then partName is null and the part cell gets null,
                // or only the bracketed name.
                string partName = item.GetPartNameFunc?.Invoke();
                // When there is no name column and the items' names differ, the name is appended
                // in parentheses so that rows stay distinguishable: part A of item B gives A(B).
                // Otherwise the part name is written alone.
                if (jyPositions.Count == 0 && hasDifferFbfxCheckedPart) {
                    s = partName + "(" + item.GetFbfxNameFunc.Invoke() + ")";
                } else {
                    s = partName;
                }
                var position = partPositions[index];
                position.Sheet = sheet;
                cell.SetCellString(position, s);
            }

            if (checkResultPositions.Count > 0) {
                var position = checkResultPositions[index];
                position.Sheet = sheet;
                cell.SetCellString(position, item.CheckResult);
            }

            // Both result areas receive the same CheckResult value.
            if (checkResultPositions2.Count > 0) {
                var position = checkResultPositions2[index];
                position.Sheet = sheet;
                cell.SetCellString(position, item.CheckResult);
            }

            if (passRatePositions.Count > 0 || passRateNoPctPositions.Count > 0) {
                CellPosition? passRatePosition = null;
                if (passRatePositions.Count > 0) {
                    passRatePosition = passRatePositions[index];
                    passRatePosition.Sheet = sheet;
                }
                CellPosition? passRateNoPctPosition = null;
                if (passRateNoPctPositions.Count > 0) {
                    passRateNoPctPosition = passRateNoPctPositions[index];
                    passRateNoPctPosition.Sheet = sheet;
                }

                // Null pass rates are left blank and skipped in the average, as in the other
                // handler.
                double? passRate = item.GetPassRateFunc.Invoke();
                if (passRate != null) {
                    totalPassRate += passRate.Value;
                    totalPassRateCount++;

                    if (passRatePosition != null) {
                        cell.SetCellString(passRatePosition, $"{passRate}%");
                    }
                    if (passRateNoPctPosition != null) {
                        cell.SetCellString(passRateNoPctPosition, $"{passRate}");
                    }
                } else {
                    if (passRatePosition != null) {
                        cell.SetCellString(passRatePosition, string.Empty);
                    }
                    if (passRateNoPctPosition != null) {
                        cell.SetCellString(passRateNoPctPosition, string.Empty);
                    }
                }
            }
        }

        // The command's single name is stamped on each page at every position for this link.
        if (linkPositionsBuZi?.Count > 0) {
            string fbfxName = command.GetFbfxBuZiNameFunc.Invoke();
            for (int sheet = startSheet; sheet < pageCount + startSheet; sheet++) {
                foreach (var position in linkPositionsBuZi) {
                    cell.SetCellString(new CellPosition() {
                        Sheet = sheet,
                        Col = position.Col,
                        Row = position.Row,
                    }, fbfxName);
                }
            }
        }

        // Total capacity: each item's capacity string goes through TotalNumberInString, and a null
        // result counts as 0. Items yielding 3 and 4.5 give 7.5. A total of zero or less is shown
        // as a slash.
        if (linkPositionsJYR.Count > 0) {
            double amount = 0d;
            foreach (var item in jyItems) {
                double? capacity = Utils.CommonUtils.TotalNumberInString(item.GetCapacityFunc.Invoke());
                amount += capacity ?? 0d;
            }
            string s = amount > 0d ? amount.ToString() : "/";
            for (int sheet = startSheet; sheet < pageCount + startSheet; sheet++) {
                foreach (var position in linkPositionsJYR) {
                    cell.SetCellString(new CellPosition() {
                        Sheet = sheet,
                        Row = position.Row,
                        Col = position.Col,
                    }, s);
                }
            }
        }

        if (linkPositionsJyCount.Count > 0) {
            // Count of all items across all pages, not of one page.
            string amount = jyItems.Count.ToString();
            for (int sheet = startSheet; sheet < pageCount + startSheet; sheet++) {
                foreach (var position in linkPositionsJyCount) {
                    cell.SetCellString(new CellPosition() {
                        Sheet = sheet,
                        Row = position.Row,
                        Col = position.Col,
                    }, amount);
                }
            }
        }

        if (linkPositionsBianHao?.Count > 0) {
            // GetFbfxNumberFunc must return a non-null string, because its Length is read. Via
            // StringUtils.Left, numbers of 10 or more characters keep their first 8 and shorter
            // ones their first 6; a 12-character number keeps 8.
            string fbfxNumber = command.GetFbfxNumberFunc.Invoke();
            string s;
            if (fbfxNumber.Length >= 10) {
                s = StringUtils.Left(fbfxNumber, 8);
            } else {
                s = StringUtils.Left(fbfxNumber, 6);
            }

            for (int sheet = startSheet; sheet < pageCount + startSheet; sheet++) {
                foreach (var position in linkPositionsBianHao) {
                    cell.SetCellString(new CellPosition() {
                        Sheet = sheet,
                        Row = position.Row,
                        Col = position.Col,
                    }, s);
                }
            }
        }

        if (linkPositionsBianHao2?.Count > 0) {
            // This variant writes the full number without trimming.
            string fbfxNumber = command.GetFbfxNumberFunc.Invoke();
            for (int sheet = startSheet; sheet < pageCount + startSheet; sheet++) {
                foreach (var position in linkPositionsBianHao2) {
                    cell.SetCellString(new CellPosition() {
                        Sheet = sheet,
                        Row = position.Row,
                        Col = position.Col,
                    }, fbfxNumber);
                }
            }
        }

        if (linkPositionsGroupPassRate?.Count > 0 || linkPositionsGroupPassRateNoPct?.Count > 0) {
            // Same averaging as the other handler, but ToString("0") drops the decimals after the
            // two-place rounding. So 91.666… rounds to 91.67 and prints as 92.
            string passRate = totalPassRateCount > 0 ? Math.Round(totalPassRate / totalPassRateCount, 2).ToString("0") : string.Empty;
            for (int sheet = startSheet; sheet < pageCount + startSheet; sheet++) {
                if (linkPositionsGroupPassRate?.Count > 0) {
                    foreach (var position in linkPositionsGroupPassRate) {
                        cell.SetCellString(new CellPosition() {
                            Sheet = sheet,
                            Row = position.Row,
                            Col = position.Col,
                        }, passRate + "%");
                    }
                }
                if (linkPositionsGroupPassRateNoPct?.Count > 0) {
                    foreach (var position in linkPositionsGroupPassRateNoPct) {
                        cell.SetCellString(new CellPosition() {
                            Sheet = sheet,
                            Row = position.Row,
                            Col = position.Col,
                        }, passRate);
                    }
                }
            }
        }
    }
}
