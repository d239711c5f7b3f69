// Stand-in for Unity's WWW: it is not Unity. It downloads http and https in the background and reads
// file:// URLs at once. There is no image decoder here: LoadImageIntoTexture leaves the texture as it is.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static HttpClient client = new HttpClient ();
		Task<byte[]> download;
		byte[] bytes;
		string failure;

		public WWW (string url) {
			if (!url.StartsWith ("file://")) { download = client.GetByteArrayAsync (url); return; }
			try { bytes = File.ReadAllBytes (new Uri (url).LocalPath); }
			catch (Exception e) { failure = e.Message; }
		}

		public bool isDone { get { return download == null || download.IsCompleted; } }
		public string error { get { return download != null && download.IsFaulted ? download.Exception.InnerException.Message : failure; } }
		public string text { get { return Encoding.UTF8.GetString (download != null ? download.Result : bytes); } }
		public void LoadImageIntoTexture (Texture2D tex) { }
	}
}
