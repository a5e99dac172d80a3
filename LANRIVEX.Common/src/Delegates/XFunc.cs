namespace LANRIVEX.Common.Delegates
{
    /// <summary>
    /// 无参数、有返回值的委托
    /// </summary>
    public delegate TResult XFunc<TResult>();

    /// <summary>
    /// 一个参数、有返回值的委托（返回类型在前）
    /// </summary>
    public delegate TResult XFunc<TResult, T1>(T1 arg);

    /// <summary>
    /// 无参数、无返回值的委托
    /// </summary>
    public delegate void XAction();

    /// <summary>
    /// 两个参数、无返回值的委托
    /// </summary>
    public delegate void XAction<T1, T2>(T1 arg1, T2 arg2);
}
