// 替身说明：COM 表格控件事件参数类的替身（见 AxCell.cs 开头）。只带调用方读取的字段。
namespace AxCELL50Lib
{
    public class _DCell2000Events_SheetChangedEvent
    {
        public int newsheet;
        public int oldsheet;

        public _DCell2000Events_SheetChangedEvent(int newsheet, int oldsheet)
        {
            this.newsheet = newsheet;
            this.oldsheet = oldsheet;
        }
    }

    public class _DCell2000Events_CheckCellChangedEvent
    {
        public int col;
        public int row;

        public _DCell2000Events_CheckCellChangedEvent(int col, int row)
        {
            this.col = col;
            this.row = row;
        }
    }

    public class _DCell2000Events_MouseDClickEvent
    {
        public int col;
        public int row;

        public _DCell2000Events_MouseDClickEvent(int col, int row)
        {
            this.col = col;
            this.row = row;
        }
    }

    /// <summary>
    /// keycode 为虚拟键码，shift 为控制键标志：1 Shift，2 Ctrl，4 Alt
    /// </summary>
    public class _DCell2000Events_KeyDownEvent
    {
        public int keycode;
        public int shift;

        public _DCell2000Events_KeyDownEvent(int keycode, int shift)
        {
            this.keycode = keycode;
            this.shift = shift;
        }
    }

    /// <summary>
    /// These classes carry no fields in this stub, whereas event classes generated by the .NET
    /// ActiveX importer hold one public field per event argument.
    /// </summary>
    public class _DCell2000Events_SelChangedEvent { }
    public class _DCell2000Events_MouseLClickEvent { }
    public class _DCell2000Events_EditFinishEvent { }
    public class _DCell2000Events_AllowMoveEvent { }
    public class _DCell2000Events_FormulaEditEvent { }
    public class _DCell2000Events_FuncGuideEvent { }
    public class _DCell2000Events_InputCellFormulaEvent { }
    public class _DCell2000Events_InputFormulaEvent { }
    public class _DCell2000Events_KeyDown2Event { }
    public class _DCell2000Events_KeyUpEvent { }
    public class _DCell2000Events_LeftColChangeEvent { }
    public class _DCell2000Events_MenuCommandEvent { }
    public class _DCell2000Events_MenuStartEvent { }
    public class _DCell2000Events_MouseMovingEvent { }
    public class _DCell2000Events_MouseRClickEvent { }
    public class _DCell2000Events_OnAddFloatImageEvent { }
    public class _DCell2000Events_OnBeforePrintOnePageEvent { }
    public class _DCell2000Events_OnCharEvent { }
    public class _DCell2000Events_OnCopyEvent { }
    public class _DCell2000Events_OnCutEvent { }
    public class _DCell2000Events_OnDelFloatImageEvent { }
    public class _DCell2000Events_OnDrawCellEvent { }
    public class _DCell2000Events_OnEventEvent { }
    public class _DCell2000Events_OnPasteEvent { }
    public class _DCell2000Events_OnSelectFloatImageEvent { }
    public class _DCell2000Events_PagesetFinishEvent { }
    public class _DCell2000Events_PrintFromPreviewEvent { }
    public class _DCell2000Events_QueryFuncGuideEvent { }
    public class _DCell2000Events_RadioCellChangedEvent { }
    public class _DCell2000Events_SpinCellScrolledEvent { }
    public class _DCell2000Events_StartExtendEvent { }
    public class _DCell2000Events_StartPrintDocEvent { }
    public class _DCell2000Events_TopRowChangeEvent { }
}
