/*
 * Talks to a fixed license host over HTTPS and keeps an AES-encrypted certificate file beside the
 * executable. Both online checks post the first MAC address and a registry value as form fields,
 * and they succeed only on an exact SUCCESS body. DownloadCertificate fetches the certificate with
 * those identifiers plus a machine id. LoadCertificateData later decrypts that file, keyed by the
 * same registry value. Expiry strings are compared as yyyy-MM-dd dates against the local clock.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using System.Windows.Forms;
using print_revolution.Properties;

internal sealed class LicenseManager
{
	private string helloUrl;

	private string loginUrl;

	private string downloadCertUrl;

	/// <summary>
	/// Passed to AuthenticateAsClient, so the server certificate must be issued for this host name
	/// or the handshake fails.
	/// </summary>
	private string authServer;

	public LicenseManager()
	{
		this.helloUrl = "https://license.example/hello";
		this.loginUrl = "https://license.example/login";
		this.downloadCertUrl = "https://license.example/download_cert";
		this.authServer = "license.example";
	}

	/// <summary>
	/// Accepts only when the platform reports no policy errors, so a name mismatch or an untrusted
	/// chain makes authentication throw.
	/// </summary>
	private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
	{
		return sslPolicyErrors == SslPolicyErrors.None;
	}

	/// <summary>
	/// Returns nothing and reports failure only by throwing, for example on an unparsable address,
	/// a refused connection or a rejected certificate.
	/// </summary>
	public void TestSslConnection(int port)
	{
		AppState.WriteLog("通信開始");
		using (TcpClient tcpClient = new TcpClient())
		{
			// Parse accepts only a literal IP address and throws on a host name.
			IPAddress address = IPAddress.Parse(Settings.Default.ssl_test_address);
			tcpClient.Connect(new IPEndPoint(address, port));
			using (SslStream sslStream = new SslStream(tcpClient.GetStream(), leaveInnerStreamOpen: false, ValidateServerCertificate))
			{
				sslStream.AuthenticateAsClient(this.authServer);
			}
		}
	}

	/// <summary>
	/// The parsed date is midnight. With now at 10:00 on the 1st, an expiry of the 4th is earlier
	/// than 10:00 on the 4th and gives false, while the 5th gives true. Unparsable input also gives
	/// false.
	/// </summary>
	public bool HasThreeDaysRemaining(string expiration_date)
	{
		string format = "yyyy-MM-dd";
		DateTimeStyles none = DateTimeStyles.None;
		if (!DateTime.TryParseExact(expiration_date, format, CultureInfo.CurrentCulture, none, out var result))
		{
			return false;
		}
		if (result >= DateTime.Now.AddDays(3.0))
		{
			return true;
		}
		AppState.WriteLog("Cert有効期限未到達");
		return false;
	}

	/// <summary>
	/// An expiry equal to today's date is midnight, which is already earlier than DateTime.Now
	/// during the day, so it returns false on that day.
	/// </summary>
	public bool IsCurrentlyValid(string expiration_date)
	{
		AppState.WriteLog("Cert期限チェック");
		string format = "yyyy-MM-dd";
		DateTimeStyles none = DateTimeStyles.None;
		if (!DateTime.TryParseExact(expiration_date, format, CultureInfo.CurrentCulture, none, out var result))
		{
			return false;
		}
		if (result >= DateTime.Now)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Network and HTTP errors surface as exceptions from GetRequestStream or GetResponse rather
	/// than as false.
	/// </summary>
	public bool VerifyOnline(string hello_url)
	{
		AppState.WriteLog("認証送信");
		string client_id = ReportSender.GetFirstMacAddress();
		string client_key = ReportSender.ReadRegistryValue();
		Encoding encoding = Encoding.GetEncoding("UTF-8");
		string s = "client_id=" + HttpUtility.UrlEncode(client_id, encoding) + "&client_key=" + HttpUtility.UrlEncode(client_key, encoding) + "&hello_url=" + HttpUtility.UrlEncode(hello_url, encoding);
		byte[] bytes = Encoding.ASCII.GetBytes(s);
		ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
		// The seconds timestamp makes calls in different seconds use different URLs.
		WebRequest webRequest = WebRequest.Create(this.loginUrl + "?cache_timestamp=" + System.DateTime.Now.ToString("yyyyMMddHHmmss"));
		webRequest.Method = "POST";
		webRequest.ContentType = "application/x-www-form-urlencoded";
		webRequest.ContentLength = bytes.Length;
		using (Stream stream = webRequest.GetRequestStream())
		{
			stream.Write(bytes, 0, bytes.Length);
		}
		Stream responseStream = webRequest.GetResponse().GetResponseStream();
		string text = "";
		using (StreamReader streamReader = new StreamReader(responseStream, encoding))
		{
			text = streamReader.ReadToEnd();
		}
		// Exact, case-sensitive match, so a trailing newline gives false.
		return text == "SUCCESS";
	}

	public void DeleteCertificateFile()
	{
		AppState.WriteLog("Cert削除開始");
		File.Delete(Path.Combine(Application.StartupPath, Settings.Default.cert_file_path));
	}

	/// <summary>
	/// Overwrites the certificate file with the raw response bytes, whatever they are.
	/// LoadCertificateData reads the same path.
	/// </summary>
	public void DownloadCertificate(string machine_id)
	{
		AppState.WriteLog("Cert新規取得開始");
		string value = ReportSender.GetFirstMacAddress();
		string value2 = ReportSender.ReadRegistryValue();
		string requestUriString = this.downloadCertUrl + "?cache_timestamp=" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
		string text = Path.Combine(Application.StartupPath, Settings.Default.cert_file_path);
		ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
		WebClient webClient = new WebClient();
		NameValueCollection nameValueCollection = new NameValueCollection();
		nameValueCollection.Add("machine_type", "00");
		nameValueCollection.Add("machine_id", machine_id);
		nameValueCollection.Add("client_id", value);
		nameValueCollection.Add("client_key", value2);
		byte[] bytes = webClient.UploadValues(requestUriString, nameValueCollection);
		File.WriteAllBytes(text, bytes);
	}

	/// <summary>
	/// The first 14 decrypted bytes become Header. Bytes from offset 100 onward go to a new temp
	/// file named in FilePath, and bytes 14 to 99 are dropped. An empty file returns an object with
	/// neither field set, and a missing file makes ReadAllBytes throw.
	/// </summary>
	public CertificateData LoadCertificateData()
	{
		AppState.WriteLog("Cert取得確認開始");
		string value = ReportSender.ReadRegistryValue();
		string text = Path.Combine(Application.StartupPath, Settings.Default.cert_file_path);
		byte[] array = File.ReadAllBytes(text);
		CertificateData certificateData = new CertificateData();
		if (array.Length != 0)
		{
			byte[] bytes = DecryptCertificate(array, value);
			string @string = Encoding.UTF8.GetString(bytes.Take(14).ToArray());
			byte[] bytes2 = bytes.Skip(100).ToArray();
			// Creates a new file on every call, and nothing here deletes it.
			string fileName = Path.GetTempFileName();
			File.WriteAllBytes(fileName, bytes2);
			certificateData.FilePath = fileName;
			certificateData.Header = @string;
		}
		return certificateData;
	}

	/// <summary>
	/// Same request as VerifyOnline, but posted to helloUrl.
	/// </summary>
	public bool VerifyOnlineFallback(string certUrl)
	{
		AppState.WriteLog("Status更新");
		string client_id = ReportSender.GetFirstMacAddress();
		string client_key = ReportSender.ReadRegistryValue();
		Encoding encoding = Encoding.GetEncoding("UTF-8");
		string s = "client_id=" + HttpUtility.UrlEncode(client_id, encoding) + "&client_key=" + HttpUtility.UrlEncode(client_key, encoding) + "&hello_url=" + HttpUtility.UrlEncode(certUrl, encoding);
		byte[] bytes = Encoding.ASCII.GetBytes(s);
		ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
		WebRequest webRequest = WebRequest.Create(this.helloUrl + "?cache_timestamp=" + System.DateTime.Now.ToString("yyyyMMddHHmmss"));
		webRequest.Method = "POST";
		webRequest.ContentType = "application/x-www-form-urlencoded";
		webRequest.ContentLength = bytes.Length;
		using (Stream stream = webRequest.GetRequestStream())
		{
			stream.Write(bytes, 0, bytes.Length);
		}
		Stream responseStream = webRequest.GetResponse().GetResponseStream();
		string text = "";
		using (StreamReader streamReader = new StreamReader(responseStream, encoding))
		{
			text = streamReader.ReadToEnd();
		}
		return text == "SUCCESS";
	}

	/// <summary>
	/// The key is the first 16 UTF-8 bytes of str, zero-filled when shorter. For "abc" that is 61
	/// 62 63 followed by 13 zero bytes, and longer values are cut at 16 bytes. A wrong key usually
	/// throws CryptographicException during padding removal.
	/// </summary>
	private static byte[] DecryptCertificate(byte[] rawArray, string str)
	{
		using (AesManaged aesManaged = new AesManaged())
		{
			aesManaged.BlockSize = 128;
			aesManaged.KeySize = 128;
			aesManaged.Mode = CipherMode.CBC;
			aesManaged.Padding = PaddingMode.PKCS7;
			byte[] array = new byte[16];
			byte[] bytes = Encoding.UTF8.GetBytes(str);
			for (int i = 0; i < array.Length; i++)
			{
				if (i < bytes.Length)
				{
					array[i] = bytes[i];
				}
				else
				{
					array[i] = 0;
				}
			}
			aesManaged.Key = array;
			// A fixed 16-byte IV, matching the 128-bit block size.
			aesManaged.IV = Encoding.UTF8.GetBytes("RandomInitVector");
			ICryptoTransform transform = aesManaged.CreateDecryptor(aesManaged.Key, aesManaged.IV);
			return transform.TransformFinalBlock(rawArray, 0, rawArray.Length);
		}
	}
}
