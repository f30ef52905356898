// 印刷結果のクラス
internal class PatternResult
{
    private string[] _result_ary;

    public PatternResult()
    {
    }

    /// <summary>
    /// パターン印刷の処理の結果
    /// </summary>
    /// <value>
    /// The result_ary.
    /// </value>
    public string[] result_ary
    {
        // Results of one pattern print, one string per outcome.
        get { return _result_ary; }
        set { _result_ary = value; }
    }
}
