/*
 * Starts the print server once for the test class with a self-signed certificate made by openssl,
 * then sends print requests to it over a TLS WebSocket. One test sends a small PNG to the printer
 * named PDF and expects an OK answer, a kept copy in the data folder and a new file in the user's
 * PDF folder. The other sends invalid base64 and expects an NG answer and a report notice in the
 * log.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using print_revolution.Properties;
using WebSocketSharp;
using Xunit;

public class PrintServerTests : IClassFixture<PrintServerTests.ServerBehindLicence>
{
    /// <summary>
    /// Starts the print server as the licence flow does once it has passed, with a self-signed certificate.
    /// </summary>
    public class ServerBehindLicence
    {
        public ServerBehindLicence()
        {
            // The temp file name is the base for the key, the crt, the data folder and the PKCS#12
            // file, which is written at the path itself.
            string path = Path.GetTempFileName();
            // -legacy selects the older PKCS#12 encryption that OpenSSL 3 no longer uses by
            // default; the password matches Header below.
            Process.Start("sh", "-c \"openssl req -x509 -newkey rsa:2048 -nodes -subj /CN=localhost -days 30 -keyout " + path + ".key -out " + path + ".crt 2> /dev/null"
                + " && openssl pkcs12 -export -legacy -in " + path + ".crt -inkey " + path + ".key -out " + path + " -passout pass:secret 2> /dev/null\"").WaitForExit();
            // Set through the indexer because the property has no setter; an existing folder makes
            // the server keep the print data.
            Settings.Default["data_save_folder"] = Directory.CreateDirectory(path + ".data").FullName;
            AppState.StartServer(new CertificateData { FilePath = path, Header = "secret" });
        }
    }

    static string Send(string request)
    {
        using (WebSocket client = new WebSocket("wss://localhost:" + Settings.Default.server_port + "/"))
        {
            string answer = null;
            ManualResetEvent answered = new ManualResetEvent(false);
            // Accepts any server certificate, since this one is self-signed.
            client.SslConfiguration.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            client.OnMessage += (sender, e) => { answer = e.Data; answered.Set(); };
            client.Connect();
            client.Send(request);
            // With no answer within 30 s, null is returned and the caller's assertions fail.
            answered.WaitOne(TimeSpan.FromSeconds(30));
            return answer;
        }
    }

    [Fact]
    public void PngIsPrintedOnTheNamedPrinterKeptAndAnsweredOk()
    {
        string pdf_folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        int pdfs = Directory.Exists(pdf_folder) ? Directory.GetFiles(pdf_folder).Length : 0;
        MemoryStream png = new MemoryStream();
        using (Bitmap image = new Bitmap(60, 30))
        {
            Graphics.FromImage(image).FillRectangle(Brushes.Black, 10, 10, 40, 10);
            image.Save(png, ImageFormat.Png);
        }

        // No data_format is given, so data is decoded as base64.
        string answer = Send("{\"data\":\"" + Convert.ToBase64String(png.ToArray()) + "\",\"printer_code\":\"PDF\",\"pattern_ary\":[]}");

        // The whole answer string is compared, so the field order and null fields of
        // PrintJobResponse matter.
        Assert.Equal("{\"result\":\"OK\",\"detail\":null,\"pattern_result_ary\":null}", answer);
        Assert.Single(Directory.GetFiles(Settings.Default.data_save_folder, "*_0.png"));
        // Printing finishes asynchronously, so this polls up to 60 × 500 ms = 30 s for the file
        // count to rise.
        for (int i = 0; i < 60 && (!Directory.Exists(pdf_folder) || Directory.GetFiles(pdf_folder).Length == pdfs); i++)
        {
            Thread.Sleep(500);
        }
        Assert.Equal(pdfs + 1, Directory.GetFiles(pdf_folder).Length);
    }

    [Fact]
    public void RequestThatFailsIsAnsweredNgWithItsReasonAndReported()
    {
        int start = AppState.output_message_list.Count;

        // "not base64!" makes Convert.FromBase64String throw, which takes the NG path.
        string answer = Send("{\"data\":\"not base64!\",\"printer_code\":\"PDF\",\"pattern_ary\":[]}");

        Assert.StartsWith("{\"result\":\"NG\",\"detail\":\"", answer);
        // The report notice is logged only after the NG answer is sent, so this waits up to 20 ×
        // 500 ms = 10 s.
        for (int i = 0; i < 20 && !AppState.output_message_list.Skip(start).Contains("例外情報を送信しました"); i++)
        {
            Thread.Sleep(500);
        }
        Assert.Contains("例外情報を送信しました", AppState.output_message_list.Skip(start));
    }
}
