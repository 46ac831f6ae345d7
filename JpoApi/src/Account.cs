/*
 * Holds the API account (address, ID and password) and reads or writes it as indented JSON in one
 * file under the user's application data folder. Load never returns null.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace JpoApi
{
    /// <summary>
    /// 特許庁の情報 API のアカウント（アドレス、ID、パスワード）。一つの設定ファイルに JSON で保存する。
    /// アドレスに既定値はないので、利用者が設定ファイルに書く。
    /// </summary>
    public class Account
    {
        /// <summary>
        /// Every property defaults to "", so a missing key in the file leaves "" rather than null.
        /// </summary>
        public string Address { get; set; } = "";
        public string Id { get; set; } = "";
        public string Password { get; set; } = "";

        // 設定ファイルの場所。テストは一時ファイルに差し替える。
        public static string FilePath { get; set; }
            = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "JpoApi.json");

        // ファイルがないか読めないときは、空文字列のアカウントを返す。
        public static Account Load()
        {
            try
            {
                if (File.Exists(FilePath))
                {
                    // The JSON text "null" deserializes to null, so it also falls back to an empty
                    // account.
                    return JsonConvert.DeserializeObject<Account>(File.ReadAllText(FilePath)) ?? new Account();
                }
            }
            catch (JsonException)
            {
            }
            // Only a JsonException is caught, so an I/O exception from reading the file passes to
            // the caller.
            return new Account();
        }

        public void Save()
        {
            // GetFullPath is needed because a bare file name has an empty directory name, which
            // CreateDirectory rejects. The folder is created first because WriteAllText throws
            // when it is missing.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }
}
