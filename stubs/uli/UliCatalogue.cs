// Stand-in for the ULI catalogue server that uli.aspx asks (it can't be had here). It runs as the
// HTTP proxy that web.config's system.net/defaultProxy names, so the page's requests for the
// catalogue host reach it unchanged, and answers the page's two requests from what they ask:
//   GET http://HOST/F?RN=NUMBER  -> a new session id, and a scan set link of that session;
//   GET http://HOST/F/SESSION-SET?func=scan&...&scan_start=ULI -> for a session it issued and a
//       numeric ULI, the direct link to that book; otherwise a page without one.
// Usage: mono UliCatalogue.exe PORT
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

class UliCatalogue
{
    static readonly HashSet<string> sessions = new HashSet<string>();

    static void Main(string[] args)
    {
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("ULI catalogue stand-in on 127.0.0.1:" + args[0]);
        while (true)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                string body = requestLine.Length > 1 ? Answer(new Uri(new Uri("http://localhost/"), requestLine[1])) : "";
                byte[] content = Encoding.UTF8.GetBytes("<html><body>" + body + "</body></html>");
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: "
                    + content.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(content, 0, content.Length);
            }
        }
    }

    static string Answer(Uri url)
    {
        string host = "http://" + url.Host + ":80/F/";
        Match rn = Regex.Match(url.Query, "[?&]RN=([0-9]+)");
        if (url.AbsolutePath == "/F" && rn.Success)
        {
            string session = "S" + rn.Groups[1].Value;
            lock (sessions) sessions.Add(session);
            return "ALEPH_SESSION_ID = " + session + "<br /><a href=\"" + host + session + "-00001?func=file-start\">start</a>";
        }
        Match scan = Regex.Match(url.AbsolutePath + url.Query, "^/F/([A-Z0-9]+)-([0-9]{5})\\?func=scan&.*scan_start=([0-9]+)$");
        bool known;
        lock (sessions) known = scan.Success && sessions.Contains(scan.Groups[1].Value);
        if (known)
        {
            string next = (int.Parse(scan.Groups[2].Value) + 1).ToString("00000");
            return "<a href=\"" + host + scan.Groups[1].Value + "-" + next + "?func=direct&doc_number=" + scan.Groups[3].Value + "\">" + scan.Groups[3].Value + "</a>";
        }
        return "No such record";
    }
}
