/*
 * Turns a string that may be a percent-encoded local path or a OneDrive or SharePoint web address
 * into a local file system path. ToLocalPath first returns the decoded input if it already exists
 * on disk, then branches on the host. Personal-drive addresses map their first path segment to an
 * account folder found in the current user's registry. SharePoint addresses keep everything after
 * a Documents library segment and join it to the folder for that host, or to an
 * environment-variable fallback. Short-link hosts are followed with an HTTP HEAD request, and the
 * result is converted again. When nothing matches, the decoded string comes back unchanged.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using Microsoft.Win32;

namespace JpoApi
{
    public static class OneDrivePathConverter
    {
        public static string ToLocalPath(string urlOrPath)
        {
            if (string.IsNullOrWhiteSpace(urlOrPath)) throw new ArgumentNullException(nameof(urlOrPath));

            // Decoding first lets an escaped local path such as "C:\My%20Files" be tested on disk
            // as "C:\My Files"; segments below are unescaped a second time.
            string decoded = Uri.UnescapeDataString(urlOrPath);
            if (Directory.Exists(decoded) || File.Exists(decoded)) return decoded;

            if (Uri.TryCreate(decoded, UriKind.Absolute, out Uri uri))
            {
                if (uri.Host.Equals("d.docs.live.net", StringComparison.OrdinalIgnoreCase))
                {
                    // A split count of 2 keeps the remainder intact: "/abc123/Docs/a.txt" gives
                    // cid "abc123" and rel "Docs/a.txt", which becomes Docs\a.txt on Windows. If
                    // no account matches, control falls through to the later host checks.
                    var parts = uri.AbsolutePath.TrimStart('/').Split(new[] { '/' }, 2);
                    string cid = parts[0];
                    string rel = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]).Replace('/', Path.DirectorySeparatorChar) : "";
                    string root = GetLocalOneDriveRootForCid(cid);
                    if(!string.IsNullOrEmpty(root)) return Path.Combine(root, rel);
                }

                if (uri.Host.EndsWith(".sharepoint.com", StringComparison.OrdinalIgnoreCase))
                {
                    var segments = uri.AbsolutePath.TrimStart('/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                                      .Select(Uri.UnescapeDataString).ToArray();
                    // Only the first library segment counts: "/sites/x/Shared Documents/f/a.docx"
                    // gives idx 2 and rel "f\a.docx". An address ending at the library segment
                    // itself yields no mapping.
                    int idx = Array.FindIndex(segments, p => p.Equals("Documents", StringComparison.OrdinalIgnoreCase)
                                                          || p.Equals("Shared Documents", StringComparison.OrdinalIgnoreCase));
                    if (idx >= 0 && idx + 1 < segments.Length)
                    {
                        string rel = Path.Combine(segments.Skip(idx + 1).ToArray());
                        string root = GetLocalOneDriveRootForResource(uri.Host);
                        if(!string.IsNullOrEmpty(root)) return Path.Combine(root, rel);
                    }
                }

                if (uri.Host.Equals("1drv.ms", StringComparison.OrdinalIgnoreCase) || uri.Host.Equals("skydrive.live.com", StringComparison.OrdinalIgnoreCase) || uri.Host.Equals("onedrive.live.com", StringComparison.OrdinalIgnoreCase))
                {
                    // The resolved address goes back through the same existence and host checks.
                    if (TryResolveRedirect(decoded, out string final)) return ToLocalPath(final);
                }
            }

            return decoded; // fallback
        }

        private static bool TryResolveRedirect(string url, out string finalUrl)
        {
            finalUrl = null;
            try
            {
                var handler = new HttpClientHandler { AllowAutoRedirect = true };
                using (var client = new HttpClient(handler))
                using (var msg = new HttpRequestMessage(HttpMethod.Head, url))
                {
                    // This blocks on the async send. The handler follows redirects, so
                    // RequestMessage.RequestUri holds the last address requested. Any exception,
                    // including a network failure, makes the method return false.
                    var resp = client.SendAsync(msg).Result;
                    finalUrl = resp.RequestMessage.RequestUri.ToString();
                    return !string.Equals(finalUrl, url, StringComparison.OrdinalIgnoreCase);
                }
            }
            catch { return false; }
        }

        private static string GetLocalOneDriveRootForCid(string cid)
        {
            // Each subkey under Accounts is tried in turn. The first one whose CID matches,
            // ignoring case, and whose UserFolder exists on disk is returned; otherwise the result
            // is null.
            using (var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\OneDrive\Accounts"))
            {
                if (key == null) return null;
                foreach (var sub in key.GetSubKeyNames())
                {
                    using (var k = key.OpenSubKey(sub))
                    {
                        var regCid = k?.GetValue("CID") as string;
                        var userFolder = k?.GetValue("UserFolder") as string;
                        if (!string.IsNullOrEmpty(regCid) && regCid.Equals(cid, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(userFolder) && Directory.Exists(userFolder))
                            return userFolder;
                    }
                }
            }
            return null;
        }

        private static string GetLocalOneDriveRootForResource(string resourceHost)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\OneDrive\Accounts"))
            {
                if (key == null) return null;
                foreach (var sub in key.GetSubKeyNames())
                {
                    using (var k = key.OpenSubKey(sub))
                    {
                        var spoHost = k?.GetValue("SPOResourceId") as string;
                        var userFolder = k?.GetValue("UserFolder") as string;
                        if (!string.IsNullOrEmpty(spoHost) && spoHost.Equals(resourceHost, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(userFolder) && Directory.Exists(userFolder))
                            return userFolder;
                    }
                }
            }
            // Unlike the CID lookup, a failed host match still falls back to environment
            // variables, so the path may land under a folder not tied to this host.
            return GetFallbackOneDriveRoot();
        }

        private static string GetFallbackOneDriveRoot()
        {
            // Array order sets priority, and the first variable naming an existing directory wins.
            var envVars = new[] { "OneDriveCommercial", "OneDriveConsumer", "OneDrive" };
            foreach (var v in envVars)
            {
                var val = Environment.GetEnvironmentVariable(v);
                if (!string.IsNullOrEmpty(val) && Directory.Exists(val)) return val;
            }
            return null;
        }
    }
}
