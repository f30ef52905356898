/*
 * Print-document event handlers for one image job. Margins are zeroed, the image is drawn scaled
 * to fit while keeping its aspect ratio, and at the end an OK answer goes to the requesting
 * session and the image is disposed.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Web.Script.Serialization;

internal sealed partial class PrintImageTask
{
	private sealed partial class PrintContext
	{
		public void OnQueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{
			e.PageSettings.Margins = new Margins(0, 0, 0, 0);
		}

		public void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			Rectangle bounds = e.MarginBounds;
			// Example: a 60x30 image in 800x1100 bounds gives min(13.33, 36.67) = 13.33, so it is
			// drawn 800x400 at the top left.
			float scale = System.Math.Min((float)bounds.Width / this.Image.Width, (float)bounds.Height / this.Image.Height);
			e.Graphics.DrawImage(this.Image, bounds.X, bounds.Y, this.Image.Width * scale, this.Image.Height * scale);
			this.PageIndex++;
			// Each image is printed on exactly one page.
			e.HasMorePages = false;
		}

		public void OnEndPrint(object sender, PrintEventArgs e)
		{
			PrintJobResponse response = new PrintJobResponse();
			response.result = "OK";
			this.Owner.GetSession().Send(new JavaScriptSerializer().Serialize(response));
			this.Image.Dispose();
		}
	}
}
