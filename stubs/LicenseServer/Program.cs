// STAND-IN for the licence web service (WSEvrivexLicense, SOAP 1.1, operations Ack and test),
// which can't be had here. It listens on this machine only and ALWAYS REFUSES: Ack answers an
// "ERR___" text and test a refusal, so the program's own refusal branches run. It never issues
// an acknowledgement.
// Usage: LicenseServer.exe [url | client .config file]
//   url          e.g. http://127.0.0.1:8731/WSEvrivexLicense.asmx
//   .config file the address of the client endpoint in it (e.g. DralaDex.exe.config)
//   no argument  appSettings "url" of LicenseServer.exe.config
// Runs until stopped (kill / Ctrl+C).
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace LicenseServer
{
    static class Program
    {
        const string Ns = "http://tempuri.org/";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string Refusal = "ERR___ Licence refused: no licence can be activated or acknowledged on this licence server.";

        static int Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["url"];
            if (url != null && url.EndsWith(".config", StringComparison.OrdinalIgnoreCase))
                url = XDocument.Load(url).Descendants("endpoint")
                    .Where(x => ((string)x.Attribute("contract") ?? "").EndsWith("WSEvrivexLicenseSoap"))
                    .Select(x => (string)x.Attribute("address")).FirstOrDefault();
            Uri uri;
            if (!Uri.TryCreate(url ?? "", UriKind.Absolute, out uri) || uri.Scheme != "http")
            {
                Console.Error.WriteLine("LicenseServer: no valid http address (argument or appSettings \"url\").");
                return 2;
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + uri.Authority + "/");
            listener.Start();
            Console.WriteLine("LicenseServer (stand-in, always refuses) listening on " + uri);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try { Answer(ctx, uri.AbsolutePath); }
                catch (Exception ex) { Console.Error.WriteLine("LicenseServer: " + ex.Message); }
                finally { ctx.Response.Close(); }
            }
        }

        // Reads the SOAP 1.1 envelope and answers the operation named by its body element.
        static void Answer(HttpListenerContext ctx, string path)
        {
            HttpListenerResponse resp = ctx.Response;
            if (!string.Equals(ctx.Request.Url.AbsolutePath.TrimEnd('/'), path.TrimEnd('/'), StringComparison.OrdinalIgnoreCase))
            {
                resp.StatusCode = 404;
                return;
            }
            if (ctx.Request.HttpMethod != "POST")
            {
                resp.StatusCode = 405;
                return;
            }

            XElement op = null;
            try
            {
                using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                {
                    XElement body = XDocument.Parse(sr.ReadToEnd()).Root
                        .Element(Soap + "Body");
                    op = body == null ? null : body.Elements().FirstOrDefault();
                }
            }
            catch (System.Xml.XmlException) { }

            string name = op != null && op.Name.NamespaceName == Ns ? op.Name.LocalName : "";
            Console.WriteLine("LicenseServer: " + (name == "" ? "(unknown request)" : name) + " -> refused");
            XElement result;
            if (name == "Ack")
                result = new XElement(XName.Get("AckResponse", Ns), new XElement(XName.Get("AckResult", Ns), Refusal));
            else if (name == "test")
                result = new XElement(XName.Get("testResponse", Ns), new XElement(XName.Get("testResult", Ns), "Refused"));
            else
            {
                resp.StatusCode = 500;
                result = new XElement(Soap + "Fault",
                    new XElement("faultcode", "soap:Client"),
                    new XElement("faultstring", "Unknown or malformed request"));
            }

            XDocument env = new XDocument(new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
                new XElement(Soap + "Body", result)));
            byte[] bytes = new UTF8Encoding(false).GetBytes(env.ToString(SaveOptions.DisableFormatting));
            resp.ContentType = "text/xml; charset=utf-8";
            resp.ContentLength64 = bytes.Length;
            resp.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
