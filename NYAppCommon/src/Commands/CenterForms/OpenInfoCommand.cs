/*
 * A bus message that asks for one or more documents or pages to be opened, with the design and
 * read-only flags to apply. Infos mixes CellInfoModel entries, which carry the document bytes and
 * per-document callbacks, and PageInfoModel entries, which carry a Url and a script object. Both
 * derive from InfoModel, which gives them the shared Id, Title and Selected fields.
 * ReturnHandlerModel gathers Id-keyed delegates for turning pages, opening, closing and reading
 * documents, and switching their states. The class holds only data; what runs these delegates, and
 * when, lies outside it.
 */
using AxCELL50Lib;
using LANRIVEX.Cell.Models;
using LANRIVEX.Common.Bus;
using LANRIVEX.Common.Delegates;
using NYAppCommon.Models;
using System;
using System.Collections.Generic;

namespace NYAppCommon.Commands.CenterForms
{
    /// <summary>
    /// 打开单据
    /// </summary>
    public class OpenInfoCommand : Command
    {
        /// <summary>
        /// 获取或设置信息集合
        /// </summary>
        public List<InfoModel> Infos { get; set; }

        /// <summary>
        /// 获取或设置一个值，该值指示是否设计模式
        /// </summary>
        public bool IsCellDesign { get; set; }

        /// <summary>
        /// 获取或设置一个值，该值指示是否只读模式
        /// </summary>
        public bool IsCellReadonly { get; set; }

        /// <summary>
        /// Parameterless callback with no default; it stays null unless the sender sets it.
        /// </summary>
        public XAction BeforeCloseAction { get; set; }

        /// <summary>
        /// Parameterless callback, likewise null unless set; the command only stores it.
        /// </summary>
        public XAction AfterOpenAction { get; set; }

        /// <summary>
        /// Reference property with no initializer, so it is null until assigned.
        /// </summary>
        public ReturnHandlerModel ReturnHandler { get; set; }

        /// <summary>
        /// Most delegates here take or return a string Id that matches InfoModel.Id and picks out
        /// one open document.
        /// </summary>
        public class ReturnHandlerModel
        {
            /// <summary>
            /// 跳页操作
            /// </summary>
            public Action<string> TurnPageByIdAction { get; set; }
            /// <summary>
            /// 打开单据操作
            /// </summary>
            public XAction<string, byte[]> OpenCell2ByIdAction { get; set; }
            /// <summary>
            /// 关闭单据操作
            /// </summary>
            public Action<string> CloseCell2ByIdAction { get; set; }
            /// <summary>
            /// 把读到的单据内容放到指定表格
            /// </summary>
            public XAction<string, byte[]> SetCellContentByIdAction { get; set; }
            /// <summary>
            /// 从指定表格中获取单据内容
            /// </summary>
            public XFunc<byte[], string> GetCellContentByIdFunc { get; set; }
            /// <summary>
            /// Like the delegates above, it pairs a FormSizeModel with a string Id; the next member
            /// takes the same two types.
            /// </summary>
            public XFunc<FormSizeModel, string> GetJianSettingFormSizeFunc { get; set; }
            public XAction<string, FormSizeModel> OpenJianSettingFormAction { get; set; }
            /// <summary>
            /// Relates an AxCell to a string Id, like the other ById members.
            /// </summary>
            public XFunc<AxCell, string> GetCellByIdFunc { get; set; }
            /// <summary>
            /// Action，用于转变设计状态
            /// </summary>
            public Action<bool> TurnCellDesignStateAction { get; set; }
            /// <summary>
            /// Action，用于转变只读状态
            /// </summary>
            public Action<bool> TurnCellReadonlyStateAction { get; set; }
            /// <summary>
            /// 该委托用于获取单据只读状态
            /// </summary>
            public XFunc<bool> GetCellReadonlyStateFunc { get; set; }
        }

        /// <summary>
        /// Not derived from Command, so it cannot be sent on the bus by itself; it only pairs a
        /// flag with a follow-up callback.
        /// </summary>
        public class EditCommand
        {
            /// <summary>
            /// A plain bool, so it is false unless set.
            /// </summary>
            public bool AllowChange { get; set; }

            /// <summary>
            /// Null unless set.
            /// </summary>
            public XAction NextAction { get; set; }
        }

        /// <summary>
        /// Abstract, so each item in Infos is a subclass, and code must check its type to reach its
        /// bytes or Url.
        /// </summary>
        public abstract class InfoModel
        {
            /// <summary>
            /// 获取或设置单据或页面Id
            /// </summary>
            public string Id { get; set; }
            /// <summary>
            /// 获取或设置一个值，该值用于标记界面上是否已选中该单据或页面
            /// </summary>
            public bool Selected { get; set; }
            /// <summary>
            /// 获取或设置标题
            /// </summary>
            public string Title { get; set; }
        }

        /// <summary>
        /// Each callback receives the AxCell it concerns, so one delegate can serve several open
        /// documents.
        /// </summary>
        public class CellInfoModel : InfoModel
        {
            /// <summary>
            /// 获取或设置单据的内容
            /// </summary>
            public byte[] CellContent { get; set; }
            /// <summary>
            /// 获取或设置操作，该操作用于把单据保存到服务器
            /// </summary>
            public Action<AxCell> SaveAction { get; set; }
            /// <summary>
            /// 获取或设置 单击前操作(双击时先左击再双击)，参数1为单据，参数2为单元格位置
            /// </summary>
            public XAction<AxCell, CellPosition> CellDoubleClickAction { get; set; }
            /// <summary>
            /// 获取或设置 复选框改变后操作，参数1为单据，参数2为单元格位置
            /// </summary>
            public XAction<AxCell, CellPosition> CellCheckboxChangeAction { get; set; }
            /// <summary>
            /// 获取或设置 编辑操作
            /// </summary>
            public Action<AxCell> CellEditAction { get; set; }
            /// <summary>
            /// 获取或设置 键盘按下操作，参数1为单据，参数2包含键盘信息，如是否按下了Ctrl，是否按下了Alt，按下的键等等
            /// </summary>
            public XAction<AxCell, KeyDownEventModel> CellKeyDownAction { get; set; }
        }

        /// <summary>
        /// Carries no byte content.
        /// </summary>
        public class PageInfoModel : InfoModel
        {
            /// <summary>
            /// Plain string; nothing here checks that it is set or well formed.
            /// </summary>
            public string Url { get; set; }
            /// <summary>
            /// 获取或设置用于交互的脚本对象，可以使用该对象在表格嘉宾中完成js脚本操作
            /// </summary>
            public object WebBrowserScriptObject { get; set; }
        }
    }
}
