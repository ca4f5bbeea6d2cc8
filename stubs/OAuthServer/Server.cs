// Stand-in for the OAuth2 sign-in server GetToken talks to: GET /authorize answers 302 to the
// redirect_uri with a code and the state; POST /token grants authorization_code (a code it
// issued, once, with the code_verifier when a code_challenge came) and refresh_token (a
// refresh token it issued; each is used once and replaced). Listens on 127.0.0.1 only.
// Usage: mono OAuthServer.exe <port>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;

namespace OAuthServer
{
    public static class Server
    {
        static readonly Dictionary<string, string> Codes = new Dictionary<string, string>(); // code -> code_challenge
        static readonly HashSet<string> RefreshTokens = new HashSet<string>();

        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine("OAuth2 server on http://127.0.0.1:" + args[0] + "/ (authorize, token)");
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException || ex is InvalidOperationException) { return; }
                    using (HttpListenerResponse response = context.Response)
                    {
                        Handle(context.Request, response);
                        Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " -> " + response.StatusCode);
                    }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath;
            if (path == "/authorize" && request.HttpMethod == "GET")
            {
                // The code is issued at once, with no sign-in and no check of client_id or
                // redirect_uri, which a real OAuth2 authorization server makes; the redirect also
                // adds ?code= even when redirect_uri already has a query.
                string code = NewToken();
                lock (Codes) Codes[code] = request.QueryString["code_challenge"] ?? "";
                response.Redirect(request.QueryString["redirect_uri"] + "?code=" + code + "&state=" + Uri.EscapeDataString(request.QueryString["state"] ?? ""));
                return;
            }
            if (path != "/token" || request.HttpMethod != "POST") { response.StatusCode = 404; return; }
            var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
            string grant = form["grant_type"], body;
            lock (Codes)
            {
                // The form's client_id, client secret and redirect_uri are ignored, codes never
                // expire, and a code_challenge is always checked as S256 whatever
                // code_challenge_method said, unlike a real OAuth2 server.
                bool ok = grant == "authorization_code"
                    ? form["code"] != null && Codes.TryGetValue(form["code"], out string challenge) && Codes.Remove(form["code"])
                      && (challenge == "" || challenge == S256(form["code_verifier"] ?? ""))
                    : grant == "refresh_token" && form["refresh_token"] != null && RefreshTokens.Remove(form["refresh_token"]);
                if (ok)
                {
                    string refresh = NewToken();
                    RefreshTokens.Add(refresh);
                    body = "{\"access_token\":\"" + NewToken() + "\",\"refresh_token\":\"" + refresh + "\",\"token_type\":\"Bearer\",\"expires_in\":3600}";
                }
                else
                {
                    response.StatusCode = 400;
                    body = grant == "authorization_code" || grant == "refresh_token" ? "{\"error\":\"invalid_grant\"}" : "{\"error\":\"unsupported_grant_type\"}";
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            response.ContentType = "application/json";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        static string NewToken()
        {
            byte[] bytes = new byte[24];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(bytes);
            return Base64Url(bytes);
        }

        static string S256(string verifier)
        {
            using (var sha = SHA256.Create()) return Base64Url(sha.ComputeHash(Encoding.ASCII.GetBytes(verifier)));
        }

        static string Base64Url(byte[] bytes) { return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_'); }
    }
}
