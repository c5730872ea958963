/*
 * Serves HTTP on a loopback port for the tests. A background thread waits for each request, asks
 * the responder for a status code, content type and body, and writes them back before closing the
 * response. Dispose closes the listener, which makes the waiting call fail and ends the thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// A small HTTP server on 127.0.0.1 for the tests: each request gets the status, type and body
/// that the test's responder gives for its path.
/// </summary>
internal sealed class LocalServer : IDisposable {
    private readonly HttpListener listener = new HttpListener();
    private readonly Func<HttpListenerRequest, Tuple<int, string, byte[]>> responder;
    public readonly string Prefix;

    public LocalServer(Func<HttpListenerRequest, Tuple<int, string, byte[]>> responder) : this(FreePort(), responder) {
    }

    public LocalServer(int port, Func<HttpListenerRequest, Tuple<int, string, byte[]>> responder) {
        this.responder = responder;
        Prefix = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Prefix);
        listener.Start();
        // The background flag lets the test process exit even while this thread is still blocked
        // waiting for a request.
        new Thread(Serve) { IsBackground = true }.Start();
    }

    /// <summary>
    /// Binds a probe listener to port 0 so the system picks a free port, reads back the number it
    /// got, then releases it for HttpListener to use.
    /// </summary>
    private static int FreePort() {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private void Serve() {
        while (listener.IsListening) {
            HttpListenerContext context;
            // Any failure to get a request, such as the listener having been closed by Dispose,
            // ends the loop.
            try { context = listener.GetContext(); } catch (Exception) { return; }
            Tuple<int, string, byte[]> answer = responder(context.Request);
            context.Response.StatusCode = answer.Item1;
            context.Response.ContentType = answer.Item2;
            // A 401 answer also gets a Basic challenge for the realm feeds, the header that status
            // needs so a client can retry with credentials.
            if (answer.Item1 == 401) {
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"feeds\"");
            }
            context.Response.OutputStream.Write(answer.Item3, 0, answer.Item3.Length);
            context.Response.Close();
        }
    }

    public void Dispose() {
        listener.Close();
    }
}
