// 返却値のクラス
internal class PrintJobResponse
{
    private string _result;
    private string _detail;
    private PatternResult[] _pattern_result_ary;

    public PrintJobResponse()
    {
    }

    /// <summary>
    /// 処理の結果
    /// </summary>
    /// <value>
    /// The result.
    /// </value>
    public string result
    {
        // Response to a print job; property names form the returned keys.
        get { return _result; }
        set { _result = value; }
    }

    /// <summary>
    /// 処理結果発生原因
    /// </summary>
    /// <value>
    /// The detail.
    /// </value>
    public string detail
    {
        get { return _detail; }
        set { _detail = value; }
    }

    /// <summary>
    /// 複数パターン印刷の場合に返却する。
    /// </summary>
    /// <value>
    /// The pattern_result_ary.
    /// </value>
    public PatternResult[] pattern_result_ary
    {
        // Filled only for multi-pattern printing; otherwise it may stay null.
        get { return _pattern_result_ary; }
        set { _pattern_result_ary = value; }
    }
}
