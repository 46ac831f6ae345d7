/*
 * Binds each JPO lookup to its law and API name and to the type that "data" is read into. Building
 * an instance sends the request at once through JpoApiLookup, so after the constructor a caller
 * only checks m_error and reads m_data. Arguments become URL path segments in the order given.
 */
using Newtonsoft.Json.Linq;

namespace JpoApi
{
    // 引き合わせごとの API 名と data の形。送信とエラーは JpoApiLookup が受け持つ。
    // AppProgress の data は呼び出し側が m_response から自分の型で読むので JObject のまま。

    public class AppProgress : JpoApiLookup<JObject>
    {
        /// <summary>
        /// The number is one escaped path segment. Token "" means the last sign-in is reused, or a
        /// new one is made.
        /// </summary>
        public AppProgress(string number, string token) : base("patent", "app_progress", token, number) { }
    }

    public class DesignAppProgress : JpoApiLookup<JObject>
    {
        public DesignAppProgress(string number, string token) : base("design", "app_progress", token, number) { }
    }

    public class TrademarkAppProgress : JpoApiLookup<JObject>
    {
        public TrademarkAppProgress(string number, string token) : base("trademark", "app_progress", token, number) { }
    }

    // kind は "application", "publication" または "registration"。
    public class CaseNumbers
    {
        /// <summary>
        /// Keys absent from "data" stay null.
        /// </summary>
        public string applicationNumber { get; set; }
        public string publicationNumber { get; set; }
        public string nationalPublicationNumber { get; set; }
        public string registrationNumber { get; set; }
        public string internationalPublicationNumber { get; set; }
    }

    public class CaseNumberReference : JpoApiLookup<CaseNumbers>
    {
        /// <summary>
        /// Kind comes before number in the path, giving
        /// …/patent/v1/case_number_reference/{kind}/{number}.
        /// </summary>
        public CaseNumberReference(string kind, string number, string token) : base("patent", "case_number_reference", token, kind, number) { }
    }

    public class DesignCaseNumberReference : JpoApiLookup<CaseNumbers>
    {
        public DesignCaseNumberReference(string kind, string number, string token) : base("design", "case_number_reference", token, kind, number) { }
    }

    public class TrademarkCaseNumberReference : JpoApiLookup<CaseNumbers>
    {
        public TrademarkCaseNumberReference(string kind, string number, string token) : base("trademark", "case_number_reference", token, kind, number) { }
    }

    // 国際出願番号（kind "application"）か国際公開番号（"publication"）から国内移行の出願番号を引く。
    public class PctNationalPhase
    {
        public string applicationNumber { get; set; }
    }

    public class PctNationalPhaseApplicationNumber : JpoApiLookup<PctNationalPhase>
    {
        /// <summary>
        /// Only a patent version of this lookup exists here. Its data holds only the domestic
        /// applicationNumber.
        /// </summary>
        public PctNationalPhaseApplicationNumber(string kind, string number, string token) : base("patent", "pct_national_phase_application_number", token, kind, number) { }
    }

    // 申請人（出願人・代理人）。識別番号が 1 か 2 で始まれば代理人。名前で引いたときは番号と名前だけ。
    public class Person
    {
        public string applicantAttorneyCd { get; set; }
        public string name { get; set; }
        public string representative { get; set; }
        public string phone { get; set; }
        public string fax { get; set; }
    }

    public class Persons
    {
        /// <summary>
        /// Null when the result has no "applicantAttorney" array.
        /// </summary>
        public Person[] applicantAttorney { get; set; }
    }

    public class ApplicantAttorneyCd : JpoApiLookup<Person>
    {
        /// <summary>
        /// Looks up by identification number, so "data" is one person rather than a list.
        /// </summary>
        public ApplicantAttorneyCd(string code, string token) : base("patent", "applicant_attorney_cd", token, code) { }
    }

    public class ApplicantAttorney : JpoApiLookup<Persons>
    {
        /// <summary>
        /// The name is percent-encoded as one path segment, so Japanese text and spaces survive in
        /// the URL.
        /// </summary>
        public ApplicantAttorney(string name, string token) : base("patent", "applicant_attorney", token, name) { }
    }
}
