// Stand-in for the Unity engine (UnityEngine.WWW, WWWForm): real HTTP to loopback addresses and file reads only;
// any other host fails at once, so nothing leaves this machine. A download's assetBundle is read from its bytes
// as the AssetBundle stand-in's list of asset names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		readonly StringBuilder body = new StringBuilder();
		public void AddField(string fieldName, string value)
		{
			if (body.Length > 0) body.Append('&');
			body.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
		}
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
		public Hashtable headers => new Hashtable { { "Content-Type", "application/x-www-form-urlencoded" } };
		public byte[] data => Encoding.UTF8.GetBytes(body.ToString());
	}

	public sealed class WWW : IDisposable
	{
		/// <summary>
		/// Redirects are not followed, so a 3xx answer ends with its status as the error, whereas
		/// Unity's WWW follows them.
		/// </summary>
		static readonly HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false, AllowAutoRedirect = false }) { Timeout = TimeSpan.FromSeconds(60) };
		volatile bool _done;
		byte[] _bytes;
		string _error;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			if (!url.Contains("://") || url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				var path = url.Contains("://") ? new Uri(url).LocalPath : url;
				try { _bytes = File.ReadAllBytes(path); }
				catch (Exception) { _error = "Couldn't open file " + path; }
				_done = true;
				return;
			}
			if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || (uri.Scheme != "http" && uri.Scheme != "https") || !IsLoopback(uri))
			{
				_error = "Could not resolve host: " + (uri?.Host ?? url) + " (no network)";
				_done = true;
				return;
			}
			Task.Run(() => Send(uri, postData, headers));
		}

		static bool IsLoopback(Uri u) => u.Host == "localhost" || (IPAddress.TryParse(u.DnsSafeHost, out var ip) && IPAddress.IsLoopback(ip));

		async Task Send(Uri uri, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				using var req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, uri);
				if (postData != null) req.Content = new ByteArrayContent(postData);
				if (headers != null)
					foreach (var h in headers)
						if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value)) req.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
				using var resp = await http.SendAsync(req).ConfigureAwait(false);
				_bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				if (!resp.IsSuccessStatusCode) _error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
			}
			catch (Exception e) { _error = e.Message; }
			finally { _done = true; }
		}

		public string url { get; }
		public bool isDone => _done;
		/// <summary>
		/// Progress goes from 0 straight to 1, unlike Unity, which reports the fraction done.
		/// </summary>
		public float progress => _done ? 1f : 0f;
		public string error => _done ? _error : null;
		public byte[] bytes => _done && _bytes != null ? _bytes : new byte[0];
		public string text
		{
			get
			{
				var b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}
		AssetBundle _bundle;
		/// <summary>A downloaded bundle: its bytes name its assets, one a line (see AssetBundle).</summary>
		public AssetBundle assetBundle => _bundle ??= _done && _error == null && _bytes != null
			? new AssetBundle(Encoding.UTF8.GetString(_bytes).Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)) : null;
		public Texture2D textureNonReadable
		{
			get
			{
				var t = new Texture2D(2, 2);
				t.LoadImage(bytes);
				return t;
			}
		}
		/// <summary>
		/// The version is ignored and nothing is cached, unlike Unity, which keeps bundles by
		/// version.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
		public void Dispose() { }
	}
}
