// 特許庁の特許情報取得 API の代わりをするスタブ（stand-in）。本物のサーバーではない。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace JpoApiServer
{
    /// <summary>
    /// HttpListener で POST /auth/token と GET /api/{law}/v1/{name}/{args} に答える。
    /// 答えはすべてデータファイル（accounts, persons, cases, accessLimit）から計算する。
    /// </summary>
    public class ApiServer : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly JObject m_data;
        private readonly HashSet<string> m_tokens = new HashSet<string>();
        private int m_remain;

        public ApiServer(int port, string dataPath)
        {
            m_data = JObject.Parse(File.ReadAllText(dataPath));
            m_remain = (int?)m_data["accessLimit"] ?? 1000;
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        // 要求を一つずつ順に処理する（m_tokens と m_remain に鍵は要らない）
        private void Loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return;     // 閉じられた
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    try
                    {
                        Reply(context, 500, new JObject { ["error"] = ex.Message });
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            string[] seg = context.Request.RawUrl.Split('?')[0].Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            if (seg.Length == 2 && seg[0] == "auth" && seg[1] == "token")
            {
                SignIn(context);
                return;
            }
            if (seg.Length < 5 || seg[0] != "api" || seg[2] != "v1")
            {
                Reply(context, 404, new JObject { ["error"] = "not_found" });
                return;
            }
            string auth = context.Request.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Bearer ") || !m_tokens.Contains(auth.Substring(7)))
            {
                Reply(context, 401, new JObject { ["error"] = "invalid_token" });
                return;
            }
            JToken data = Find(seg[1], seg[3], seg.Skip(4).ToArray(), out bool known);
            if (!known)
            {
                Reply(context, 404, new JObject { ["error"] = "not_found" });
                return;
            }
            JObject result;
            if (m_remain <= 0)
            {
                result = new JObject { ["statusCode"] = "203", ["errorMessage"] = "本日のアクセス上限を超えました。" };
            }
            else if (data == null)
            {
                result = new JObject { ["statusCode"] = "107", ["errorMessage"] = "該当するデータがありません。" };
            }
            else
            {
                result = new JObject { ["statusCode"] = "100", ["errorMessage"] = "" };
            }
            // The count is read once at start and never restored, whereas the real service's limit
            // resets each day.
            m_remain = Math.Max(m_remain - 1, 0);
            result["remainAccessCount"] = m_remain.ToString();
            if (result["statusCode"].ToString() == "100")
            {
                result["data"] = data;
            }
            Reply(context, 200, new JObject { ["result"] = result });
        }

        // POST /auth/token: grant_type=password&username=..&password=..
        private void SignIn(HttpListenerContext context)
        {
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            Dictionary<string, string> form = body.Split('&').Select(p => p.Split(new[] { '=' }, 2))
                .Where(p => p.Length == 2)
                .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1].Replace('+', ' ')));
            bool ok = context.Request.HttpMethod == "POST" && Value(form, "grant_type") == "password"
                && m_data["accounts"].Any(a => (string)a["id"] == Value(form, "username") && (string)a["password"] == Value(form, "password"));
            if (!ok)
            {
                Reply(context, 400, new JObject { ["error"] = "invalid_grant" });
                return;
            }
            string token = Guid.NewGuid().ToString("N");
            // Tokens here stay valid until the server stops, although expires_in says 3600
            // seconds. The real service's access tokens lapse after that time.
            m_tokens.Add(token);
            Reply(context, 200, new JObject { ["access_token"] = token, ["token_type"] = "Bearer", ["expires_in"] = 3600 });
        }

        private static string Value(Dictionary<string, string> form, string key)
        {
            return form.TryGetValue(key, out string value) ? value : null;
        }

        // API 名と引数から data を求める。該当なしは null、知らない API 名は known = false
        private JToken Find(string law, string name, string[] args, out bool known)
        {
            known = true;
            IEnumerable<JObject> cases = (m_data["cases"]?[law] ?? new JArray()).OfType<JObject>();
            IEnumerable<JObject> persons = m_data["persons"].OfType<JObject>();
            if (name == "app_progress" && args.Length == 1)
            {
                return cases.FirstOrDefault(c => (string)c["applicationNumber"] == args[0]);
            }
            if (name == "case_number_reference" && args.Length == 2)
            {
                // kind: application, publication, registration
                bool kind = args[0] == "application" || args[0] == "publication" || args[0] == "registration";
                JObject found = cases.FirstOrDefault(c => kind && (string)c[args[0] + "Number"] == args[1]);
                if (found == null)
                {
                    return null;
                }
                JObject numbers = new JObject();
                foreach (string key in new[] { "applicationNumber", "publicationNumber", "nationalPublicationNumber", "registrationNumber", "internationalPublicationNumber" })
                {
                    numbers[key] = (string)found[key] ?? "";
                }
                return numbers;
            }
            if (name == "pct_national_phase_application_number" && args.Length == 2 && law == "patent")
            {
                string key = args[0] == "application" ? "internationalApplicationNumber" : args[0] == "publication" ? "internationalPublicationNumber" : null;
                JObject found = cases.FirstOrDefault(c => key != null && (string)c[key] == args[1]);
                return found == null ? null : new JObject { ["applicationNumber"] = found["applicationNumber"] };
            }
            if (name == "applicant_attorney_cd" && args.Length == 1)
            {
                return persons.FirstOrDefault(p => (string)p["applicantAttorneyCd"] == args[0]);
            }
            if (name == "applicant_attorney" && args.Length == 1)
            {
                // 半角・全角の空白を両方から除いて比べる
                JArray list = new JArray(persons.Where(p => NoSpace((string)p["name"]) == NoSpace(args[0]))
                    .Select(p => new JObject { ["applicantAttorneyCd"] = p["applicantAttorneyCd"], ["name"] = p["name"] }));
                return list.Count == 0 ? null : new JObject { ["applicantAttorney"] = list };
            }
            known = false;
            return null;
        }

        private static string NoSpace(string text)
        {
            return (text ?? "").Replace(" ", "").Replace("\u3000", "");
        }

        private static void Reply(HttpListenerContext context, int status, JObject body)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(body.ToString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
