namespace AxCELL50Lib {
    /// <summary>
    /// Each delegate below sets the signature a handler method must match: an object sender first,
    /// then an argument object whose type pairs one-to-one with the delegate by name, in the usual
    /// .NET event-handler pattern.
    /// </summary>
    public delegate void _DCell2000Events_KeyUpEventHandler(object sender, _DCell2000Events_KeyUpEvent e);
    public delegate void _DCell2000Events_KeyDownEventHandler(object sender, _DCell2000Events_KeyDownEvent e);
    public delegate void _DCell2000Events_SelChangedEventHandler(object sender, _DCell2000Events_SelChangedEvent e);
    public delegate void _DCell2000Events_MouseLClickEventHandler(object sender, _DCell2000Events_MouseLClickEvent e);
    public delegate void _DCell2000Events_TopRowChangeEventHandler(object sender, _DCell2000Events_TopRowChangeEvent e);
    public delegate void _DCell2000Events_LeftColChangeEventHandler(object sender, _DCell2000Events_LeftColChangeEvent e);
    public delegate void _DCell2000Events_SheetChangedEventHandler(object sender, _DCell2000Events_SheetChangedEvent e);
    /// <summary>
    /// KeyDown2EventHandler is a separate type from KeyDownEventHandler, so an instance of one
    /// cannot be stored in a variable of the other even though both have the same shape. Bridging
    /// them needs a new delegate, such as one built from existing.Invoke.
    /// </summary>
    public delegate void _DCell2000Events_KeyDown2EventHandler(object sender, _DCell2000Events_KeyDown2Event e);
    public delegate void _DCell2000Events_MouseDClickEventHandler(object sender, _DCell2000Events_MouseDClickEvent e);
    public delegate void _DCell2000Events_MouseRClickEventHandler(object sender, _DCell2000Events_MouseRClickEvent e);
    public delegate void _DCell2000Events_MouseMovingEventHandler(object sender, _DCell2000Events_MouseMovingEvent e);
    public delegate void _DCell2000Events_PagesetFinishEventHandler(object sender, _DCell2000Events_PagesetFinishEvent e);
    public delegate void _DCell2000Events_StartPrintDocEventHandler(object sender, _DCell2000Events_StartPrintDocEvent e);
    /// <summary>
    /// Delegates are multicast. When several handlers are combined with +=, invoking the delegate
    /// calls them one after another in the order they were added. The void return means no result
    /// from any handler is collected.
    /// </summary>
    public delegate void _DCell2000Events_OnBeforePrintOnePageEventHandler(object sender, _DCell2000Events_OnBeforePrintOnePageEvent e);
    public delegate void _DCell2000Events_PrintFromPreviewEventHandler(object sender, _DCell2000Events_PrintFromPreviewEvent e);
    public delegate void _DCell2000Events_OnCopyEventHandler(object sender, _DCell2000Events_OnCopyEvent e);
    public delegate void _DCell2000Events_OnPasteEventHandler(object sender, _DCell2000Events_OnPasteEvent e);
    public delegate void _DCell2000Events_OnCutEventHandler(object sender, _DCell2000Events_OnCutEvent e);
    /// <summary>
    /// Invoking this delegate runs each handler synchronously on the caller's thread, so a slow
    /// handler delays whatever code raised the call.
    /// </summary>
    public delegate void _DCell2000Events_OnDrawCellEventHandler(object sender, _DCell2000Events_OnDrawCellEvent e);
    public delegate void _DCell2000Events_OnCharEventHandler(object sender, _DCell2000Events_OnCharEvent e);
    public delegate void _DCell2000Events_MenuStartEventHandler(object sender, _DCell2000Events_MenuStartEvent e);
    public delegate void _DCell2000Events_MenuCommandEventHandler(object sender, _DCell2000Events_MenuCommandEvent e);
    public delegate void _DCell2000Events_StartExtendEventHandler(object sender, _DCell2000Events_StartExtendEvent e);
    /// <summary>
    /// InputCellFormula and InputFormula (below) are unrelated delegate types with different
    /// argument types, so a handler written for one does not bind to the other.
    /// </summary>
    public delegate void _DCell2000Events_InputCellFormulaEventHandler(object sender, _DCell2000Events_InputCellFormulaEvent e);
    public delegate void _DCell2000Events_FormulaEditEventHandler(object sender, _DCell2000Events_FormulaEditEvent e);
    public delegate void _DCell2000Events_FuncGuideEventHandler(object sender, _DCell2000Events_FuncGuideEvent e);
    public delegate void _DCell2000Events_QueryFuncGuideEventHandler(object sender, _DCell2000Events_QueryFuncGuideEvent e);
    public delegate void _DCell2000Events_InputFormulaEventHandler(object sender, _DCell2000Events_InputFormulaEvent e);
    public delegate void _DCell2000Events_SpinCellScrolledEventHandler(object sender, _DCell2000Events_SpinCellScrolledEvent e);
    public delegate void _DCell2000Events_RadioCellChangedEventHandler(object sender, _DCell2000Events_RadioCellChangedEvent e);
    public delegate void _DCell2000Events_OnEventEventHandler(object sender, _DCell2000Events_OnEventEvent e);
    public delegate void _DCell2000Events_OnAddFloatImageEventHandler(object sender, _DCell2000Events_OnAddFloatImageEvent e);
    public delegate void _DCell2000Events_OnSelectFloatImageEventHandler(object sender, _DCell2000Events_OnSelectFloatImageEvent e);
    /// <summary>
    /// Removing a handler with -= takes out the last matching entry in the invocation list.
    /// Removing one that was never added leaves the list unchanged, and removing the only handler
    /// leaves the delegate null.
    /// </summary>
    public delegate void _DCell2000Events_OnDelFloatImageEventHandler(object sender, _DCell2000Events_OnDelFloatImageEvent e);
}
