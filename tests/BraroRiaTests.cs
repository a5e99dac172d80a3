/*
 * Tests for the program's command handlers. Each test builds an in-memory spreadsheet (AxCell) and
 * marks cells with link codes, named variables or formula strings. It then sends one or more
 * commands through a CommandBus that carries the program's own handler registrations, and asserts
 * on the text, images, corner marks or saved content the handlers leave behind. Bus() adds a stub
 * tag handler, so any command that looks up a tag by code finds only the three tags listed there.
 * Every Bus() call logs to the same temp-file path, and the assembly attribute turns off parallel
 * test runs, so tests run one at a time. The helpers P, Link, S, Put, One and SaveJian handle
 * positions, links, reads, amount settings and stored lot data, and BuildDefaultRegionYuan builds
 * the record sheet that two tests share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AxCELL50Lib;
using BraroRia;
using BraroRia.Commands.Collects;
using BraroRia.Commands.Common;
using BraroRia.Commands.Jians;
using BraroRia.Commands.Links;
using BraroRia.Commands.Others;
using BraroRia.Commands.Yuans;
using BraroRia.Formulas;
using BraroRia.Jians.JianDatas;
using BraroRia.Jians.JianUnity;
using BraroRia.Links;
using BraroRia.Utils;
using LANRIVEX.Cell;
using LANRIVEX.Cell.Models;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using LANRIVEX.Common.Exceptions;
using LANRIVEX.Common.Logging;
using Newtonsoft.Json;
using WELMEREL.Contract.Commands.Tags.Queries;
using WELMEREL.Contract.Entities.Tags;
using Xunit;
using RandomParameter = BraroRia.Jians.Jian.RandomParameter;

namespace NYEM2.Tests
{
    /// <summary>
    /// BraroRia：各命令经总线（按程序的注册）作用于替身表格，以及它们依赖的规则
    /// </summary>
    public class BraroRiaTests
    {
        /// <summary>
        /// 标签库的替身：GetTagCommand 按编码给出标签
        /// </summary>
        private class TagHandler : ICommandHandler<GetTagCommand>
        {
            /// <summary>
            /// Fixed tag table shared by every bus. Lookup is by exact Id, so a code such as "没有"
            /// in the link test finds no tag, and that test then expects no link to be set.
            /// </summary>
            private static readonly List<TagInfo> Tags = new List<TagInfo>
            {
                new TagInfo { Id = "e1", Type = TagType.Link },
                new TagInfo { Id = "a101", Type = TagType.Link },
                new TagInfo { Id = "XH", Type = TagType.Area, Data = "序号\r\n" },
            };

            /// <summary>
            /// List.Find returns null when no Id matches, so unknown codes leave ReturnInfo null
            /// rather than throwing.
            /// </summary>
            public void Handle(GetTagCommand command) => command.ReturnInfo = Tags.Find(t => t.Id == command.Id);
        }

        /// <summary>
        /// Stub lot row for XiangCollectCommand. The capacity and part name are fixed, while the
        /// name and pass rate vary per instance. A null rate lets the collect test check that the
        /// third lot's rate cell stays blank and that the average, 85% = (90 + 80) / 2, counts only
        /// the lots that have a rate.
        /// </summary>
        private class JianItem : XiangCollectCommand.JianItemModel
        {
            private readonly string _name;
            private readonly double? _rate;
            public JianItem(string name, double? rate) { _name = name; _rate = rate; }
            public override XFunc<string> GetFbfxNameFunc => () => _name;
            public override XFunc<string> GetCapacityFunc => () => "10m³";
            public override XFunc<string> GetPartNameFunc => () => "一层";
            public override XFunc<double?> GetPassRateFunc => () => _rate;
        }

        /// <summary>
        /// Stub item row for BuZiCollectCommand. Every item reports the same sub-division name, a
        /// lot count of 2 and no pass rate, so the collect test can expect "2" in each lot-amount
        /// cell.
        /// </summary>
        private class XiangItem : BuZiCollectCommand.XiangItemModel
        {
            private readonly string _name;
            public XiangItem(string name) { _name = name; }
            public override XFunc<string> GetZiFbfxNameFunc => () => "混凝土结构";
            public override XFunc<string> GetFbfxNameFunc => () => _name;
            public override XFunc<int> GetJianAmountFunc => () => 2;
            public override XFunc<double?> GetPassRateFunc => () => null;
        }

        /// <summary>
        /// A new bus per call keeps handler state apart between sends. Tests that need several
        /// sends on one sheet hold a single bus instead. The tag stub is registered after the
        /// program's handlers.
        /// </summary>
        private static CommandBus Bus()
        {
            var bus = new CommandBus(new FileLogFactory(Path.Combine(Path.GetTempPath(), "nyem2-tests.log")));
            BraroRiaHandlers.Register(bus);
            bus.RegisterHandler(new TagHandler());
            return bus;
        }

        /// <summary>
        /// Sheet defaults to 0, so most tests address the first sheet only.
        /// </summary>
        private static CellPosition P(int col, int row, int sheet = 0) => new CellPosition { Col = col, Row = row, Sheet = sheet };

        /// <summary>
        /// A call with no formulas passes null instead of an empty list, so the link model gets no
        /// formula list at all.
        /// </summary>
        private static void Link(AxCell cell, int col, int row, string code, params string[] formulas) =>
            LinkUtils.SetLinkModel(cell, P(col, row), code, formulas.Length > 0 ? formulas.ToList() : null);

        /// <summary>
        /// Unset cells read back as "", which many assertions rely on.
        /// </summary>
        private static string S(AxCell cell, int col, int row, int sheet = 0) => cell.GetCellString(col, row, sheet);

        /// <summary>
        /// 从 col 起向右逐格写入
        /// </summary>
        private static void Put(AxCell cell, int col, int row, params string[] texts)
        {
            for (int i = 0; i < texts.Length; i++)
                cell.SetCellString(col + i, row, 0, texts[i]);
        }

        /// <summary>
        /// Builds an amount-setting map holding a single part key. Tests pass "" as the key to mean
        /// the whole capacity, which matches the parser giving key "" to a capacity with no part
        /// name, such as "100m".
        /// </summary>
        private static Dictionary<string, AmountSetting> One(string part, AmountSettingType type, double? amount = null, double? multiple = null, double? min = null) =>
            new Dictionary<string, AmountSetting> { [part] = new AmountSetting { Type = type, Amount = amount, Multiple = multiple, MinAmount = min } };

        /// <summary>
        /// 检验批（v41 数据）存入表格
        /// </summary>
        private static void SaveJian(AxCell cell, string capacity, Project project)
        {
            // The capacity text goes to (2,1), the same cell named by CapacityPosition below, so
            // handlers that read capacity through the stored lot data find it there.
            cell.SetCellString(2, 1, 0, capacity);
            // The lot definition is stored as JSON in a global string variable on the sheet, not
            // in cells.
            cell.DefineStringVar(CellVars.GlobalVars.JIAN_SETTING_DATA_V41,
                JsonConvert.SerializeObject(new Jian { CapacityPosition = P(2, 1), Projects = new List<Project> { project } }));
        }

        [Fact]
        public void FillLinkDefaultContent_AAndD1Links_SkipsA114AndNoControl()
        {
            // Five linked cells check which codes a full default fill touches. a101 is filled.
            // a102 is overwritten despite holding text, while d101 keeps its old text. a114 stays
            // blank, and so does a103, whose input type is NoControl.
            var cell = new AxCell();
            Link(cell, 1, 1, "a101");
            Link(cell, 2, 1, "a102");
            cell.SetCellString(2, 1, 0, "旧值");
            Link(cell, 3, 1, "d101");
            cell.SetCellString(3, 1, 0, "旧值");
            Link(cell, 4, 1, "a114");
            Link(cell, 5, 1, "a103");
            cell.SetCellInput(5, 1, 0, (int)LANRIVEX.Cell.Model.InputType.NoControl);
            // The default value is built from the link code, so each expected string shows exactly
            // which code was filled.
            Bus().Send(new FillLinkDefaultContentCommand { Cell = cell, AllFill = true, GetLinkFirstValueFunc = code => "默认" + code });
            Assert.Equal(new[] { "默认a101", "默认a102", "旧值", "", "" }, Enumerable.Range(1, 5).Select(c => S(cell, c, 1)));
        }

        [Fact]
        public void FillPartName_WritesE3()
        {
            var cell = new AxCell();
            // Only the e3 link receives the part name; the a101 cell on the same row must stay
            // empty.
            Link(cell, 1, 1, "e3");
            Link(cell, 2, 1, "a101");
            Bus().Send(new FillPartNameCommand { Cell = cell, PartName = "一层梁" });
            Assert.Equal("一层梁", S(cell, 1, 1));
            Assert.Equal("", S(cell, 2, 1));
        }

        [Fact]
        public void FillInfoForCreatePrimaryTable_NameBuZiPartAndCode()
        {
            var cell = new AxCell();
            // e60101 takes the division name, and e12 takes the sub-division name followed by the
            // part name. e60207 takes the number "010203" split into digit pairs framed by dashes,
            // giving "-01-02-03-".
            Link(cell, 1, 1, "e60101");
            Link(cell, 2, 1, "e12");
            Link(cell, 3, 1, "e60207");
            Bus().Send(new FillInfoForCreatePrimaryTableCommand
            {
                Cell = cell, PartName = "一层", GetProjectInfoFbfxName = () => "钢筋",
                GetProjectInfoFbfxBuZiName = () => "主体结构", GetProjectInfoFbfxNumber = () => "010203",
            });
            Assert.Equal(new[] { "钢筋", "主体结构一层", "-01-02-03-" }, new[] { S(cell, 1, 1), S(cell, 2, 1), S(cell, 3, 1) });
        }

        [Fact]
        public void FillSerialNumber_PaddedFramedAndDigits()
        {
            var cell = new AxCell();
            // The same serial number, 23, is written in several forms. e40101 is plain "23" and
            // e40102 is zero-padded to three digits, "023". e40402 holds a special-character
            // string. e40301 to e40304 each take one digit counted from the units: 3, 2, 0, 0.
            var codes = new[] { "e40101", "e40102", "e40402", "e40301", "e40302", "e40303", "e40304" };
            for (int i = 0; i < codes.Length; i++)
                Link(cell, i + 1, 1, codes[i]);
            Bus().Send(new FillSerialNumberCommand { Cell = cell, SerialNumber = 23 });
            Assert.Equal(new[] { "23", "023", "\uE03F\uE041\uE042", "3", "2", "0", "0" }, Enumerable.Range(1, 7).Select(c => S(cell, c, 1)));
        }

        [Fact]
        public void FillBaoYanInfo_SettingSuffixes()
        {
            var cell = new AxCell();
            // The setting turns table-name autofill on with the suffix "(一)" and work-name
            // autofill off. So e901 becomes the table name plus the suffix, and e902 keeps its
            // existing text.
            cell.DefineStringVar("global_baoyan_data", "{\"TableNameAutoFill\":true,\"TableNameAutoFillSubffix\":\"(一)\",\"WorkNameAutoFill\":false}");
            Link(cell, 1, 1, "e901");
            Link(cell, 2, 1, "e902");
            cell.SetCellString(2, 1, 0, "原工位");
            Link(cell, 3, 1, "e903");
            // FillTableTitle is true, so e903 receives TableTitle.
            Bus().Send(new FillBaoYanInfoCommand { Cell = cell, GetTableNameFunc = () => "钢筋验收", GetPartFunc = () => "一层", FillTableTitle = true, TableTitle = "报验单" });
            Assert.Equal(new[] { "钢筋验收(一)", "原工位", "报验单" }, new[] { S(cell, 1, 1), S(cell, 2, 1), S(cell, 3, 1) });
        }

        [Fact]
        public void FillBaoYanInfo2_NameAndPartName()
        {
            var cell = new AxCell();
            Link(cell, 1, 1, "e901");
            Link(cell, 2, 1, "e902");
            Link(cell, 3, 1, "e903");
            // No setting variable is defined here. e901 gets the bare table name, e902 gets part
            // name + table name ("一层" + "钢筋验收"), and e903 is left empty.
            Bus().Send(new FillBaoYanInfo2Command { Cell = cell, GetTableNameFunc = () => "钢筋验收", GetPartFunc = () => "一层" });
            Assert.Equal(new[] { "钢筋验收", "一层钢筋验收", "" }, new[] { S(cell, 1, 1), S(cell, 2, 1), S(cell, 3, 1) });
        }

        [Fact]
        public void FillDateTime_OnlyBlankDates()
        {
            var cell = new AxCell();
            // Two e1 date cells: one holds the blank date template, the other an existing date.
            // Only the blank one is replaced, and the result is written with two-digit month and
            // day.
            Link(cell, 1, 1, "e1");
            cell.SetCellString(1, 1, 0, "年   月   日");
            Link(cell, 2, 1, "e1");
            cell.SetCellString(2, 1, 0, "2020年01月01日");
            Bus().Send(new FillDateTimeCommand { Cell = cell, DateTime = new DateTime(2024, 3, 5) });
            Assert.Equal("2024年03月05日", S(cell, 1, 1));
            Assert.Equal("2020年01月01日", S(cell, 2, 1));
        }

        [Fact]
        public void FillBaoYanDateTime_SetsAndClearsE13()
        {
            var cell = new AxCell();
            Link(cell, 1, 1, "e13");
            var bus = Bus();
            // One bus serves both sends. The first writes the date into e13, and the second, with
            // no DateTime set, is expected to clear it to "".
            bus.Send(new FillBaoYanDateTimeCommand { Cell = cell, DateTime = new DateTime(2024, 3, 5) });
            Assert.Equal("2024年03月05日", S(cell, 1, 1));
            bus.Send(new FillBaoYanDateTimeCommand { Cell = cell });
            Assert.Equal("", S(cell, 1, 1));
        }

        /// <summary>
        /// 10 个点、合格率 60%：6 个在允许范围内，4 个超出（只能超上限）并打不合格标记
        /// </summary>
        [Fact]
        public void FillRandom_ValuesInRange_FailMarks_PassRate()
        {
            var cell = new AxCell();
            // From the Analyzer test's reading of this formula: the first four numbers are the
            // area, columns 2 to 6 and rows 2 to 3 (10 points), and the fifth is sheet 0. The next
            // two, 1 and 2, are the allowed range.
            Link(cell, 1, 2, "b101", "SinglePingDing{2;2;6;3;0;1;2;0;2;False;False}");
            // Statistic variables: the "0&" prefix and the bracketed area tie each one to sheet 0
            // and to the same 2,2,6,3 area as the formula. The average variable has an empty
            // bracket.
            CellUtils.DefineCellVar(cell, "0&合格率[2,2,6,3]", P(8, 2));
            CellUtils.DefineCellVar(cell, "0&应测点数[2,2,6,3]", P(8, 3));
            CellUtils.DefineCellVar(cell, "平均合格率[]", P(8, 4));
            // The pass-rate function returns 60, and the final true turns on the fail marks. With
            // 10 points, 60% gives 6 values inside 1–2 and 4 outside.
            Bus().Send(new FillRandomCommand(cell, RandomFillingRangeType.All, () => 60, 2, 2, 0, null, true));

            var area = new CellArea { StartCol = 2, StartRow = 2, EndCol = 6, EndRow = 3 };
            // Each point is read as a number together with its image index. The test treats -1 as
            // no image and 0 as the fail-mark image.
            var values = cell.GetCellPositions(area).Select(p => (value: double.Parse(cell.GetCellString(p)), image: cell.GetCellImageIndex(p.Col, p.Row, 0))).ToList();
            Assert.Equal(6, values.Count(v => v.value >= 1 && v.value <= 2 && v.image == -1));
            Assert.Equal(4, values.Count(v => v.value > 2 && v.value <= 3 && v.image == 0));
            // Point count 5 columns × 2 rows = 10, pass rate 6/10 = 60%, and the average over the
            // single area is also 60%.
            Assert.Equal(new[] { "60%", "10", "60%" }, new[] { S(cell, 8, 2), S(cell, 8, 3), S(cell, 8, 4) });

            // 不显示不合格标记时，平均合格率仍按数值与允许范围统计
            Bus().Send(new FillRandomCommand(cell, RandomFillingRangeType.All, () => 60, 2, 2, 0, null, false));
            // The second fill runs without fail marks, so the 60% average here can only come from
            // the values and the allowed range, not from the images.
            Assert.Equal("60%", S(cell, 8, 4));
        }

        /// <summary>
        /// 组合评定只按自己的链接单元格是否勾选：同一列里未勾选的一组不填
        /// </summary>
        [Fact]
        public void FillRandom_MultiplePingDing_OnlyCheckedLinkCell()
        {
            var cell = new AxCell();
            for (int row = 2; row <= 3; row++)
            {
                // Each row gets its own combined-evaluation link on a checkbox cell, covering
                // columns 2 to 4 of that row with range -5 to 5. Only row 2's checkbox is ticked.
                Link(cell, 1, row, "b102", $"MultiplePingDing{{2;{row};4;{row};0;-5;5;90;2;True;True}}");
                cell.SetCellType(1, row, 0, (int)CellType.CheckBox);
            }
            cell.SetCellCheck(1, 2, 0, true);
            Bus().Send(new FillRandomCommand(cell, RandomFillingRangeType.All, () => 100, 1, 1, 0, null, true));
            Assert.All(new[] { 2, 3, 4 }, c => Assert.InRange(double.Parse(S(cell, c, 2)), -5, 5));
            Assert.All(new[] { 2, 3, 4 }, c => Assert.Equal("", S(cell, c, 3)));
        }

        /// <summary>
        /// 混凝土强度（少于 10 组，非统计方法）：平均值、组数、评定结论写入各表页
        /// </summary>
        [Fact]
        public void FillTestNumber_AverageCountConclusion()
        {
            var cell = new AxCell();
            // The strength grade is read from a variable cell, and the five results sit in the
            // MZJDZ area.
            CellUtils.DefineCellVar(cell, "强度等级[]", P(1, 1));
            cell.SetCellString(1, 1, 0, "C30");
            cell.DefineAreaVar(CellVars.AreaVar.MZJDZ, 1, 2, 5, 2, 0);
            Put(cell, 1, 2, "30.5", "32", "35", "33.5", "31");
            // Average = (30.5 + 32 + 35 + 33.5 + 31) / 5 = 162 / 5 = 32.4, and count = 5. These
            // are fewer than 10 groups, so the conclusion uses the non-statistical checks.
            Link(cell, 1, 4, "e501", "TestAverage{}");
            Link(cell, 2, 4, "e502", "TestCount{}");
            Link(cell, 3, 4, "e503", "TestCountConclusion{}");
            Bus().Send(new FillTestNumberCommand { Cell = cell });
            Assert.Equal("32.4", S(cell, 1, 4));
            Assert.Equal("5", S(cell, 2, 4));
            // The expected text checks mean 32.4 against 34.5 = 1.15 × 30 and minimum 30.5 against
            // 28.5 = 0.95 × 30, joined by Environment.NewLine.
            Assert.Equal("mfcu=32.4<λ\uE032fcu,k=34.5" + Environment.NewLine + "fcu,min=30.5≥λ\uE033fcu,k=28.5", S(cell, 3, 4));
        }

        /// <summary>
        /// 10 组以上（统计方法，两页各 6 组）：Sfcu 小于 2.5 取 2.5，λ1 = 1.15、λ2 = 0.90
        /// </summary>
        [Fact]
        public void TestCountConclusion_StatisticalMethod_SfcuFloorAndLambdas()
        {
            // A second sheet is inserted and both sheets fill the same 6-cell area, giving 12
            // results in all: ten 30s and two 36s.
            var cell = new AxCell();
            cell.InsertSheet(1, 1);
            CellUtils.DefineCellVar(cell, "强度等级[]", P(1, 1));
            cell.SetCellString(1, 1, 0, "C30");
            cell.DefineAreaVar(CellVars.AreaVar.MZJDZ, 1, 2, 6, 2, 0);
            for (int sheet = 0; sheet < 2; sheet++)
                for (int col = 1; col <= 6; col++)
                    cell.SetCellString(col, 2, sheet, col == 6 ? "36" : "30");
            Link(cell, 1, 4, "e503", "TestCountConclusion{}");
            // Mean = (10 × 30 + 2 × 36) / 12 = 372 / 12 = 31. Squared deviations sum to 10 × 1 + 2
            // × 25 = 60, giving a standard deviation of about 2.2 to 2.3, below 2.5, so 2.5 is
            // used. The minimum check is 30 ≥ 0.90 × 30 = 27.
            Bus().Send(new FillTestNumberCommand { Cell = cell });
            // 31 + 1.15 × 2.5 = 32.875（末位舍入不论）
            Assert.All(new[] { 0, 1 }, sheet => Assert.Matches("^mfcu=31<fcu,k\\+λ\uE030Sfcu=32\\.8[78]\r?\nfcu,min=30≥λ\uE031fcu,k=27$", S(cell, 1, 4, sheet)));
        }

        [Fact]
        public void UpdateRandomStatInfo_CountsPassesAndRate()
        {
            var cell = new AxCell();
            // Allowed range 1 to 2 over columns 2 to 5 of row 2. The values are 1.5, 2.5, 1 and a
            // text cell.
            Link(cell, 1, 2, "b101", "SinglePingDing{2;2;5;2;0;1;2;90;2;True;True}");
            Put(cell, 2, 2, "1.5", "2.5", "1", "文字");
            CellUtils.DefineCellVar(cell, "0&应测点数[2,2,5,2]", P(7, 1));
            CellUtils.DefineCellVar(cell, "0&合格率数量[2,2,5,2]", P(7, 2));
            CellUtils.DefineCellVar(cell, "0&合格率[2,2,5,2]", P(7, 3));
            // The text cell is not counted, so 3 points are measured. 1.5 and 1 pass, giving 2
            // passes and 2/3 = 66.7%, rounded to one decimal.
            Bus().Send(new UpdateRandomStatInfoCommand(cell, 1));
            Assert.Equal(new[] { "3", "2", "66.7%" }, new[] { S(cell, 7, 1), S(cell, 7, 2), S(cell, 7, 3) });
        }

        [Fact]
        public void UpdatePZHGL_AverageOfRateCellsAsFraction()
        {
            var cell = new AxCell();
            // The average variable is "平均合格率位置[0]", and each rate cell is registered as
            // "合格率位置[0][i]" under the same group index 0.
            CellUtils.DefineCellVar(cell, "平均合格率位置[0]", P(6, 1));
            // The second rate has a space before "%", and the third is blank; the expected result
            // shows the blank cell left out of the average.
            var rates = new[] { "95%", "85 %", "" };
            for (int i = 0; i < rates.Length; i++)
            {
                CellUtils.DefineCellVar(cell, $"合格率位置[0][{i}]", P(5, i + 1));
                cell.SetCellString(5, i + 1, 0, rates[i]);
            }
            Bus().Send(new UpdatePZHGLCommand(cell));
            // (0.95 + 0.85) / 2 = 0.9, stored as a fraction rather than as percent text, and
            // compared to 10 decimal places.
            Assert.Equal(0.9, cell.GetCellDouble(6, 1, 0), 10);
        }

        /// <summary>
        /// 两行一页：3 个检验批分两页，链接的检验批数量和平均合格率写在每页
        /// </summary>
        [Fact]
        public void XiangCollect_PagesRowsAndLinks()
        {
            // The serial-number area covers rows 2 to 3, so each page holds two lots. Three lots
            // therefore need a second sheet.
            var cell = new AxCell();
            cell.InsertSheet(1, 1);
            cell.DefineAreaVar(CellVars.XiangCollectionVars.AREAVAR_XH, 1, 2, 1, 3, 0);
            cell.DefineAreaVar(CellVars.XiangCollectionVars.AREAVAR_PART, 2, 2, 2, 3, 0);
            cell.DefineAreaVar("合格率[]", 3, 2, 3, 3, 0);
            // e6020603 is expected to show the lot count and e6030809 the average pass rate, both
            // repeated on every sheet.
            Link(cell, 1, 5, "e6020603");
            Link(cell, 2, 5, "e6030809");
            Bus().Send(new XiangCollectCommand
            {
                Cell = cell,
                GetJianListFunc = () => new List<XiangCollectCommand.JianItemModel> { new JianItem("钢筋", 90), new JianItem("模板", 80), new JianItem("钢筋", null) },
            });
            Assert.Equal(2, cell.GetTotalSheets());
            // Each lot row holds its serial number, the part name followed by the division name in
            // brackets, and the rate with "%".
            Assert.Equal(new[] { "1", "一层(钢筋)", "90%", "2", "一层(模板)", "80%" }, new[] { S(cell, 1, 2), S(cell, 2, 2), S(cell, 3, 2), S(cell, 1, 3), S(cell, 2, 3), S(cell, 3, 3) });
            // The second sheet continues the numbering at 3. The null rate stays blank, and the
            // unused row 3 is left empty.
            Assert.Equal(new[] { "3", "一层(钢筋)", "", "", "" }, new[] { S(cell, 1, 2, 1), S(cell, 2, 2, 1), S(cell, 3, 2, 1), S(cell, 1, 3, 1), S(cell, 2, 3, 1) });
            Assert.All(new[] { 0, 1 }, sheet => Assert.Equal(new[] { "3", "85%" }, new[] { S(cell, 1, 5, sheet), S(cell, 2, 5, sheet) }));
            // The added sheet is labelled by its page number.
            Assert.Equal("第2页", cell.GetSheetLabel(1));
        }

        [Fact]
        public void BuZiCollect_XiangListPagesAndAmounts()
        {
            // Five parallel two-row areas give two item rows per page, so three items spread over
            // two sheets.
            var cell = new AxCell();
            cell.DefineAreaVar(CellVars.BuZiCollectionVars.AREAVAR_XH, 1, 2, 1, 3, 0);
            cell.DefineAreaVar(CellVars.BuZiCollectionVars.AREAVAR_XIANG, 2, 2, 2, 3, 0);
            cell.DefineAreaVar(CellVars.BuZiCollectionVars.AREAVAR_ZI, 3, 2, 3, 3, 0);
            cell.DefineAreaVar(CellVars.BuZiCollectionVars.AREAVAR_JIAN_AMOUNT, 4, 2, 4, 3, 0);
            cell.DefineAreaVar(CellVars.BuZiCollectionVars.AREAVAR_XIANG_AMOUNT, 5, 2, 5, 3, 0);
            // A value is preset in the item-amount column, and the next assertions expect it
            // cleared on both sheets.
            Put(cell, 5, 2, "7");
            Link(cell, 1, 5, "e6020502");
            Link(cell, 2, 5, "e6020501");
            // The item count function returns 3 and the sub-division count function returns 0. The
            // expected link values are "3" and "/", so a zero count shows as "/".
            Bus().Send(new BuZiCollectCommand
            {
                Cell = cell,
                GetXiangListFunc = () => new List<BuZiCollectCommand.XiangItemModel> { new XiangItem("钢筋"), new XiangItem("模板"), new XiangItem("混凝土") },
                GetXiangAmountFunc = () => 3,
                GetZiAmountFunc = () => 0,
            });
            Assert.Equal(2, cell.GetTotalSheets());
            Assert.Equal(new[] { "2", "模板", "混凝土结构", "2" }, new[] { S(cell, 1, 3), S(cell, 2, 3), S(cell, 3, 3), S(cell, 4, 3) });
            Assert.Equal(new[] { "3", "混凝土", "", "" }, new[] { S(cell, 1, 2, 1), S(cell, 2, 2, 1), S(cell, 5, 2, 0), S(cell, 5, 2, 1) });
            Assert.All(new[] { 0, 1 }, sheet => Assert.Equal(new[] { "3", "/" }, new[] { S(cell, 1, 5, sheet), S(cell, 2, 5, sheet) }));
        }

        [Fact]
        public void Collects_AreaSettingErrors_RaiseBizException()
        {
            // All three sends are expected to fail with BizException and a fixed message.
            var bus = Bus();
            var cell = new AxCell();
            cell.DefineAreaVar(CellVars.XiangCollectionVars.AREAVAR_XH, 1, 2, 1, 3, 0);
            // The name area spans rows 2 to 4 while the serial-number area spans rows 2 to 3, and
            // this row mismatch is the expected area error.
            cell.DefineAreaVar(CellVars.XiangCollectionVars.AREAVAR_JYPMC, 2, 2, 2, 4, 0);
            var e = Assert.Throws<BizException>(() => bus.Send(new XiangCollectCommand { Cell = cell, GetJianListFunc = () => new List<XiangCollectCommand.JianItemModel>() }));
            Assert.Equal("统计页“检验批名称[]”区域设定错误", e.Message);
            // The same cell has neither a sub-division name area nor an item name area.
            e = Assert.Throws<BizException>(() => bus.Send(new BuZiCollectCommand { Cell = cell }));
            Assert.Equal("统计页必须设置“子分部工程名称[]”或“分项工程名称[]”", e.Message);
            // An empty summary sheet has no serial-number area at all.
            e = Assert.Throws<BizException>(() => bus.Send(new CapationUpdateCommand { Cell = new AxCell(), XiangCellContent = new AxCell().GetContent() }));
            Assert.Equal("统计页未设置“序号[]”区域", e.Message);
        }

        /// <summary>
        /// 汇总表的容量写回检验批并重算：各部位的抽查数各自进位后相加，按部位存入检验批数据
        /// </summary>
        [Fact]
        public void CapationUpdate_WritesCapacityAndRecomputesLot()
        {
            // The lot has two part settings. For 梁: 20 × 0.1 = 2, raised to the minimum of 3. For
            // 板: the fixed amount 2.5 rounds up to 3. The total check amount is 3 + 3 = 6.
            var lot = new AxCell();
            SaveJian(lot, "梁10", new Project
            {
                Name = "钢筋安装", CheckAmountPosition = P(3, 3), RecordPosition = P(4, 3), ResultPosition = P(5, 3),
                PartCheckAmountSettings = new Dictionary<string, AmountSetting>
                {
                    ["梁"] = new AmountSetting { Type = AmountSettingType.Multiple, Multiple = 0.1, MinAmount = 3 },
                    ["板"] = new AmountSetting { Type = AmountSettingType.Amount, Amount = 2.5 },
                },
            });
            var summary = new AxCell();
            summary.DefineAreaVar(CellVars.XiangCollectionVars.AREAVAR_XH, 1, 2, 1, 2, 0);
            summary.DefineAreaVar(CellVars.XiangCollectionVars.AREAVAR_JYPMC, 2, 2, 2, 2, 0);
            summary.DefineAreaVar(CellVars.XiangCollectionVars.AREAVAR_JYPRL, 3, 2, 3, 2, 0);
            summary.DefineAreaVar(CellVars.XiangCollectionVars.AREAVAR_PART, 4, 2, 4, 2, 0);
            // The summary row gives name 钢筋, capacity "梁20，板5" and part 一层. This matches the
            // JianModel below by Name and FbfxName, so that lot is updated.
            Put(summary, 2, 2, "钢筋", "梁20，板5", "一层");
            // The handler writes the updated lot back through SaveCellContentAction, which is
            // captured here for reopening.
            byte[] saved = null;
            Bus().Send(new CapationUpdateCommand
            {
                Cell = new AxCell(), XiangCellContent = summary.GetContent(), CheckContinueFunc = () => true, JianCheckRecordFormat = "共{总数}点",
                GetJianListFunc = () => new List<CapationUpdateCommand.JianModel>
                {
                    new CapationUpdateCommand.JianModel { Name = "一层", FbfxName = "钢筋", GetCellContentFunc = lot.GetContent, SaveCellContentAction = b => saved = b },
                },
            });
            var result = CellUtils.CreateCell(saved);
            // The new capacity text is written to the capacity cell. The check amount is 6, and
            // the record uses the format, "共6点". The result cell stays empty.
            Assert.Equal(new[] { "梁20，板5", "6", "共6点", "" }, new[] { S(result, 2, 1), S(result, 3, 3), S(result, 4, 3), S(result, 5, 3) });
            // Besides the cell text, the per-part amounts are stored in the lot data, and each
            // part keeps its own rounded value.
            var partAmount = JianDataUtils.GetJianData(result).CheckAmounts.Single().PartAmount;
            Assert.Equal(new Dictionary<string, int> { ["梁"] = 3, ["板"] = 3 }, partAmount);
        }

        /// <summary>
        /// 容量 100、总数按倍率、抽查按计数表（91～150 为 8 点），一般项目合格率 75%；再改检查记录只重算结果
        /// </summary>
        [Fact]
        public void JianV4CellChange_CapacityThenRecord()
        {
            var cell = new AxCell();
            // Total = capacity × 1 = 100. The check amount comes from the tally table: 100 lies in
            // 91–150, giving 8, and the minimum check cell shows the same 8.
            SaveJian(cell, "100", new Project
            {
                Name = "钢筋间距", TotalPosition = P(2, 3), MinCheckAmountPosition = P(3, 3), CheckAmountPosition = P(4, 3), RecordPosition = P(5, 3), ResultPosition = P(6, 3),
                PartTotalAmountSettings = One("", AmountSettingType.Multiple, multiple: 1),
                PartCheckAmountSettings = One("", AmountSettingType.Tally),
            });
            var bus = Bus();
            const string format = "共{总数}点，合格{合格数}点，合格率{合格率}";
            // The change position is the capacity cell, so everything is recomputed. With 75%, 6
            // of 8 points pass, and the record and result both show it.
            bus.Send(new JianV4CellChangeCommand { Cell = cell, ChangePosition = P(2, 1), BuildRandom = true, GetPassPercentFunc = () => 75, CheckRecordFormatContent = format });
            Assert.Equal(new[] { "100", "8", "8", "共8点，合格6点，合格率75%", "75%" }, Enumerable.Range(2, 5).Select(c => S(cell, c, 3)));

            // Only the record cell is changed this time. The pass rate is worked out from the
            // counts in the text, 9 / 10 = 90%, not from the percent function.
            cell.SetCellString(5, 3, 0, "共10点，合格9点，合格率");
            bus.Send(new JianV4CellChangeCommand { Cell = cell, ChangePosition = P(5, 3), BuildRandom = true, CheckRecordFormatContent = format });
            Assert.Equal("90%", S(cell, 6, 3));
            // 1 / 14 ≈ 7.14%, shown as "7%".
            cell.SetCellString(5, 3, 0, "共14点，合格1点，合格率");
            bus.Send(new JianV4CellChangeCommand { Cell = cell, ChangePosition = P(5, 3), BuildRandom = true, CheckRecordFormatContent = format });
            Assert.Equal("7%", S(cell, 6, 3));

            // 容量 500 抽查 20 点，合格率 55%：合格 11 点
            cell.SetCellString(2, 1, 0, "500");
            // Capacity 500 gives 20 check points, and 55% of 20 = 11 passes. The result shows 55%.
            bus.Send(new JianV4CellChangeCommand { Cell = cell, ChangePosition = P(2, 1), BuildRandom = true, GetPassPercentFunc = () => 55, CheckRecordFormatContent = format });
            Assert.Equal("55%", S(cell, 6, 3));
        }

        /// <summary>
        /// 默认地区的原始记录：3 个抽查点（合格 2 点），按轴线分部位，不合格的一点超出随机范围并加角标
        /// </summary>
        [Fact]
        public void BuildYuan_DefaultRegion_RecordsFromLot()
        {
            // The assertions compare parts sorted, since the order in which parts are assigned to
            // rows is not fixed.
            var yuan = BuildDefaultRegionYuan();
            Assert.All(new[] { 2, 3, 4 }, row => Assert.Equal(new[] { "1", "轴线位置" }, new[] { S(yuan, 1, row), S(yuan, 2, row) }));
            // The input part "B 轴" comes back as "B轴", so spaces inside part names are removed.
            Assert.Equal(new[] { "A轴", "B轴", "C轴" }, new[] { 2, 3, 4 }.Select(row => S(yuan, 3, row)).OrderBy(s => s));
            // The random range is 0 to 8 and the wider limit is -2 to 12. The two passing points
            // must fall inside 0–8 with no corner mark, and the one failing point must fall
            // outside 0–8 but inside the limit, with a corner mark.
            var results = new[] { 2, 3, 4 }.Select(row => (value: int.Parse(S(yuan, 4, row)), mark: yuan.GetCellCornerMark(4, row, 0))).ToList();
            Assert.Equal(2, results.Count(r => r.value >= 0 && r.value <= 8 && !r.mark));
            Assert.Single(results, r => (r.value < 0 || r.value > 8) && r.value >= -2 && r.value <= 12 && r.mark);

            // 没有部位轴线时同样生成，部位留空
            yuan = BuildDefaultRegionYuan(false);
            Assert.Equal(new[] { "轴线位置", "" }, new[] { S(yuan, 2, 2), S(yuan, 3, 2) });
        }

        /// <summary>
        /// Builds a lot with one project (number "1", name 轴线位置, 3 check points, 2 passing) and a
        /// record template with three rows. It then sends BuildYuanCommand and reopens the returned
        /// content.
        /// </summary>
        AxCell BuildDefaultRegionYuan(bool withParts = true)
        {
            var info = new AxCell();
            SaveJian(info, "100", new Project
            {
                Name = "轴线位置", Number = "1", CheckAmountPosition = P(3, 3), RecordPosition = P(4, 3),
                PartCheckAmountSettings = One("", AmountSettingType.Amount, amount: 3),
                RandomSetting = new RandomParameter { StartValue = 0, EndValue = 8, MinValue = -2, MaxValue = 12 },
            });
            // These cells line up with CheckAmountPosition and RecordPosition. The record text is
            // parsed with JianCheckRecordFormatContent to get 3 points in total and 2 passing.
            info.SetCellString(3, 3, 0, "3");
            info.SetCellString(4, 3, 0, "共3点，合格2点");
            var template = new AxCell();
            // All four template areas span rows 2 to 4, so the three check points fill exactly one
            // page.
            template.DefineAreaVar("编号[]", 1, 2, 1, 4, 0);
            template.DefineAreaVar("验收项目[]", 2, 2, 2, 4, 0);
            template.DefineAreaVar("验收部位[]", 3, 2, 3, 4, 0);
            template.DefineAreaVar("验收情况记录[]", 4, 2, 4, 4, 0);
            // 分部工程名称：命令没有分部分项路径时留空
            CellUtils.DefineCellVar(template, "分部工程名称[]", P(5, 1));
            var command = new BuildYuanCommand
            {
                Cell = new AxCell(), ProjectInfoCellContent = info.GetContent(), YuanCellContent = template.GetContent(), YuanName = "其他原始记录",
                AutoFillRandom = true, JianCheckRecordFormatContent = "共{总数}点，合格{合格数}点",
                CapacityAndParts = withParts ? new Dictionary<string, string[]> { [""] = new[] { "A轴", "B 轴", "C轴" } } : null,
            };
            Bus().Send(command);
            return CellUtils.CreateCell(command.ReturnCellContent);
        }

        [Fact]
        public void ClearYuanCheckSituation_ClearsRecordAndPartAreasOnEverySheet()
        {
            var cell = new AxCell();
            cell.InsertSheet(1, 1);
            // The record area (columns 2–3) and part area (column 4) are cleared. The numbering
            // area (column 1) is expected to keep its text.
            cell.DefineAreaVar("验收情况记录[]", 2, 2, 3, 2, 0);
            cell.DefineAreaVar("验收部位[]", 4, 2, 4, 2, 0);
            cell.DefineAreaVar("编号[]", 1, 2, 1, 2, 0);
            for (int sheet = 0; sheet < 2; sheet++)
                for (int col = 1; col <= 4; col++)
                {
                    cell.SetCellString(col, 2, sheet, "x");
                    // Each cell gets an image, so the test can check that clearing also removes
                    // images, on the second sheet as well.
                    cell.SetCellImage(col, 2, sheet, 0, 2, 2, 2);
                }
            Bus().Send(new ClearYuanCheckSituationCommand { Cell = cell });
            Assert.All(new[] { 0, 1 }, sheet => Assert.Equal(new[] { "x", "", "", "" }, Enumerable.Range(1, 4).Select(c => S(cell, c, 2, sheet))));
            Assert.Equal(-1, cell.GetCellImageIndex(3, 2, 1));

            var yuan = BuildDefaultRegionYuan();
            // Clearing a generated record sheet must also remove the corner marks put on failing
            // points.
            Bus().Send(new ClearYuanCheckSituationCommand { Cell = yuan });
            Assert.All(new[] { 2, 3, 4 }, row => Assert.Equal(("", false), (S(yuan, 4, row), yuan.GetCellCornerMark(4, row, 0))));
        }

        [Fact]
        public void SetLinkToCellArea_LinkDateFieldAndAreaVariable()
        {
            var cell = new AxCell();
            var bus = Bus();
            var area = new CellArea { StartCol = 1, StartRow = 1, EndCol = 2, EndRow = 1 };
            // e1 is a date-type link tag. Every cell in the area gets the link, date style 12 and
            // the special background colour.
            bus.Send(new SetLinkToCellAreaCommand { Cell = cell, LinkNodeCode = "e1", Area = area });
            Assert.Equal("e1", LinkUtils.GetCellLinkModel(cell, P(2, 1)).Note);
            Assert.Equal(12, cell.GetCellDateStyle(2, 1, 0));
            Assert.Equal(CellColors.SpecialBackgroundColor.ToArgb(), cell.GetCellBackColor(1, 1, 0));

            // XH is an area-type tag. Linking it defines the "序号[]" area variable over the chosen
            // cells, ending at row 5.
            bus.Send(new SetLinkToCellAreaCommand { Cell = cell, LinkNodeCode = "XH", Area = new CellArea { StartCol = 1, StartRow = 3, EndCol = 1, EndRow = 5 } });
            Assert.Equal(5, cell.GetAreaVarArea("序号[]").EndRow);
            // "没有" is not in the tag table, so no link is created.
            bus.Send(new SetLinkToCellAreaCommand { Cell = cell, LinkNodeCode = "没有", Area = new CellArea { StartCol = 4, StartRow = 4, EndCol = 4, EndRow = 4 } });
            Assert.Null(LinkUtils.GetCellLinkModel(cell, P(4, 4)));
        }

        [Fact]
        public void SetLinkToCell_OneCell()
        {
            var cell = new AxCell();
            // Setting one link creates exactly one link model on the sheet.
            Bus().Send(new SetLinkToCellCommand { Cell = cell, LinkNodeCode = "a101", Position = P(3, 3) });
            Assert.Equal("a101", LinkUtils.GetCellLinkModel(cell, P(3, 3)).Note);
            Assert.Single(LinkUtils.GetCellLinkModels(cell));
        }

        [Fact]
        public void ClearLinkToCell_LinkDateVariablesInArea()
        {
            var cell = new AxCell();
            var bus = Bus();
            // The e1 link is set through the command so that the date formatting is applied, which
            // the clear then has to undo.
            bus.Send(new SetLinkToCellCommand { Cell = cell, LinkNodeCode = "e1", Position = P(1, 1) });
            Link(cell, 5, 5, "a101");
            CellUtils.DefineCellVar(cell, "名称[]", P(1, 1));
            // The "序号[]" area spans columns 1 to 3 but only touches the cleared cell at column 1.
            // The test expects it removed anyway.
            cell.DefineAreaVar("序号[]", 1, 1, 3, 1, 0);
            bus.Send(new ClearLinkToCellCommand { Cell = cell, Area = new CellArea { StartCol = 1, StartRow = 1, EndCol = 1, EndRow = 1 } });
            Assert.Null(LinkUtils.GetCellLinkModel(cell, P(1, 1)));
            // Clearing a date link puts the blank date template back and resets the date style to
            // 0.
            Assert.Equal(new[] { "年   月   日", "0" }, new[] { S(cell, 1, 1), cell.GetCellDateStyle(1, 1, 0).ToString() });
            Assert.Null(cell.GetCellPositionByCellVar("名称[]"));
            Assert.Null(cell.GetAreaVarArea("序号[]"));
            // A link outside the cleared area must survive.
            Assert.NotNull(LinkUtils.GetCellLinkModel(cell, P(5, 5)));
        }

        [Fact]
        public void ClearAllLinkToCell_EverySheet()
        {
            var cell = new AxCell();
            cell.InsertSheet(1, 1);
            Link(cell, 1, 1, "a101");
            // The second sheet gets a link and a note carrying the same code, and the clear is
            // expected to remove both.
            LinkUtils.SetLinkModel(cell, P(2, 2, 1), "e3", null);
            cell.DefineAreaVar("序号[]", 1, 1, 3, 1, 1);
            cell.SetCellNote(2, 2, 1, "e3");
            Bus().Send(new ClearAllLinkToCellCommand { Cell = cell });
            Assert.Empty(LinkUtils.GetCellLinkModels(cell));
            Assert.Null(cell.GetAreaVarArea("序号[]"));
            Assert.Equal("", cell.GetCellNote(2, 2, 1));
        }

        [Fact]
        public void Analyzer_EachFormulaKind()
        {
            // The allowed range is given as 1.01 then 0.99, and the model reports min 0.99 and max
            // 1.01, so the two are put in order.
            var single = Assert.IsType<SinglePingDingModel>(Analyzer.AnalyzeModel("SinglePingDing{20;1;22;3;1;1.01;0.99;90;2;True;False}"));
            Assert.Equal(new[] { 0.99, 1.01 }, new[] { single.AllowMinValue, single.AllowMaxValue });
            Assert.False(single.LimitedMaxValue);
            // The fifth parameter is read as the sheet index.
            Assert.Equal(3, Assert.IsType<MultiplePingDingModel>(Analyzer.AnalyzeModel("MultiplePingDing{6;6;8;10;3;-5;5;85;2;True;True}")).Sheet);
            Assert.IsType<TestAverageModel>(Analyzer.AnalyzeModel("TestAverage{}"));
            Assert.IsType<TestCountModel>(Analyzer.AnalyzeModel("TestCount{}"));
            Assert.IsType<TestCountConclusionModel>(Analyzer.AnalyzeModel("TestCountConclusion{}"));
            // A formula with too few parameters is not parsed, and neither is a kind the analyzer
            // does not handle, such as AChangeAddB; both give null.
            Assert.Null(Analyzer.AnalyzeModel("SinglePingDing{1;2;3}"));
            Assert.Null(Analyzer.AnalyzeModel("AChangeAddB{0&(3,5);m³}"));
        }

        [Fact]
        public void AnalyzeCapacityAmountAndUnit_PartsAmountsUnits()
        {
            // Parts are separated by "，" or ";". Each part splits into a name, a number and an
            // optional unit, and a space before the number is allowed ("1#楼 3" → name 1#楼, amount
            // 3, no unit).
            var parts = JianUtils.AnalyzeCapacityAmountAndUnit("梁20m³，板5.5m²;1#楼 3");
            Assert.Equal(new[] { "梁", "板", "1#楼" }, parts.Select(p => p.Key));
            Assert.Equal(new[] { 20, 5.5, 3 }, parts.Select(p => p.Value.Item1));
            Assert.Equal(new[] { "m³", "m²", "" }, parts.Select(p => p.Value.Item2));
            // A number with no part name gets the empty key.
            Assert.Equal("", JianUtils.AnalyzeCapacityAmountAndUnit("100m").Single().Key);
            // Input without a number, or blank input, returns null rather than an empty list.
            Assert.Null(JianUtils.AnalyzeCapacityAmountAndUnit("全部"));
            Assert.Null(JianUtils.AnalyzeCapacityAmountAndUnit(" "));
        }

        [Fact]
        public void FormulaUtils_SplitsAndNumberListAcrossMergedCell()
        {
            // The name before the brace is the type, and the text inside is split on ";".
            Assert.True(FormulaUtils.SplitTypeAndParameters("AMultiplyB{0&(3,5);2<5}", out var type, out var ps));
            Assert.Equal("AMultiplyB", type);
            // "0&(3,5)" reads as sheet 0, column 3, row 5.
            Assert.True(FormulaUtils.SplitPosition(ps[0], out var sheet, out var col, out var row));
            Assert.Equal(new[] { 0, 3, 5 }, new[] { sheet, col, row });
            // "2<5" reads as multiple 2 and minimum 5.
            Assert.True(FormulaUtils.SplitMultipleAndMinValue(ps[1], out var multiple, out var min));
            Assert.Equal(new[] { 2d, 5d }, new[] { multiple, min });
            // A missing type name before the brace makes the split fail.
            Assert.False(FormulaUtils.SplitTypeAndParameters("{1;2}", out _, out _));

            // A 列两行合并：其余各列两行都要读到
            var cell = new AxCell();
            // A1 and A2 are merged and hold a single 10.
            cell.MergeCells(P(1, 1), P(1, 2));
            cell.SetCellString(1, 1, 0, "10");
            Put(cell, 2, 1, "20", "30");
            Put(cell, 2, 2, "40", "50");
            // The expected list reads row by row and counts the merged value only once: 10, 20,
            // 30, then 40, 50.
            Assert.Equal(new[] { 10d, 20, 30, 40, 50 }, FormulaUtils.GetCellNumberList(cell, 1, 1, 3, 2));
        }

        /// <summary>
        /// 表页复制到原表页之前：复制的是原表页，其后各页的链接随页后移
        /// </summary>
        [Fact]
        public void CopySheet_BeforeItsSource()
        {
            var cell = new AxCell();
            cell.InsertSheet(1, 1);
            cell.SetCellString(1, 1, 1, "乙");
            LinkUtils.SetLinkModel(cell, new CellPosition { Col = 1, Row = 1, Sheet = 1 }, "a101", null);
            // Sheet 1 is copied and inserted at index 0. The copy becomes sheet 0, the old sheet 0
            // moves to 1, and the source moves to 2.
            CommonUtils.CopySheet(cell, 1, 0);
            Assert.Equal(new[] { "乙", "", "乙" }, new[] { S(cell, 1, 1, 0), S(cell, 1, 1, 1), S(cell, 1, 1, 2) });
            // The link on the source moves with it to sheet 2, and the copy carries its own link
            // on sheet 0.
            Assert.Equal(new[] { 0, 2 }, LinkUtils.GetLinkPositions(cell, "a101").Select(p => p.Sheet).OrderBy(s => s));
        }

        [Fact]
        public void JianCheckResultUtils_NumbersFromRecord()
        {
            const string format = "共{总数}点，合格{合格数}点，合格率{合格率}%";
            // The format has no placeholder for the failing count, so noPass stays null.
            JianCheckResultUtils.GetNumberFromContent(format, "共10点，合格9点，合格率92.3%", out var total, out var pass, out var noPass, out var percent);
            Assert.Equal(new double?[] { 10, 9, null }, new[] { total, pass, noPass });
            // 92.3% comes back as 93, rounded up to a whole number.
            Assert.Equal(93, percent);
            // Text that does not follow the format leaves the total null.
            JianCheckResultUtils.GetNumberFromContent(format, "抽查10点", out total, out _, out _, out _);
            Assert.Null(total);
            // A digit in the fixed text of the format ("第1组") does not stop the counts from being
            // read.
            JianCheckResultUtils.GetNumberFromContent("第1组共{总数}点，合格{合格数}点", "第1组共10点，合格9点", out total, out pass, out _, out _);
            Assert.Equal(new double?[] { 10, 9 }, new[] { total, pass });
            // Given the old record "…合格率90%", the expected template is the format without its
            // trailing "%".
            Assert.Equal("共{总数}点，合格{合格数}点，合格率{合格率}", JianCheckResultUtils.GetCheckRecordFromOldContent(format, "共10点，合格9点，合格率90%"));
        }
    }
}
