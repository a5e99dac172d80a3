/*
 * Writes capacity values from a summary sheet back into each jian table it lists, after checking
 * that the two still match. The handler loads the summary content into the command's cell, locates
 * the serial-number, name, capacity and part areas, and reads name, capacity and part for each row
 * of each data sheet. That list is compared pair by pair with the jian models from the command,
 * and any mismatch throws. Each jian's content is then loaded into the same cell in turn. Its
 * capacity cell is overwritten when it differs, a change command goes out through the injected
 * sender, and the content is saved back through the model.
 */
namespace BraroRia.Handlers
{
    using System.Collections.Generic;
    using System.Linq;
    using LANRIVEX.Cell.Models;
    using static CellVars;
    using Commands.Jians;
    using Commands.Others;
    using LANRIVEX.Common.Bus;
    using LANRIVEX.Common.Exceptions;
    using LANRIVEX.Common.Utils;
    using LANRIVEX.Cell;
    using CellUtils = LANRIVEX.Cell.CellUtils;
    using Jian = Jians.JianUnity.Jian;
    using JianUtils = Jians.JianUnity.JianUtils;

    public class OtherHandlers : ICommandHandler<CapationUpdateCommand>
    {
        /// <summary>
        /// Sender used to dispatch the change command after a jian's capacity cell is rewritten.
        /// </summary>
        private ICommandSender _commandSender;

        public OtherHandlers(ICommandSender commandSender)
        {
            _commandSender = commandSender;
        }

        /// <summary>
        /// One row read from the summary sheet: the name, capacity and part strings at the same
        /// index of their three areas.
        /// </summary>
        private class CapationXiangJianItem
        {
            public string JianName
            {
                get;
                set;
            }

            public string Capacity
            {
                get;
                set;
            }

            public string Part
            {
                get;
                set;
            }
        }

        public void Handle(CapationUpdateCommand command)
        {
            var cell = command.Cell;
            CellUtils.SetContent(cell, command.XiangCellContent);
            var xhPositions = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_XH));
            var jianNamePositions = CellUtils.GetCellPositions(cell,
                CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_JYPMC));
            var capacityPositions = CellUtils.GetCellPositions(cell,
                CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_JYPRL));
            var partPositions = CellUtils.GetCellPositions(cell, CellUtils.GetAreaVarArea(cell, XiangCollectionVars.AREAVAR_PART));

            // The serial-number area fixes how many rows each sheet holds; the other three areas
            // must have exactly that many positions so that index i names the same row in all of
            // them.
            var jianCount = xhPositions.Count;

            if (xhPositions.Count == 0)
            {
                throw new BizException("统计页未设置“序号[]”区域");
            }

            if (jianNamePositions.Count != 0 && jianNamePositions.Count != jianCount)
            {
                throw new BizException("统计页“检验批名称[]”区域设定错误");
            }

            if (capacityPositions.Count != 0 && capacityPositions.Count != jianCount)
            {
                throw new BizException("统计页“检验批容量[]”区域设定错误");
            }

            if (partPositions.Count != 0 && partPositions.Count != jianCount)
            {
                throw new BizException("统计页“部位/区段[]”区域设定错误");
            }

            // The count checks above allow empty areas; these require all three to exist before
            // any reading starts.
            if (capacityPositions.Count == 0)
            {
                throw new BizException("该表格不支持容量调整(未包含检验批容量)");
            }

            if (jianNamePositions.Count == 0)
            {
                throw new BizException("该表格不支持容量调整(未包含检验批名称)");
            }

            if (partPositions.Count == 0)
            {
                throw new BizException("该表格不支持容量调整(未包含部位/区段)");
            }

            // When the first sheet carries the label tested here, it is skipped and rows are read
            // from the next sheet on.
            var firstSheetIsBaoYan = cell.GetSheetLabel(0) == "报验单";
            var startSheet = firstSheetIsBaoYan ? 1 : 0;

            var capationJianList = new List<CapationXiangJianItem>();

            // Positions come from the area definitions but are read on every sheet, so each sheet
            // repeats the same layout and the list holds rows sheet by sheet. With 3 rows per
            // sheet and two data sheets, it gets 6 items.
            for (var sheet = startSheet; sheet < cell.GetTotalSheets(); sheet++)
            {
                for (var i = 0; i < jianCount; i++)
                {
                    var jianNamePosition = jianNamePositions[i];
                    var capacityPosition = capacityPositions[i];
                    var partPosition = partPositions[i];

                    var jianName = cell.GetCellString(jianNamePosition.Col, jianNamePosition.Row, sheet);
                    var capacity = cell.GetCellString(capacityPosition.Col, capacityPosition.Row, sheet);
                    var part = cell.GetCellString(partPosition.Col, partPosition.Row, sheet);

                    var item = new CapationXiangJianItem
                    {
                        JianName = jianName,
                        Capacity = capacity,
                        Part = part
                    };

                    capationJianList.Add(item);
                }
            }

            // Drops only trailing rows whose three strings are all empty: if the last two of those
            // 6 are blank, the list shrinks to 4. A blank row between filled ones stays and must
            // still match a jian model.
            while (true)
            {
                if (capationJianList.Count == 0)
                {
                    break;
                }

                var last = capationJianList[capationJianList.Count - 1];
                if (string.IsNullOrEmpty(last.Capacity) && string.IsNullOrEmpty(last.Part) && string.IsNullOrEmpty(last.JianName))
                {
                    capationJianList.Remove(last);
                }
                else
                {
                    break;
                }
            }

            // The caller can stop here, before any jian is loaded or changed.
            var isContinue = command.CheckContinueFunc();
            if (!isContinue)
            {
                return;
            }

            var jianModels = command.GetJianListFunc();

            if (capationJianList.Count != jianModels.Count)
            {
                throw new BizException("检验批数据不一致，请重新汇总后再调整容量。");
            }

            // All rows are matched before anything is written, so a mismatch anywhere throws
            // without changing any jian. The model's Name must equal the row's part, and its
            // FbfxName must equal the row's name.
            for (var i = 0; i < jianModels.Count; i++)
            {
                var jianModel = jianModels[i];
                var itemContext = capationJianList[i];

                if (jianModel.Name != itemContext.Part || jianModel.FbfxName != itemContext.JianName)
                {
                    throw new BizException("检验批数据不一致，请重新汇总后再调整容量。");
                }
            }

            for (var i = 0; i < jianModels.Count; i++)
            {
                // Checked again for each jian, so stopping keeps the jians already saved and
                // leaves the rest untouched.
                isContinue = command.CheckContinueFunc();
                if (!isContinue)
                {
                    return;
                }

                var jianModel = jianModels[i];

                var capationJianItem = capationJianList[i];
                if (jianModel.Name != capationJianItem.Part || jianModel.FbfxName != capationJianItem.JianName)
                {
                    continue;
                }

                // The same cell control is reused for every jian, and loading one replaces the
                // summary content, which is why the summary was read in full beforehand.
                CellUtils.SetContent(cell, jianModel.GetCellContentFunc());

                if (!JianUtils.IsJian(cell))
                {
                    continue;
                }

                var jian = JianUtils.GetJian(cell);
                if (jian == null)
                {
                    continue;
                }

                if (jian.CapacityPosition == null)
                {
                    continue;
                }

                // An unchanged capacity skips both the change command and the save.
                var capLinkContent = capationJianItem.Capacity;
                if (capLinkContent == CellUtils.GetCellString(cell, jian.CapacityPosition))
                {
                    continue;
                }

                CellUtils.SetCellString(cell, jian.CapacityPosition, capLinkContent);

                _commandSender.Send(new JianV4CellChangeCommand
                {
                    Cell = cell,
                    BuildRandom = command.BuildRandom,
                    GetPassPercentFunc = () => RandomUtils.CreateRandom().Next(command.RandomPassPercent, 101),
                    CheckRecordFormatContent = command.JianCheckRecordFormat,
                    ChangePosition = jian.CapacityPosition
                });

                // Saves the cell content as it stands after the change command is sent.
                jianModel.SaveCellContentAction(CellUtils.GetContent(cell));
            }
        }
    }
}
