/*
 * Runs a local HTTP server on a free loopback port and sends AsyncRequestString GET, POST and
 * DELETE requests to it. Between requests, the host steps until each callback delivers a result. A
 * background task records every request as one line in a concurrent queue, and the test compares
 * those lines with the expected wire format. Dispose closes the listener and unloads the host.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class FacebookTests : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	/// <summary>
	/// Written by the listener task and read by the test thread, so it must be a concurrent
	/// collection.
	/// </summary>
	readonly ConcurrentQueue<string> requests = new ConcurrentQueue<string>();
	readonly string url;

	/// <summary>A graph server on 127.0.0.1: answers each request with its own method; 404 under /missing.</summary>
	public FacebookTests()
	{
		// Binding port 0 lets the OS choose a free port. That port is read and released so that
		// HttpListener can take it.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		this.url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		this.listener.Prefixes.Add(this.url);
		this.listener.Start();
		Task.Run(() =>
		{
			while (this.listener.IsListening)
			{
				HttpListenerContext context = this.listener.GetContext();
				string body = new StreamReader(context.Request.InputStream).ReadToEnd();
				// Method, raw URL, body and user agent are joined by single spaces. An empty body
				// therefore leaves two adjacent spaces, as in the expected GET lines.
				this.requests.Enqueue(context.Request.HttpMethod + " " + context.Request.RawUrl + " " + body + " " + context.Request.UserAgent);
				context.Response.StatusCode = context.Request.RawUrl.StartsWith("/missing") ? 404 : 200;
				byte[] answer = Encoding.UTF8.GetBytes("answer to " + context.Request.HttpMethod);
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.Close();
			}
		});
	}

	/// <summary>
	/// Registers a callback that stores the result, then steps the host up to 500 times with 10 ms
	/// sleeps between steps, roughly five seconds. It returns null if no answer arrived.
	/// </summary>
	static IGraphResult Send(Action<FacebookDelegate<IGraphResult>> request)
	{
		IGraphResult result = null;
		request(r => result = r);
		for (int i = 0; result == null && i < 500; i++)
		{
			Host.Step();
			Thread.Sleep(10);
		}
		// One more step runs after the result arrives; the first test then expects no
		// AsyncRequestString objects left in the scene.
		Host.Step();
		return result;
	}

	[Fact]
	public void GraphRequestsGoOutAsGetPostAndDeleteAndHandBackTheResult()
	{
		// The space in the key and the ampersand in the value check percent-encoding: "a b"="1&2"
		// must go out as a%20b=1%262.
		Dictionary<string, string> form = new Dictionary<string, string> { { "a b", "1&2" } };
		IGraphResult result = Send(done => AsyncRequestString.Get(new Uri(this.url + "me?x=1"), form, done));
		Assert.Equal("answer to GET", result.RawResult);
		Assert.Null(result.Error);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(AsyncRequestString)));
		Send(done => AsyncRequestString.Post(new Uri(this.url + "me"), form, done));
		// Per the expected lines, DELETE goes out as a POST whose body starts with method=delete.
		Send(done => AsyncRequestString.Request(new Uri(this.url + "me"), Facebook.Unity.HttpMethod.DELETE, form, done));
		result = Send(done => AsyncRequestString.Get(new Uri(this.url + "missing"), null, done));
		// The error text starts with the status code returned for paths under /missing.
		Assert.StartsWith("404", result.Error);
		string agent = " " + Constants.GraphApiUserAgent;
		Assert.Equal(new[]
		{
			"GET /me?x=1&a%20b=1%262& " + agent,
			"POST /me a%20b=1%262" + agent,
			"POST /me method=delete&a%20b=1%262" + agent,
			"GET /missing? " + agent
		}, this.requests.ToArray());
	}

	public void Dispose()
	{
		this.listener.Close();
		Host.Unload();
	}
}
