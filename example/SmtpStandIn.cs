// Stands in for the mail server the inquiry goes to: a plain SMTP server on 127.0.0.1:587 that speaks
// STARTTLS, serves each connection on its own thread and keeps the last message it received. Its certificate comes from a test authority made
// here and trusted by this process only (OpenSSL's SSL_CERT_FILE, set before .NET first reads it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

/// <summary>
/// Run returns one shared instance, made on the first call. Each instance listens on loopback port
/// 587 and accepts clients on a background thread, giving every client its own thread running Talk.
/// The certificate is made once per process, and making it points SSL_CERT_FILE at its authority.
/// Talk answers EHLO, switches to TLS on STARTTLS, and stores the envelope and message in fields
/// all connections share, so the last DATA wins. Subject and Body decode Message anew on each read.
/// Dispose stops the listener, which ends the accept loop through a caught exception.
/// </summary>
public class SmtpStandIn : IDisposable
{
    static SmtpStandIn running;
    static X509Certificate2 certificate;
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 587);

    /// <summary>The envelope and the message (headers and body) last received.</summary>
    public string From, To, Message;

    /// <summary>The subject, its UTF-8 words decoded.</summary>
    public string Subject
    {
        get
        {
            // Message is joined with CRLF, so with Multiline the $ stops before the \n and the \r
            // is trimmed off. A message with no Subject line gives an empty string.
            string s = Regex.Match(Message, "^Subject: (.*)$", RegexOptions.Multiline).Groups[1].Value.TrimEnd('\r');
            // Only encoded words written with lowercase utf-8 and B match, and each is replaced by
            // its decoded text: =?utf-8?B?SGk=?= becomes Hi.
            return Regex.Replace(s, @"=\?utf-8\?B\?(.*?)\?=", m => Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value)));
        }
    }

    /// <summary>The body, its Content-Transfer-Encoding (base64 or quoted-printable) undone.</summary>
    public string Body
    {
        get
        {
            string b = Message.Substring(Message.IndexOf("\r\n\r\n") + 4);
            // Base64 bodies are split over lines, so the breaks are dropped before decoding.
            if (Regex.IsMatch(Message, "^Content-Transfer-Encoding: base64", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                return Encoding.UTF8.GetString(Convert.FromBase64String(b.Replace("\r\n", ""))).TrimEnd('\r', '\n');
            b = b.Replace("=\r\n", "");
            // Soft line breaks go first. Then each =XX with uppercase hex becomes the char of that
            // byte, and Latin-1 turns those chars back into the same bytes, so =C3=A9 decodes as
            // é.
            b = Regex.Replace(b, "=([0-9A-F]{2})", m => ((char)Convert.ToByte(m.Groups[1].Value, 16)).ToString());
            return Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(b)).TrimEnd('\r', '\n');
        }
    }

    /// <summary>
    /// Sets the variable in the native process environment, where OpenSSL reads it.
    /// </summary>
    [DllImport("libc")] static extern int setenv(string name, string value, int overwrite);

    /// <summary>Starts the stand-in once for this run (the example's `SMTP_STANDIN=1`).</summary>
    public static SmtpStandIn Run() { return running ?? (running = new SmtpStandIn()); }

    public SmtpStandIn()
    {
        if (certificate == null) certificate = MakeCertificate();
        listener.Start();
        // Runs as a background thread, so it does not keep the process alive.
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Dispose() { listener.Stop(); if (running == this) running = null; }

    static X509Certificate2 MakeCertificate()
    {
        DateTimeOffset now = DateTimeOffset.UtcNow;
        ECDsa caKey = ECDsa.Create(ECCurve.NamedCurves.nistP256), key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
        CertificateRequest caRequest = new CertificateRequest("CN=SMTP stand-in test authority", caKey, HashAlgorithmName.SHA256);
        // Marks it as an authority with no path length limit, in a critical extension.
        caRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
        X509Certificate2 ca = caRequest.CreateSelfSigned(now.AddDays(-1), now.AddDays(1));
        CertificateRequest request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256);
        SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
        names.AddIpAddress(IPAddress.Loopback);
        names.AddDnsName("localhost");
        request.CertificateExtensions.Add(names.Build());
        // The private key is attached because AuthenticateAsServer needs it.
        X509Certificate2 cert = request.Create(ca, now.AddHours(-1), now.AddHours(20), RandomNumberGenerator.GetBytes(8)).CopyWithPrivateKey(key);
        // One file per process id.
        string file = Path.Combine(Path.GetTempPath(), "smtp-stand-in-" + Environment.ProcessId + ".pem");
        File.WriteAllText(file, ca.ExportCertificatePem());
        setenv("SSL_CERT_FILE", file, 1);
        return cert;
    }

    void Serve()
    {
        try
        {
            while (true)
            {
                // Blocks until a client connects; Stop makes it throw, which ends the loop.
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() =>
                {
                    using (client)
                        try { Talk(client.GetStream()); }
                        catch (IOException) { } // the game left without QUIT
                }) { IsBackground = true }.Start();
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
        catch (InvalidOperationException) { }
    }

    void Talk(Stream stream)
    {
        StreamReader reader = new StreamReader(stream);
        Reply(stream, "220 localhost SMTP stand-in");
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            string command = line.Split(' ')[0].ToUpperInvariant();
            // Before TLS the reply is multi-line and offers STARTTLS; after it, a single 250 line.
            if (command == "EHLO") Reply(stream, stream is SslStream ? "250 localhost" : "250-localhost\r\n250 STARTTLS");
            else if (command == "STARTTLS")
            {
                // The 220 goes out in plain text before the handshake. A fresh reader is then
                // needed because the old one reads the raw bytes.
                Reply(stream, "220 go ahead");
                SslStream tls = new SslStream(stream);
                tls.AuthenticateAsServer(certificate);
                stream = tls;
                reader = new StreamReader(stream);
            }
            else if (command == "MAIL") { From = Address(line); Reply(stream, "250 OK"); }
            else if (command == "RCPT") { To = Address(line); Reply(stream, "250 OK"); }
            else if (command == "DATA")
            {
                Reply(stream, "354 end with .");
                // A lone dot ends the data, and one leading dot is removed from other lines: ..x
                // becomes .x.
                List<string> lines = new List<string>();
                while ((line = reader.ReadLine()) != null && line != ".") lines.Add(line.StartsWith(".") ? line.Substring(1) : line);
                Message = string.Join("\r\n", lines);
                Console.WriteLine("SMTP stand-in received from " + From + " to " + To + ", subject " + Subject + ":\n" + Body);
                Reply(stream, "250 OK");
            }
            else if (command == "QUIT") { Reply(stream, "221 bye"); return; }
            else Reply(stream, "250 OK");
        }
    }

    /// <summary>
    /// The match is greedy, from the first &lt; to the last &gt;: MAIL FROM:&lt;a@b&gt; gives a@b,
    /// and a line without brackets gives an empty string.
    /// </summary>
    static string Address(string line) { return Regex.Match(line, "<(.*)>").Groups[1].Value; }

    static void Reply(Stream stream, string text)
    {
        byte[] bytes = Encoding.ASCII.GetBytes(text + "\r\n");
        stream.Write(bytes, 0, bytes.Length);
    }
}
