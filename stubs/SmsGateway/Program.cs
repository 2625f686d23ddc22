// A small working stand-in for the SMS gateways that the code calls (SMSOutgoing.SendMessage and
// AppDetails.SendMessage). The service reaches it as its HTTP proxy (http_proxy), so the gateway
// URLs in the code stay as they are. Each request's destination number and text are written as
// one line, "number<TAB>text", to the record file (second argument), and the answer is a message
// id, as a gateway gives. First argument: the port on 127.0.0.1.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace SmsGatewayStub
{
    class Program
    {
        static readonly object Gate = new object();
        static string record;
        static int lastId;

        static void Main(string[] args)
        {
            record = args[1];
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("SMS gateway stand-in on 127.0.0.1:" + args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string requestLine = reader.ReadLine();
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                string[] parts = (requestLine ?? "").Split(' ');
                if (parts.Length < 2) return;
                var query = HttpUtility.ParseQueryString(new Uri(parts[1]).Query);
                string number = query["destination"] ?? query["mobile"], text = query["message"];
                string body;
                int status = 200;
                if (string.IsNullOrEmpty(number) || text == null)
                {
                    status = 400;
                    body = "1706|missing destination or message";
                }
                else
                {
                    lock (Gate)
                    {
                        File.AppendAllText(record, number + "\t" + text.Replace("\r", " ").Replace("\n", " ") + "\n");
                        body = "1701|" + number + "|" + (++lastId);
                    }
                }
                byte[] content = Encoding.UTF8.GetBytes(body);
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Bad Request") +
                    "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(content, 0, content.Length);
            }
        }
    }
}
