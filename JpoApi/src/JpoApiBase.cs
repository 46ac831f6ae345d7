/*
 * Performs the HTTP work for every API class. Send makes one blocking request through a shared
 * HttpClient and turns the outcome into a single m_error code. ParseResponse reads the saved body
 * as JSON. JpoApiLookup builds {Address}/api/{law}/v1/{name}/{args}. It sends the static LastToken
 * and signs in again once if that token is rejected. It then reads "result" into m_result and
 * "data" into m_data. The static LastToken and UserAgent are shared by every instance, so a
 * sign-in made by one lookup serves all later ones.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JpoApi
{
    // 応答の "result" のうち、どの API にも共通の部分。
    public class Result
    {
        public string statusCode { get; set; }
        public string errorMessage { get; set; }
        public string remainAccessCount { get; set; }
    }

    // 要求の送信、エラーの対応付け、前回のサインインの記憶を受け持つ共通の基底クラス。
    public abstract class JpoApiBase : IDisposable
    {
        /// <summary>
        /// In the code shown, each assignment sets exactly one of the e_ values, never a
        /// combination of them.
        /// </summary>
        public int m_error;
        /// <summary>
        /// These are readonly instance fields rather than constants, so callers compare through an
        /// instance, as in m_tj.m_error == m_tj.e_NONE.
        /// </summary>
        public readonly int e_NONE = 0;
        public readonly int e_NETWORK = 1;
        public readonly int e_SERVER = 2;
        public readonly int e_TIMEOVER = 4;
        public readonly int e_CONTENT = 8;
        public readonly int e_ZIPFILE = 16;
        public readonly int e_CACHE = 32;
        public readonly int e_ACCOUNT = 64;
        // 応答の JSON テキスト全体。
        public string m_response = "";
        /// <summary>
        /// Stays null until a lookup receives a "result" object.
        /// </summary>
        public Result m_result;

        // 前回サインインしたときのトークン（未サインインなら ""）と User-Agent。
        public static string LastToken { get; set; } = "";
        /// <summary>
        /// The AccessToken constructor overwrites this with the value it is given.
        /// </summary>
        public static string UserAgent { get; set; } = "JpoApi";

        /// <summary>
        /// One client serves every request in the process. Its 30-second timeout surfaces as a
        /// TaskCanceledException, which is reported as e_TIMEOVER.
        /// </summary>
        private static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        // 同期で送信して m_response と m_error を設定し、HTTP の状態コードを返す（届かなければ 0）。
        protected int Send(HttpMethod method, string url, HttpContent content, string token)
        {
            // Preset so that every path returning 0 without its own code, such as a refused
            // connection or a bad address, reports e_NETWORK.
            m_error = e_NETWORK;
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(method, url) { Content = content };
                // Added without validation, so a UserAgent that does not fit the product/version
                // grammar is still sent.
                request.Headers.TryAddWithoutValidation("User-Agent", UserAgent);
                if (token != null)
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }
                // The .Result calls block the caller and wrap failures in AggregateException,
                // which the first catch unpacks.
                using (HttpResponseMessage response = s_client.SendAsync(request).Result)
                {
                    // The body is read even for error statuses, so m_response also holds the
                    // server's error text.
                    m_response = response.Content.ReadAsStringAsync().Result;
                    int status = (int)response.StatusCode;
                    // 200 gives e_NONE, 401 gives e_ACCOUNT, and 400, 404 and 500 give e_SERVER.
                    m_error = response.IsSuccessStatusCode ? e_NONE : status == 401 ? e_ACCOUNT : e_SERVER;
                    return status;
                }
            }
            catch (AggregateException ex)
            {
                // 時間切れは TaskCanceledException、接続できないときは HttpRequestException が中にある
                if (ex.InnerException is TaskCanceledException)
                {
                    // Any other inner exception, such as HttpRequestException, keeps the preset
                    // e_NETWORK.
                    m_error = e_TIMEOVER;
                }
            }
            catch (TaskCanceledException)
            {
                m_error = e_TIMEOVER;
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is InvalidOperationException || ex is UriFormatException)
            {
                // 接続できないか、アドレスが未設定・不正
            }
            return 0;
        }

        // m_response を JSON として読む。読めなければ e_SERVER にして null を返す。
        protected JObject ParseResponse()
        {
            try
            {
                // An empty m_response, as left after a failed send, also throws a JsonException
                // here.
                return JObject.Parse(m_response);
            }
            catch (JsonException)
            {
                m_error = e_SERVER;
                return null;
            }
        }

        // 保持する資源はない（HttpClient は共有）。using で使えるようにするためのもの。
        public void Dispose()
        {
        }
    }

    // GET {Address}/api/{law}/v1/{name}/{args} で引き、"data" を m_data に読む。
    public abstract class JpoApiLookup<TData> : JpoApiBase where TData : class
    {
        /// <summary>
        /// Stays null when the lookup failed before parsing or the result has no "data".
        /// </summary>
        public TData m_data;

        // token が "" なら前回のサインインのトークンを使い、無いか拒否されたら保存したアカウントでサインインし直す。
        protected JpoApiLookup(string law, string name, string token, params string[] args)
        {
            // The address is read from the file on every lookup. Each argument is escaped
            // separately, so with kind "application" a number containing "/" stays one segment,
            // giving {Address}/api/patent/v1/case_number_reference/application/PCT%2FJP….
            string url = Account.Load().Address.TrimEnd('/') + "/api/" + law + "/v1/" + name + "/"
                + string.Join("/", args.Select(Uri.EscapeDataString));
            // An explicit token is used once, with no retry or sign-in.
            if (!string.IsNullOrEmpty(token))
            {
                Get(url, token);
                return;
            }
            if (LastToken != "")
            {
                Get(url, LastToken);
                // Only a rejected token (e_ACCOUNT) leads to a new sign-in. Network, server and
                // content errors are returned as they are.
                if (m_error != e_ACCOUNT)
                {
                    return;
                }
            }
            // The AccessToken constructor sets the static LastToken on success, and disposing it
            // releases nothing.
            using (AccessToken accessToken = new AccessToken(UserAgent))
            {
                // A failed sign-in, for example a wrong password giving e_ACCOUNT, becomes this
                // lookup's result.
                m_error = accessToken.m_error;
            }
            if (m_error == e_NONE)
            {
                // Retried once with the new token. A second refusal is returned and nothing is
                // retried further.
                Get(url, LastToken);
            }
        }

        private void Get(string url, string token)
        {
            Send(HttpMethod.Get, url, null, token);
            // On a non-success status m_data and m_result stay as they were, null for a new
            // instance.
            if (m_error != e_NONE)
            {
                return;
            }
            JObject result = ParseResponse()?["result"] as JObject;
            if (result == null)
            {
                m_error = e_SERVER;
                return;
            }
            m_result = result.ToObject<Result>();
            // Data is read before the status is checked, so m_data can be set even when the status
            // is not "100".
            m_data = result["data"]?.ToObject<TData>();
            // "100" が成功。"107" は該当なし、"203" はその日のアクセス上限など
            m_error = m_result.statusCode == "100" ? e_NONE : m_result.statusCode != null ? e_CONTENT : e_SERVER;
        }
    }
}
