// Stands in for UnityEngine.WWW and UnityEngine.Networking (UnityWebRequest, DownloadHandler): file:// URLs are read from disk, others fetched with HttpClient; with the network off only files answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using StandIn;

namespace StandIn
{
	internal sealed class Fetched
	{
		public long code;
		public byte[] data = new byte[0];
		public string error;
	}

	internal static class Fetcher
	{
		static readonly HttpClient client = new HttpClient();

		internal static Task<Fetched> Start(string url, string method, Dictionary<string, string> headers, byte[] body)
		{
			if (url.StartsWith("file://"))
			{
				Fetched f = new Fetched();
				string path = Uri.UnescapeDataString(url.Substring("file://".Length));
				if (File.Exists(path)) f.data = File.ReadAllBytes(path);
				else f.error = "Cannot connect to destination host";
				return Task.FromResult(f);
			}
			if (!UnityEngine.Application.reachable)
			{
				Fetched f = new Fetched();
				f.error = "Cannot resolve destination host";
				return Task.FromResult(f);
			}
			// Fetched at once (the addresses are on this machine), so that a run does not depend on real time.
			Task<Fetched> fetch = Task.Run(async () =>
			{
				Fetched f = new Fetched();
				try
				{
					HttpRequestMessage req = new HttpRequestMessage(new HttpMethod(method), url);
					if (body != null) req.Content = new ByteArrayContent(body);
					if (headers != null)
						foreach (KeyValuePair<string, string> h in headers)
							if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
								req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					HttpResponseMessage resp = await client.SendAsync(req);
					f.code = (long)resp.StatusCode;
					f.data = await resp.Content.ReadAsByteArrayAsync();
					if (f.code >= 400) f.error = "HTTP/1.1 " + f.code + " " + resp.ReasonPhrase;
				}
				catch (Exception)
				{
					// Unity's wording for a request that reached no server.
					f.error = "Cannot connect to destination host";
				}
				return f;
			});
			fetch.Wait();
			return fetch;
		}
	}
}

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		// A download takes a frame per ChunkBytes received, so progress rises as in Unity; an error answers at once.
		const int ChunkBytes = 128;
		readonly Task<Fetched> task;
		readonly string address;
		int startFrame;

		public WWW(string url)
		{
			address = url;
			startFrame = Time.frameCount;
			task = Fetcher.Start(url, "GET", null, null);
		}

		int Frames { get { return task.Result.error != null ? 0 : System.Math.Max(1, (task.Result.data.Length + ChunkBytes - 1) / ChunkBytes); } }
		int FramesRun { get { if (Time.frameCount < startFrame) startFrame = Time.frameCount; return Time.frameCount - startFrame; } }

		public string url { get { return address; } }
		public bool isDone { get { return task.IsCompleted && FramesRun >= Frames; } }
		public float progress { get { return !task.IsCompleted ? 0f : Frames == 0 ? 1f : System.Math.Min(1f, (float)FramesRun / Frames); } }
		public string error { get { return isDone ? task.Result.error : null; } }
		public byte[] bytes { get { return isDone ? task.Result.data : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { Texture2D t = new Texture2D(8, 8); t.name = address; return t; } }
		public override bool keepWaiting { get { return !isDone; } }
		public void Dispose() { }
	}
}

namespace UnityEngine.Networking
{
	public class DownloadHandler : IDisposable
	{
		internal byte[] received = new byte[0];
		public byte[] data { get { return received; } }
		public string text { get { return Encoding.UTF8.GetString(received); } }
		public void Dispose() { }
	}

	public sealed class DownloadHandlerBuffer : DownloadHandler { }

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		internal UnityWebRequest request;
		public UnityWebRequest webRequest { get { return request; } }
		internal override void Poll()
		{
			if (!done && request.Finish()) Complete();
		}
	}

	public class UnityWebRequest : IDisposable
	{
		public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }

		readonly Dictionary<string, string> headers = new Dictionary<string, string>();
		Task<Fetched> task;
		bool finished;

		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

		public static UnityWebRequest Get(string uri)
		{
			UnityWebRequest r = new UnityWebRequest(uri, "GET");
			r.downloadHandler = new DownloadHandlerBuffer();
			return r;
		}

		public string url { get; set; }
		public string method { get; set; }
		public DownloadHandler downloadHandler { get; set; }
		public long responseCode { get; private set; }
		public string error { get; private set; }
		public Result result { get; private set; }
		public bool isDone { get { Finish(); return finished; } }
		public bool isNetworkError { get { return result == Result.ConnectionError; } }
		public bool isHttpError { get { return result == Result.ProtocolError; } }

		/// <summary>
		/// Any name and value are stored, at any time; Unity rejects an empty name and throws once
		/// the request has been sent.
		/// </summary>
		public void SetRequestHeader(string name, string value) { headers[name] = value; }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			// A null body is passed, so nothing is uploaded, and a second call starts a new fetch;
			// Unity sends the upload handler's data and throws if the request was already sent.
			task = Fetcher.Start(url, method, headers, null);
			UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
			op.request = this;
			op.Poll();
			return op;
		}

		internal bool Finish()
		{
			if (finished) return true;
			if (task == null || !task.IsCompleted) return false;
			Fetched f = task.Result;
			finished = true;
			responseCode = f.code;
			if (downloadHandler != null) downloadHandler.received = f.data;
			error = f.error;
			result = f.error == null ? Result.Success : f.code >= 400 ? Result.ProtocolError : Result.ConnectionError;
			return true;
		}

		public void Dispose() { }
	}
}
