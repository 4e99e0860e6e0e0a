// Stand-in for the local licence service (a server of the licence vendor, not rebuilt): it listens
// on the named pipe that DraneZo.Licensing.Licenses asks, reads each HTTP request and refuses every
// feature with 403 Forbidden.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LicenceService
{
    public sealed class LicenceServiceStandIn : IDisposable
    {
        public const string PipeName = "a249f8ec06c94b24acc0053d3043e0d8-2025";

        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private readonly List<string> _askedPaths = new List<string>();
        private readonly Task _serving;

        public LicenceServiceStandIn()
        {
            // The first listener exists before the constructor returns, so a check made right
            // after it finds the service.
            NamedPipeServerStream first = Listen();
            _serving = Task.Run(() => ServeAsync(first, _stop.Token));
        }

        /// <summary>
        /// The request paths asked so far, unescaped, in the order they came.
        /// </summary>
        public IReadOnlyList<string> AskedPaths
        {
            get { lock (_askedPaths) return _askedPaths.ToArray(); }
        }

        private static NamedPipeServerStream Listen()
        {
            return new NamedPipeServerStream(PipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
        }

        private async Task ServeAsync(NamedPipeServerStream pipe, CancellationToken ct)
        {
            while (true)
            {
                try
                {
                    await pipe.WaitForConnectionAsync(ct);
                }
                catch (OperationCanceledException)
                {
                    pipe.Dispose();
                    return;
                }
                // The next listener is up before this connection is answered and closed.
                NamedPipeServerStream next = Listen();
                try
                {
                    await RefuseAsync(pipe, ct);
                }
                catch (IOException)
                {
                }
                catch (OperationCanceledException)
                {
                }
                pipe.Dispose();
                pipe = next;
            }
        }

        private async Task RefuseAsync(NamedPipeServerStream pipe, CancellationToken ct)
        {
            var reader = new StreamReader(pipe, Encoding.ASCII);
            // Request line: "GET /licenses/<feature> HTTP/1.1"; the headers end at an empty line.
            string requestLine = await reader.ReadLineAsync();
            if (requestLine == null)
            {
                // A client that gave up before sending anything.
                return;
            }
            while (!string.IsNullOrEmpty(await reader.ReadLineAsync()))
            {
            }
            lock (_askedPaths) _askedPaths.Add(Uri.UnescapeDataString(requestLine.Split(' ')[1]));
            byte[] refusal = Encoding.ASCII.GetBytes("HTTP/1.1 403 Forbidden\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
            await pipe.WriteAsync(refusal, 0, refusal.Length, ct);
            await pipe.FlushAsync(ct);
        }

        public void Dispose()
        {
            _stop.Cancel();
            // The pipe is closed before another service may listen on the same name.
            _serving.Wait();
        }

        public static void Main()
        {
            using var service = new LicenceServiceStandIn();
            Console.WriteLine("Licence service stand-in: refusing every feature on pipe " + PipeName + ". Ctrl+C ends it.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
