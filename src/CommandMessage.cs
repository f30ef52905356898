// 返却値のクラス
internal class CommandMessage
{
    private string _command;
    private string _message;

    public CommandMessage()
    {
    }

    /// <summary>
    /// 制御コマンド
    /// </summary>
    /// <value>
    /// The command.
    /// </value>
    public string command
    {
        // Command and message pair; property names are the wire keys.
        get { return _command; }
        set { _command = value; }
    }

    /// <summary>
    /// メッセージ
    /// </summary>
    /// <value>
    /// The message.
    /// </value>
    public string message
    {
        get { return _message; }
        set { _message = value; }
    }
}
