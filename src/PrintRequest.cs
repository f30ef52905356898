// 返却値のクラス
class PrintRequest
{
    /// <summary>
    /// BPAC でのテンプレートを Base64 でエンコードしたもの
    /// </summary>
    private string _template_base64;

    /// <summary>
    /// 印刷データ
    /// </summary>
    private PrintDataItem[] _print_data_ary;

    /// <summary>
    /// 返却値のクラス
    /// </summary>
    public PrintRequest()
    {

    }

    /// <summary>
    /// BPAC でのテンプレートを Base64 でエンコードしたもの
    /// </summary>
    /// <value>
    /// The template_base64.
    /// </value>
    public string template_base64
    {
        // Request to print a b-PAC template together with per-field data; mapped by property name,
        // so names must stay snake_case.
        get { return _template_base64; }
        set { _template_base64 = value; }
    }

    /// <summary>
    /// 印刷データ
    /// </summary>
    /// <value>
    /// The print_data_ary.
    /// </value>
    public PrintDataItem[] print_data_ary
    {
        // One entry per field to fill; may be null if the sender omits it.
        get { return _print_data_ary; }
        set { _print_data_ary = value; }
    }
}
