// Stand-in for the game's server, which is not rebuilt: a small HTTP server on 127.0.0.1 that speaks the
// game's RPC protocol as RPCService writes and reads it. GET of the root answers 200 (the online check); GET
// <root>reset_player?uid= (the debug panel's reset) deletes that uid's save and install date and answers 200;
// POST <root>rpc/v1 takes the form fields `data` ({"rpc": {name: params}, "payload": {...}}) and `cksum`
// (SHA-1 of pre-salt + data + post-salt), refuses a wrong checksum, and answers
// {"data": "<JSON of {name: result}>", "cksum": ...}. RPCs: `login` (the save last received for the uid,
// else the game's starter save), `config` (the bundled tables whose hash differs from the client's),
// `saveGame` (keeps the save in a folder), `saveNotificationToken` (keeps the push token per uid, in
// NotificationTokens), `social.requestFriendBox` (keeps each friendship-box request's data per uid, in
// FriendBoxRequests); any other RPC answers an empty result. SessionEnded makes every RPC
// answer the session-ended error. It also stands in for the remote asset and bundle hosts (GET <root>assets/<name>
// and <root>bundles/<name> answer the file under that path in the folder it is given, else 404) and the error-log
// host (each POST to <root>logs is kept in Logs with its form fields).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Web;

public class GameServer : IDisposable
{
	private const string PRE_SALT = "PRE_SALT_PLACEHOLDER";
	private const string POST_SALT = "POST_SALT_PLACEHOLDER";

	private readonly HttpListener listener = new HttpListener();
	private readonly string streamingAssets;
	private readonly string saveFolder;
	private readonly string assetFolder;

	public string Url { get; private set; }
	/// <summary>The RPC names received, and the paths (assets/<name>, bundles/<name>) asked for.</summary>
	public readonly List<string> Received = new List<string>();
	/// <summary>The form fields of each error log posted to <root>logs.</summary>
	public readonly List<NameValueCollection> Logs = new List<NameValueCollection>();
	/// <summary>While set, every RPC answers {"error": "ERR_SESS_END"}: the player's session has ended.</summary>
	public volatile bool SessionEnded;
	/// <summary>The push token each uid last sent with saveNotificationToken.</summary>
	public readonly Dictionary<string, string> NotificationTokens = new Dictionary<string, string>();
	/// <summary>The data ({recipient: request}) of each social.requestFriendBox a uid sent.</summary>
	public readonly Dictionary<string, List<JsonObject>> FriendBoxRequests = new Dictionary<string, List<JsonObject>>();

	/// <param name="streamingAssets">the game's StreamingAssets folder (Game.bin, Configs/)</param>
	/// <param name="saveFolder">where saves and install dates are kept, one file per uid</param>
	/// <param name="assetFolder">what the asset and bundle hosts serve: its assets/ and bundles/ folders</param>
	public GameServer(string streamingAssets, string saveFolder, int port = 0, string assetFolder = null)
	{
		this.streamingAssets = streamingAssets;
		this.saveFolder = saveFolder;
		this.assetFolder = assetFolder;
		Directory.CreateDirectory(saveFolder);
		if (port == 0) {
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		Url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(Url);
		listener.Start();
		Task.Run(Serve);
	}

	private async Task Serve()
	{
		while (listener.IsListening) {
			HttpListenerContext ctx;
			try { ctx = await listener.GetContextAsync(); } catch (Exception) { return; }
			try { Handle(ctx); } catch (Exception e) { Reply(ctx, 500, e.Message); }
		}
	}

	private void Handle(HttpListenerContext ctx)
	{
		string path = ctx.Request.Url.AbsolutePath;
		if (ctx.Request.HttpMethod == "GET" && path == "/") {
			Reply(ctx, 200, "ok");
			return;
		}
		if (ctx.Request.HttpMethod == "GET" && path == "/reset_player") {
			string player = ctx.Request.QueryString["uid"] ?? "";
			File.Delete(SaveFile(player));
			File.Delete(Path.Combine(saveFolder, Safe(player) + ".install"));
			Reply(ctx, 200, "ok");
			return;
		}
		if (ctx.Request.HttpMethod == "GET" && (path.StartsWith("/assets/") || path.StartsWith("/bundles/"))) {
			string name = Uri.UnescapeDataString(path.Substring(1));
			lock (Received) Received.Add(name);
			string file = assetFolder == null ? null : Path.Combine(assetFolder, name);
			if (file != null && File.Exists(file)) Reply(ctx, 200, File.ReadAllBytes(file)); else Reply(ctx, 404, "not found");
			return;
		}
		if (ctx.Request.HttpMethod == "POST" && path == "/logs") {
			NameValueCollection fields = HttpUtility.ParseQueryString(new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd());
			lock (Logs) Logs.Add(fields);
			Reply(ctx, 200, "ok");
			return;
		}
		if (ctx.Request.HttpMethod != "POST" || path != "/rpc/v1") {
			Reply(ctx, 404, "not found");
			return;
		}
		string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
		var form = HttpUtility.ParseQueryString(body);
		string data = form["data"];
		if (data == null || form["cksum"] != Checksum(data)) {
			Reply(ctx, 400, "wrong checksum");
			return;
		}
		JsonObject request = JsonNode.Parse(data).AsObject();
		string uid = (string)request["payload"]?["uid"] ?? "";
		JsonObject results = new JsonObject();
		foreach (var rpc in request["rpc"].AsObject()) {
			lock (Received) Received.Add(rpc.Key);
			results[rpc.Key] = SessionEnded ? new JsonObject { ["error"] = "ERR_SESS_END" } : Call(rpc.Key, rpc.Value, uid);
		}
		string answer = results.ToJsonString();
		Reply(ctx, 200, new JsonObject { ["data"] = answer, ["cksum"] = Checksum(answer) }.ToJsonString());
	}

	private JsonNode Call(string name, JsonNode args, string uid)
	{
		switch (name) {
		case "login":
			return Login(uid);
		case "config":
			return Configs(args?["client_configs"] as JsonObject ?? new JsonObject());
		case "saveGame":
			File.WriteAllText(SaveFile(uid), (string)args["data"]);
			return new JsonObject();
		case "saveNotificationToken":
			lock (NotificationTokens) NotificationTokens[uid] = (string)args["token"];
			return new JsonObject();
		case "social.requestFriendBox":
			lock (FriendBoxRequests) {
				if (!FriendBoxRequests.ContainsKey(uid)) FriendBoxRequests[uid] = new List<JsonObject>();
				FriendBoxRequests[uid].Add(args["data"].DeepClone().AsObject());
			}
			return new JsonObject();
		default:
			return new JsonObject();
		}
	}

	private JsonNode Login(string uid)
	{
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		string installFile = Path.Combine(saveFolder, Safe(uid) + ".install");
		if (!File.Exists(installFile)) {
			File.WriteAllText(installFile, now.ToString());
		}
		string saveFile = SaveFile(uid);
		string save;
		long slept = 0;
		if (File.Exists(saveFile)) {
			save = File.ReadAllText(saveFile);
			slept = now - new DateTimeOffset(File.GetLastWriteTimeUtc(saveFile)).ToUnixTimeSeconds();
		} else {
			save = Convert.ToBase64String(File.ReadAllBytes(Path.Combine(streamingAssets, "Game.bin")));
		}
		return new JsonObject {
			["saved_game"] = save,
			["slept_time"] = slept,
			["server_time"] = now,
			["install_date"] = long.Parse(File.ReadAllText(installFile)),
		};
	}

	/// <summary>Bundled tables are named Name-hash.bin; each one the client holds under another hash is sent.</summary>
	private JsonNode Configs(JsonObject clientConfigs)
	{
		JsonObject tables = new JsonObject();
		foreach (string file in Directory.GetFiles(Path.Combine(streamingAssets, "Configs"), "*-*.bin").OrderBy(f => f, StringComparer.Ordinal)) {
			string filename = Path.GetFileName(file);
			int dash = filename.LastIndexOf('-');
			string name = filename.Substring(0, dash);
			string hash = filename.Substring(dash + 1, filename.Length - dash - 5);
			if (!clientConfigs.ContainsKey(name) || (string)clientConfigs[name] == hash) {
				continue;
			}
			tables[name] = new JsonObject { ["filename"] = filename, ["hash"] = hash, ["data"] = File.ReadAllText(file) };
		}
		return tables;
	}

	/// <summary>Where the save last received for uid is kept (base64, as saveGame sent it).</summary>
	public string SaveFile(string uid)
	{
		return Path.Combine(saveFolder, Safe(uid) + ".save");
	}

	private static string Safe(string uid)
	{
		return string.Concat(uid.Select(c => char.IsLetterOrDigit(c) || c == '-' ? c : '_'));
	}

	private static string Checksum(string data)
	{
		byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(PRE_SALT + data + POST_SALT));
		return Convert.ToHexString(hash).ToLowerInvariant();
	}

	private static void Reply(HttpListenerContext ctx, int status, string text)
	{
		Reply(ctx, status, Encoding.UTF8.GetBytes(text));
	}

	private static void Reply(HttpListenerContext ctx, int status, byte[] bytes)
	{
		ctx.Response.StatusCode = status;
		ctx.Response.ContentLength64 = bytes.Length;
		ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
		ctx.Response.Close();
	}

	public void Dispose()
	{
		listener.Close();
	}

	/// <summary>Runs the server alone: GameServer [streamingAssets] [saveFolder] [port] [assetFolder]</summary>
	public static void Main(string[] args)
	{
		string assets = args.Length > 0 ? args[0] : Path.Combine("001_EvnoMex", "StreamingAssets");
		string saves = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "gameserver-saves");
		using (GameServer server = new GameServer(assets, saves, args.Length > 2 ? int.Parse(args[2]) : 0, args.Length > 3 ? args[3] : null)) {
			Console.WriteLine("Game server stand-in at " + server.Url + " (Enter stops it)");
			Console.ReadLine();
		}
	}
}
