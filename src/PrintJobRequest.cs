// 印刷で使うクラス
internal class PrintJobRequest
{
    private string _data;
    private string _data_kind;
    private string _data_format;
    private string _cookie;
    private string _printer_code;
    private string[] _pattern_ary;
    private string _request_body;

    public PrintJobRequest()
    {
    }

    /// <summary>
    /// 印刷内容
    /// </summary>
    /// <value>
    /// The data.
    /// </value>
    public string data
    {
        // Interpretation depends on data_format and data_kind.
        get { return _data; }
        set { _data = value; }
    }

    /// <summary>
    /// BPAC でのテンプレートの種類
    /// </summary>
    /// <value>
    /// The data_kind.
    /// </value>
    public string data_kind
    {
        get { return _data_kind; }
        set { _data_kind = value; }
    }

    /// <summary>
    /// BPAC でのテンプレートのファイルフォーマット
    /// </summary>
    /// <value>
    /// The data_format.
    /// </value>
    public string data_format
    {
        // When this says url, cookie carries the session ID used for the download; when html,
        // request_body is used.
        get { return _data_format; }
        set { _data_format = value; }
    }

    /// <summary>
    /// data_format が url で記載された場合、
    /// ダウンロード時にセッションを引き継ぐために必要なセッションIDを記載。
    /// </summary>
    /// <value>
    /// The cookie.
    /// </value>
    public string cookie
    {
        // Only meaningful together with a url data_format.
        get { return _cookie; }
        set { _cookie = value; }
    }

    /// <summary>
    /// プリンタ機種
    /// </summary>
    /// <value>
    /// The printer_code.
    /// </value>
    public string printer_code
    {
        get { return _printer_code; }
        set { _printer_code = value; }
    }

    /// <summary>
    /// data_kind が pattern の場合に、照合対象パターンを格納する。
    /// </summary>
    /// <value>
    /// The pattern_ary.
    /// </value>
    public string[] pattern_ary
    {
        // Used only when data_kind is pattern; results come back in
        // PrintJobResponse.pattern_result_ary.
        get { return _pattern_ary; }
        set { _pattern_ary = value; }
    }

    /// <summary>
    /// data_format が html の場合の、 リクエストボディ
    /// </summary>
    /// <value>
    /// The request_body.
    /// </value>
    public string request_body
    {
        // Only meaningful together with an html data_format.
        get { return _request_body; }
        set { _request_body = value; }
    }
}
