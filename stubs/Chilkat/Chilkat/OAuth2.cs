// Stand-in for the Chilkat library's OAuth2 object, with real HTTP: the refresh_token grant, and
// the three-legged sign-in (authorization URL, a listener on 127.0.0.1:ListenPort for the
// browser's redirect, the code exchanged at TokenEndpoint) run in the background.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace Chilkat
{
    public class OAuth2
    {
        TcpListener _listener;
        string _verifier;
        volatile int _flowState;

        public int ListenPort { get; set; }
        public string AuthorizationEndpoint { get; set; } = "";
        public string TokenEndpoint { get; set; } = "";
        public string ClientId { get; set; } = "";
        public string ClientSecret { get; set; } = "";
        public bool CodeChallenge { get; set; }
        public string Scope { get; set; } = "";
        public string AccessToken { get; set; } = "";
        public string RefreshToken { get; set; } = "";
        public string AccessTokenResponse { get; private set; } = "";
        public string FailureInfo { get; private set; } = "";
        public string LastErrorText { get; private set; } = "";
        public bool LastMethodSuccess { get; private set; }

        /// <summary>0 no flow, 1 running, 2 failed, 3 granted, 4 denied, 5 token request failed.</summary>
        public int AuthFlowState => _flowState;

        public void SleepMs(int ms) { Thread.Sleep(ms); }

        /// <summary>Starts listening for the redirect and returns the URL the browser opens.</summary>
        public string StartAuth()
        {
            string state = NewSecret(), redirect = "http://localhost:" + ListenPort + "/";
            _verifier = CodeChallenge ? NewSecret() : null;
            string query = "response_type=code&client_id=" + Uri.EscapeDataString(ClientId) + "&redirect_uri=" + Uri.EscapeDataString(redirect)
                + "&scope=" + Uri.EscapeDataString(Scope) + "&state=" + state;
            if (_verifier != null) query += "&code_challenge=" + S256(_verifier) + "&code_challenge_method=S256";
            try
            {
                _listener = new TcpListener(IPAddress.Loopback, ListenPort);
                _listener.Start();
            }
            catch (SocketException ex)
            {
                LastErrorText = "StartAuth: cannot listen on 127.0.0.1:" + ListenPort + ": " + ex.Message;
                LastMethodSuccess = false;
                return null;
            }
            _flowState = 1;
            new Thread(() => Listen(state, redirect)) { IsBackground = true }.Start();
            LastMethodSuccess = true;
            return AuthorizationEndpoint + (AuthorizationEndpoint.Contains("?") ? "&" : "?") + query;
        }

        /// <summary>Stops the listener of a flow that is still waiting.</summary>
        public bool Cancel()
        {
            if (_flowState == 1) _flowState = 2;
            _listener?.Stop();
            return true;
        }

        public bool RefreshAccessToken()
        {
            LastMethodSuccess = RequestToken(new Dictionary<string, string> { ["grant_type"] = "refresh_token", ["refresh_token"] = RefreshToken }, out string error);
            LastErrorText = error;
            return LastMethodSuccess;
        }

        void Listen(string state, string redirect)
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = _listener.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    {
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                        string target = requestLine.Length > 1 ? requestLine[1] : "";
                        var query = HttpUtility.ParseQueryString(target.Contains("?") ? target.Substring(target.IndexOf('?') + 1) : "");
                        bool isResponse = query["code"] != null || query["error"] != null;
                        byte[] page = Encoding.ASCII.GetBytes("HTTP/1.1 " + (isResponse ? "200 OK" : "404 Not Found")
                            + "\r\nContent-Type: text/plain\r\nConnection: close\r\n\r\n" + (isResponse ? "You may close this window.\n" : ""));
                        stream.Write(page, 0, page.Length);
                        if (!isResponse) continue;
                        // In this stub, state 2 marks a failed flow (bad state, cancel or socket
                        // error). In Chilkat, 2 means the redirect has arrived and the token
                        // request is under way, and 5 is the failure before completion.
                        if (query["state"] != state) { FailureInfo = "The redirect's state does not match."; _flowState = 2; }
                        else if (query["error"] != null)
                        {
                            AccessTokenResponse = new JObject { ["error"] = query["error"], ["error_description"] = query["error_description"] }.ToString();
                            _flowState = 4;
                        }
                        else
                        {
                            var form = new Dictionary<string, string> { ["grant_type"] = "authorization_code", ["code"] = query["code"], ["redirect_uri"] = redirect };
                            if (_verifier != null) form["code_verifier"] = _verifier;
                            bool granted = RequestToken(form, out string error);
                            FailureInfo = error;
                            _flowState = granted ? 3 : 5;
                        }
                        return;
                    }
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is IOException)
            {
                if (_flowState == 1) { FailureInfo = ex.Message; _flowState = 2; }
            }
            finally { _listener.Stop(); }
        }

        /// <summary>Posts a grant to TokenEndpoint; on success keeps the response and its tokens.</summary>
        bool RequestToken(Dictionary<string, string> form, out string error)
        {
            form["client_id"] = ClientId;
            if (!string.IsNullOrEmpty(ClientSecret)) form["client_secret"] = ClientSecret;
            try
            {
                using (var http = new HttpClient())
                {
                    HttpResponseMessage response = http.PostAsync(TokenEndpoint, new FormUrlEncodedContent(form)).Result;
                    string body = response.Content.ReadAsStringAsync().Result;
                    if (!response.IsSuccessStatusCode)
                    {
                        error = "POST " + TokenEndpoint + ": " + (int)response.StatusCode + " " + response.ReasonPhrase + "\n" + body;
                        return false;
                    }
                    JObject json = JObject.Parse(body);
                    AccessTokenResponse = body;
                    AccessToken = (string)json["access_token"] ?? "";
                    RefreshToken = (string)json["refresh_token"] ?? RefreshToken;
                    error = "";
                    return true;
                }
            }
            catch (Exception ex)
            {
                error = "POST " + TokenEndpoint + ": " + ex.GetBaseException().Message;
                return false;
            }
        }

        static string NewSecret()
        {
            byte[] bytes = new byte[32];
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
