/*
 * Prints one decoded image through a PrintDocument, optionally saving a PNG copy first. A
 * PrintContext carries the image, the owning task and a page index. Its handlers are attached to
 * the document's page-settings, print-page and end-print events, which run during Print.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using print_revolution.Properties;
using SuperSocket.WebSocket;

internal sealed partial class PrintImageTask : PrintTaskBase
{
	private sealed partial class PrintContext
	{
		public Image Image;

		public PrintImageTask Owner;

		public int PageIndex;

		public PrintContext()
		{
		}
	}

	public PrintImageTask(string printer_name, WebSocketSession session, bool save_image_flag)
		: base(printer_name, session, save_image_flag)
	{
	}

	public override void PrintStream(Stream stream, PrintJobRequest request)
	{
		PrintContext context = new PrintContext();
		context.Owner = this;
		// GDI+ images need their source stream to stay open while the image is used, so the
		// caller's stream must outlive printing.
		context.Image = Image.FromStream(stream);
		if (this.IsSaveImageEnabled())
		{
			// Names have one-second resolution, so two jobs in the same second target the same
			// file.
			string fileName = System.DateTime.Now.ToString("yyyyMMddHHmmss") + "_0.png";
			string path = Path.Combine(Settings.Default.data_save_folder, fileName);
			context.Image.Save(path);
		}
		context.PageIndex = 0;
		List<List<string>> list = new List<List<string>>();
		for (int i = 0; i < request.pattern_ary.Length; i++)
		{
			list.Add(new List<string>());
		}
		using PrintDocument printDocument = new PrintDocument();
		// Prints without the default progress dialog.
		printDocument.PrintController = new StandardPrintController();
		// An empty name leaves the system default printer selected.
		if (this.GetPrinterName() != string.Empty)
		{
			printDocument.PrinterSettings.PrinterName = this.GetPrinterName();
		}
		printDocument.QueryPageSettings += new QueryPageSettingsEventHandler(context.OnQueryPageSettings);
		printDocument.PrintPage += new PrintPageEventHandler(context.OnPrintPage);
		printDocument.EndPrint += new PrintEventHandler(context.OnEndPrint);
		if (Settings.Default.show_dialog)
		{
			using PrintDialog printDialog = new PrintDialog();
			printDialog.PrinterSettings = printDocument.PrinterSettings;
			// Cancelling the dialog prints nothing. Confirming replaces the document settings with
			// the user's choice.
			if (printDialog.ShowDialog() == DialogResult.OK)
			{
				printDocument.PrinterSettings = printDialog.PrinterSettings;
				printDocument.Print();
			}
		}
		else
		{
			printDocument.Print();
		}
	}
}
