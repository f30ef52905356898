// Stand-in for SuperSocket.WebSocket, which no package registry serves here: only the members that
// print_revolution calls. The WebSocket protocol and TLS are handed to websocket-sharp.
using System;
using System.Security.Cryptography.X509Certificates;
using WebSocketSharp;

namespace SuperSocket.WebSocket
{
    public class WebSocketSession : WebSocketSharp.Server.WebSocketBehavior
    {
        internal WebSocketServer Server;

        public new void Send(string message)
        {
            base.Send(message);
        }

        protected override void OnMessage(MessageEventArgs e)
        {
            Server.OnNewMessage(this, e.Data);
        }
    }

    public class WebSocketServer
    {
        private WebSocketSharp.Server.WebSocketServer server;

        public event Action<WebSocketSession, string> NewMessageReceived;

        public void Setup(int port, string certificateFilePath, string certificatePassword)
        {
            server = new WebSocketSharp.Server.WebSocketServer(port, true);
            server.SslConfiguration.ServerCertificate = new X509Certificate2(certificateFilePath, certificatePassword);
            server.AddWebSocketService<WebSocketSession>("/", session => session.Server = this);
        }

        internal void OnNewMessage(WebSocketSession session, string message)
        {
            NewMessageReceived?.Invoke(session, message);
        }

        /// <summary>
        /// Start returns nothing here, unlike SuperSocket, whose Start reports success as a bool.
        /// </summary>
        public void Start()
        {
            server.Start();
        }

        public void Stop()
        {
            server.Stop();
        }
    }
}
