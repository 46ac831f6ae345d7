using System;
using Microsoft.VisualBasic;

namespace BibliographicLint.WrapJpoApi
{
    /// <summary>
    /// Looks up an agent's identification number written in free text. m_tj stays null when the
    /// number is not an agent's (first digit other than 1 or 2). The registered values are "" when
    /// unknown, never null.
    /// </summary>
    public class AttorneyCd : IDisposable
    {
        public string m_name2 { get; set; }
        public string m_representative { get; set; }
        public string m_phone { get; set; }
        public string m_fax { get; set; }

        public JpoApi.ApplicantAttorneyCd m_tj { get; set; }
        bool disposedValue;

        public AttorneyCd(string stCode)
        {
            m_name2 = "";
            m_representative = "";
            m_phone = "";
            m_fax = "";
            m_tj = null;
            try
            {
                stCode = stCode.Replace("\u00A0", "");      /* no-break space */
                stCode = stCode.Replace("\u3000", "");      /* ideographic space */
                stCode = stCode.Replace(" ", "");           /* halfwidth space */
                stCode = stCode.Replace("\t", "");          /* horizontal tab */
                stCode = Strings.StrConv(stCode, VbStrConv.Narrow);
                if (!stCode.StartsWith("1") && !stCode.StartsWith("2"))
                {
                    return;
                }
                m_tj = new JpoApi.ApplicantAttorneyCd(stCode, "");
                if (m_tj.m_error == m_tj.e_NONE)
                {
                    m_name2 = m_tj.m_data.name ?? "";
                    m_representative = m_tj.m_data.representative ?? "";
                    m_phone = m_tj.m_data.phone ?? "";
                    m_fax = m_tj.m_data.fax ?? "";
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// True when the name, spaces removed, is the registered one.
        /// </summary>
        public bool Attorney(string attorney)
        {
            return m_name2.Length > 0
                && attorney.Replace(" ", "").Replace("　", "") == m_name2.Replace(" ", "").Replace("　", "");
        }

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
