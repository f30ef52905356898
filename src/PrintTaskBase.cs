using System.IO;
using SuperSocket.WebSocket;

internal abstract class PrintTaskBase
{
	private string printerName;

	private WebSocketSession session;

	private bool enabled;

	public abstract void PrintStream(Stream stream, PrintJobRequest request);

	public PrintTaskBase(string id, WebSocketSession session, bool save_image_flag)
	{
		this.SetPrinterName(id);
		this.SetSession(session);
		this.SetEnabled(save_image_flag);
	}

	public string GetPrinterName()
	{
		return this.printerName;
	}

	public void SetPrinterName(string value)
	{
		this.printerName = value;
	}

	public WebSocketSession GetSession()
	{
		return this.session;
	}

	public void SetSession(WebSocketSession value)
	{
		this.session = value;
	}

	public bool IsEnabled()
	{
		return this.enabled;
	}

	public void SetEnabled(bool value)
	{
		this.enabled = value;
	}
}
