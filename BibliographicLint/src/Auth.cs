/*
 * Signs in to the JPO information API with the saved account and turns a failure into a Japanese
 * message in m_errorMessage. DoAuth first checks that an ID is stored, then builds an access token
 * whose user agent is appName/version, and maps the token's error code to a message. A successful
 * call leaves m_errorMessage unchanged.
 */
using System;

namespace BibliographicLint
{
    /// <summary>
    /// 保存されたアカウントで特許庁の情報 API にサインインします。
    /// 失敗したときは m_errorMessage に理由が入ります。
    /// </summary>
    internal class Auth : IDisposable
    {
        public string m_errorMessage { get; set; }
        private bool disposedValue;

        public Auth()
        {
            m_errorMessage = "";
        }

        /// <summary>
        /// appName/version をユーザーエージェントとしてサインインし、成功したら true を返します。
        /// </summary>
        public bool DoAuth(string appName, string version)
        {
            // With no saved ID, no request is made at all.
            if (string.IsNullOrEmpty(JpoApi.Account.Load().Id))
            {
                m_errorMessage = "アカウントが保存されていません。";
                return false;
            }
            // With appName "BL" and version "1.0" the agent is "BL/1.0". The using block disposes
            // the token on every return path, the early true included.
            using (JpoApi.AccessToken token = new JpoApi.AccessToken(appName + "/" + version))
            {
                if (token.m_error == token.e_NONE)
                {
                    return true;
                }
                else if (token.m_error == token.e_ACCOUNT)
                {
                    m_errorMessage = "IDまたはパスワードが違います。";
                }
                else if (token.m_error == token.e_NETWORK || token.m_error == token.e_TIMEOVER)
                {
                    m_errorMessage = "APIサーバに接続できません。";
                }
                else
                {
                    m_errorMessage = "APIサーバでエラーが発生しました。";
                }
            }
            return false;
        }

        /// <summary>
        /// Auth holds no resources, so this only records that Dispose has run.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
