/*
 * Base for print tasks that holds a printer name, a WebSocket session and a save-image flag. The
 * constructor stores all three through their setters, and subclasses implement PrintStream to
 * print from a stream for a given request. The accessors read and write the fields without any
 * checks.
 */
using System.IO;
using SuperSocket.WebSocket;

internal abstract class PrintTaskBase
{
	private string printerName;

	private WebSocketSession session;

	private bool saveImageEnabled;

	public abstract void PrintStream(Stream stream, PrintJobRequest request);

	public PrintTaskBase(string printer_name, WebSocketSession session, bool save_image_flag)
	{
		this.SetPrinterName(printer_name);
		this.SetSession(session);
		this.SetSaveImageEnabled(save_image_flag);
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

	public bool IsSaveImageEnabled()
	{
		return this.saveImageEnabled;
	}

	public void SetSaveImageEnabled(bool value)
	{
		this.saveImageEnabled = value;
	}
}
