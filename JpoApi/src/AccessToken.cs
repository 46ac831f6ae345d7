/*
 * Signs in with the saved account by posting a password grant to {Address}/auth/token. It stores
 * the returned access token in the static LastToken, and every later lookup that passes token ""
 * reuses it. On failure LastToken stays "" and m_error tells why.
 */
using System.Collections.Generic;
using System.Net.Http;

namespace JpoApi
{
    /// <summary>
    /// 保存したアカウントでサインインする（POST {Address}/auth/token）。
    /// 得たトークンと userAgent は、以後の引き合わせ（token ""）に使われる。
    /// </summary>
    public class AccessToken : JpoApiBase
    {
        public AccessToken(string userAgent)
        {
            UserAgent = userAgent;
            // LastToken is cleared first, so a failed sign-in leaves "" and the next lookup signs
            // in again instead of sending a stale token.
            LastToken = "";
            Account account = Account.Load();
            FormUrlEncodedContent form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "grant_type", "password" },
                { "username", account.Id },
                { "password", account.Password },
            });
            // A null token means no Authorization header is sent. Send returns 0 when nothing
            // arrives, with m_error already set.
            int status = Send(HttpMethod.Post, account.Address.TrimEnd('/') + "/auth/token", form, null);
            // Send maps 401 to e_ACCOUNT but 400 to e_SERVER, so 400 is remapped here because a
            // password grant is refused with either code.
            if (status == 400 || status == 401)
            {
                m_error = e_ACCOUNT;    // ID かパスワードが違う
            }
            if (m_error == e_NONE)
            {
                // ParseResponse returns null and sets e_SERVER when the body is not JSON, so the
                // null check below also covers that case.
                string token = (string)ParseResponse()?["access_token"];
                if (string.IsNullOrEmpty(token))
                {
                    m_error = e_SERVER;
                    return;
                }
                LastToken = token;
            }
        }
    }
}
