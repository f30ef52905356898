// 印刷データのクラス
internal class PrintDataItem
{
    private string _field;
    private string _data;
    private string _printer_code;

    public PrintDataItem()
    {
    }

    /// <summary>
    /// 印刷データの出力先フィールド
    /// </summary>
    /// <value>
    /// The field.
    /// </value>
    public string field
    {
        // Names the template field that receives data.
        get { return _field; }
        set { _field = value; }
    }

    /// <summary>
    /// 印刷データの該当部分への出力内容
    /// </summary>
    /// <value>
    /// The data.
    /// </value>
    public string data
    {
        get { return _data; }
        set { _data = value; }
    }

    /// <summary>
    /// プリンタ機種
    /// </summary>
    /// <value>
    /// The printer_code.
    /// </value>
    public string printer_code
    {
        // Printer model per item, separate from the one in PrintJobRequest.
        get { return _printer_code; }
        set { _printer_code = value; }
    }
}
