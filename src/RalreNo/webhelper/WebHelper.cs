/*
 * Wraps the client's calls to a remote HTTP service: login, registration, password reset,
 * token-based queries, authorization deduction, data upload, layout and version lookups, a
 * separate log upload and sync channel, and two local helpers for pinging and opening a browser.
 * Most account methods build a fresh RestSharp client from API_URL plus an endpoint name and post
 * multipart form fields. They echo the raw body to the console and, on HTTP 200, parse it into a
 * JObject handed back through an out parameter. The log methods instead serialize a dictionary to
 * JSON, send it through Post, and translate the server's status_code into small integer codes. No
 * state is shared between calls except the static API_URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using DotNet4.Utilities;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace RalreNo.webhelper
{
    /// <summary>
    /// Every member is static, so the class is used without an instance; each call creates its own
    /// client and request, so nothing about a connection or session carries over from one call to
    /// the next.
    /// </summary>
    public class WebHelper
    {
        /// <summary>
        /// Base address for every RestSharp endpoint below; each method appends a bare endpoint
        /// name such as "login" with plain concatenation, so the value must end with a slash.
        /// Because it is a public mutable static, assigning it at runtime redirects all later
        /// endpoint calls, while WriteLog, ReadLog and GetStreamFromUrl use their own URLs and are
        /// unaffected.
        /// </summary>
        public static string API_URL = "https://api.vendor.example/api/";

        /// <summary>
        /// 出口互联网
        /// </summary>
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(int Description, int ReservedValue);

        /// <summary>
        /// 连接互联网
        /// </summary>
        public static bool Ping()
        {
            // Sends a single ICMP echo to a fixed host and returns true only when the reply status
            // is Success; the Ping object is disposed when the method returns.
            using var pingSender = new Ping();
            var options = new PingOptions { DontFragment = true };
            var data = "ping test data";
            var buffer = Encoding.ASCII.GetBytes(data);
            // The timeout argument is 1200 ms, and the payload is the 14 ASCII bytes of the test
            // string. Send throws PingException for failures it cannot express as a reply status,
            // and that exception is not caught here, so it reaches the caller.
            var reply = pingSender.Send("203.0.113.10", 1200, buffer);
            if (reply.Status == IPStatus.Success)
            {
                // The diagnostic lines are printed only for a successful reply; any other status
                // skips them and the method simply returns false.
                Console.WriteLine(@"主机地址::" + reply.Address);
                Console.WriteLine(@"往返时间::" + reply.RoundtripTime);
                Console.WriteLine(@"生存时间TTL::" + reply.Options.Ttl);
                Console.WriteLine(@"缓冲区大小::" + reply.Buffer.Length);
                Console.WriteLine(@"数据包是否分段::" + reply.Options.DontFragment);
            }
            return reply.Status == IPStatus.Success;
        }

        /// <summary>
        /// 上传读写记录
        /// </summary>
        /// <param name="id">模块ID</param>
        /// <param name="msg">操作记录原文</param>
        public static int WriteLog(string id, string msg)
        {
            // The payload is a JSON object with two string fields, for example id "7" and msg
            // "read" serialize to {"mech_id":"7","mech_data":"read"}, which Post sends as the
            // request body.
            const string url = "http://log.vendor.example/api/postData";
            var dict = new Dictionary<string, string>();
            dict.Add("mech_id", id);
            dict.Add("mech_data", msg);
            var result = Post(JsonConvert.SerializeObject(dict), url);
            // An empty body from Post is mapped to 1 before any parsing, so only non-empty text
            // reaches the deserializer; text that is not valid JSON makes DeserializeObject throw
            // out of this method.
            if (result == "") return 1;
            var logresult = JsonConvert.DeserializeObject<LogResult>(result);
            // Return codes are 0 for success, 1 for an empty response, 2 and 3 for the two
            // recognized server codes, and 4 for any other status_code. For example, a reply whose
            // status_code is "10008" yields 3, and one whose status_code is "500" yields 4. The
            // codes are compared as strings, so they must match the text exactly.
            switch (logresult.status_code)
            {
                case "10011": return 2; //无权限
                case "10008": return 3; //没有新增数据
                case "200": return 0; //成功
                default: return 4; //失败
            }
        }

        /// <summary>
        /// 通过默认浏览器打开某URL
        /// </summary>
        public static void OpenDefaultBrowserUrl(string url)
        {
            // Every failure inside the try block is swallowed by the empty catch, from a missing
            // registry value to an error from Process.Start. The method therefore never throws,
            // and a caller cannot tell whether a browser actually opened.
            try
            {
                //获取系统默认浏览器路径
                var key = Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command\\");
                // The key holds the shell command registered for http links; when it is absent,
                // the method goes straight to the explorer fallback below.
                if (key != null)
                {
                    // Reads the key's default (unnamed) value, which is the full command line
                    // registered for opening an http link.
                    var str = key.GetValue("").ToString();
                    // IndexOf with Ordinal comparison is case-sensitive, so lowercase ".exe" is
                    // tried first and uppercase ".EXE" second; a mixed spelling such as ".Exe"
                    // leaves m at -1.
                    var m = str.IndexOf(".exe", StringComparison.Ordinal);
                    if (m == -1)
                    {
                        m = str.IndexOf(".EXE", StringComparison.Ordinal);
                    }
                    // Cuts the executable path out of a quoted command. For "\"C:\b.exe\" %1",
                    // ".exe" starts at index 5, so Substring(1, 8) begins just after the opening
                    // quote and takes exactly C:\b.exe. The slice assumes the value begins with a
                    // quote character.
                    var path = str.Substring(1, m + 3);
                    //打开浏览器网页
                    var op = System.Diagnostics.Process.Start(path, url);
                    // Process.Start returns null when no new process was started, and only then
                    // are the fallbacks tried in order: explorer.exe with the URL as its argument,
                    // then Process.Start on the URL itself.
                    if (op == null)
                    {
                        var eg = System.Diagnostics.Process.Start("explorer.exe", url);
                        if (eg == null)
                        {
                            System.Diagnostics.Process.Start(url);
                        }
                    }
                }
                else//调用默认浏览器
                {
                    // Without a registered http command, the URL goes to explorer.exe first, and
                    // only if that starts no new process is it passed to Process.Start directly.
                    var eg = System.Diagnostics.Process.Start("explorer.exe", url);
                    if (eg == null)
                    {
                        System.Diagnostics.Process.Start(url);
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// 同步客户云端读写历史记录到本地PC
        /// </summary>
        /// <param name="num">每页的结果数量</param>
        /// <param name="page">页码</param>
        public static int ReadLog(int num, int page)
        {
            // Requests one page of the server's log list. num is the page size and page the page
            // index, both serialized as JSON integers, for example num 20 and page 1 become
            // {"num":20,"page":1}.
            const string url = "http://log.vendor.example/api/syncList";
            var dict = new Dictionary<string, int>();
            dict.Add("num", num);
            dict.Add("page", page);
            var result = Post(JsonConvert.SerializeObject(dict), url);
            // Only the outcome is reported: 1 for an empty body, 0 when status_code is "200", and
            // 4 for anything else. Any records in the reply are parsed into LogResult but are
            // neither kept nor returned by this method.
            if (result == "") return 1;
            var logresult = JsonConvert.DeserializeObject<LogResult>(result);
            switch (logresult.status_code)
            {
                case "200": return 0; //成功
                default: return 4; //失败
            }
        }

        /// <summary>
        /// Sends msg as the body of a POST to url through HttpHelper.GetHtml and returns the Html
        /// text of the result unchanged; WriteLog and ReadLog treat an empty return as failure and
        /// parse anything else as JSON.
        /// </summary>
        public static string Post(string msg, string url)
        {
            var http = new HttpHelper();
            var item = new HttpItem
            {
                URL = url,//URL     必需项    
                Method = "POST",//URL     可选项 默认为Get 
                Timeout = 100000,//连接超时时间     可选项默认为100000
                ReadWriteTimeout = 30000,//写入Post数据超时时间     可选项默认为30000
                IsToLower = false,//得到的HTML代码是否转成小写     可选项默认转小写
                Cookie = "",//字符串Cookie     可选项
                UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:18.0) Gecko/20100101 Firefox/18.0",//用户的浏览器类型，版本，操作系统     可选项有默认值
                Accept = "text/html, application/xhtml+xml, */*",//    可选项有默认值
                ContentType = "application/json",//返回类型    可选项有默认值
                Referer = "http://www.vendor.example",//来源URL     可选项
                Allowautoredirect = false,
                Postdata = msg,//Post数据     可选项GET时不需要写
                ResultType = ResultType.String//返回数据类型，是Byte还是String
            };
            var result = http.GetHtml(item);
            var text = result.Html;
            return text;
        }

        /// <summary>
        /// Posts email, password and company_id as multipart form fields to the login endpoint. On
        /// HTTP 200 the whole body becomes resultobject and the method returns true without
        /// inspecting any status field inside it, so callers must check the JSON themselves. Any
        /// other status returns false with a null resultobject.
        /// </summary>
        public static bool UserLogin(string email, string pwd, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "login");
            // RestSharp timeouts are in milliseconds, so each call may wait up to 100 seconds;
            // every endpoint method in this class uses this same pair of values.
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            // An explicit multipart Content-Type with a fixed boundary string is set here and in
            // several methods below, while others leave the multipart header to RestSharp.
            request.AddHeader("Content-Type", "multipart/form-data; boundary=--------------------------048544957811562421094133");
            request.AlwaysMultipartFormData = true;
            request.AddParameter("email", email);
            request.AddParameter("password", pwd);
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            // The raw body is printed before the status check, so it reaches the console for
            // failed requests as well as successful ones.
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// Same form fields as UserLogin, sent to the register endpoint without an explicit
        /// Content-Type header; any 200 reply counts as success regardless of its content.
        /// </summary>
        public static bool UserRegister(string email, string pwd, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "register");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AlwaysMultipartFormData = true;
            request.AddParameter("email", email);
            request.AddParameter("password", pwd);
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// Sends the token with company_id to the me endpoint and hands back the parsed body on any
        /// 200 reply, without checking its status field.
        /// </summary>
        public static bool GetUserInfo(string token, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "me");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AlwaysMultipartFormData = true;
            request.AddParameter("token", token);
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// Unlike the JObject methods, success needs both HTTP 200 and a top-level status of "OK".
        /// Only then is the result member converted back to JSON text and deserialized into
        /// VersionInfo. No token is sent, only company_id.
        /// </summary>
        public static bool GetSoftwareVersion(int companyID, out VersionInfo versioninfo)
        {
            var client = new RestClient(API_URL + "versionInfo");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AddParameter("company_id", companyID);
            request.AlwaysMultipartFormData = true;
            // versioninfo is assigned an empty VersionInfo before the request, so every path that
            // returns false leaves it as that empty object rather than null.
            versioninfo = new VersionInfo();
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                // Casting the status token to string gives null when the member is absent, and
                // null compares unequal to "OK", so a reply without a status member returns false.
                if ((string)resultobject["status"] == "OK")
                {
                    // The result token is turned into JSON text and deserialized again, so
                    // VersionInfo is bound by the normal serializer rather than read field by
                    // field from the JObject.
                    versioninfo = JsonConvert.DeserializeObject<VersionInfo>(((object)resultobject["result"]).ToString());
                    return true;
                }
                else return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same flow as GetSoftwareVersion, sent to the hardwareSystem endpoint and filling the
        /// same VersionInfo shape.
        /// </summary>
        public static bool GetFirmwareVersion(int companyID, out VersionInfo versioninfo)
        {
            var client = new RestClient(API_URL + "hardwareSystem");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AddParameter("company_id", companyID);
            request.AlwaysMultipartFormData = true;
            versioninfo = new VersionInfo();
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                if ((string)resultobject["status"] == "OK")
                {
                    versioninfo = JsonConvert.DeserializeObject<VersionInfo>(((object)resultobject["result"]).ToString());
                    return true;
                }
                else return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Success requires status "OK" in the body. When a 200 reply carries any other status, the
        /// method returns false but resultobject is still set, so callers can read the server's
        /// reply; a non-200 reply returns false with a null resultobject.
        /// </summary>
        public static bool Getcodefromemail(string email, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "forget");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AlwaysMultipartFormData = true;
            request.AddParameter("email", email);
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                if ((string)resultobject["status"] == "OK") return true;
                else return false;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// Sends the email, the code and company_id, and applies the same rule as Getcodefromemail:
        /// true only for status "OK", with resultobject filled for any 200 reply.
        /// </summary>
        public static bool ResetPWDBycode(string email, string code, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "forget_set_pwd");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AlwaysMultipartFormData = true;
            request.AddParameter("email", email);
            request.AddParameter("code", code);
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                if ((string)resultobject["status"] == "OK") return true;
                else return false;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// Posts token, type, data and company_id. Any 200 reply returns true, so whether data is
        /// actually a repeat has to be read from resultobject.
        /// </summary>
        public static bool CheckIDRepeat(string token, string type, string data, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "checkRepeat");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type",
                "multipart/form-data; boundary=--------------------------650429490054680656669674");
            request.AlwaysMultipartFormData = true;
            request.AddParameter("token", token);
            request.AddParameter("type", type);
            request.AddParameter("data", data);
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// The new password is sent in a field named passwd, not the password field used by login
        /// and register. Success needs status "OK", and resultobject is set for any 200 reply.
        /// </summary>
        public static bool SetPWD(string token, string newpassword, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "setPwd");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AlwaysMultipartFormData = true;
            request.AddParameter("token", token);
            request.AddParameter("passwd", newpassword);
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                if ((string)resultobject["status"] == "OK") return true;
                else return false;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// Returns true on any 200 reply; the token is only sent to the server, and nothing local
        /// is cleared because the class keeps no session state.
        /// </summary>
        public static bool UserLogout(string token, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "logout");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AlwaysMultipartFormData = true;
            request.AddParameter("token", token);
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// Posts to decreaseAuth with a layout_id field. BatchDecreaseAuth uses the same endpoint
        /// but sends num instead of layout_id, so the two requests differ only in that field.
        /// </summary>
        public static bool DecreaseAuth(string token, string type, string data, int companyID, int layoutid, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "decreaseAuth");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type",
                "multipart/form-data; boundary=--------------------------650429490054680656669674");
            request.AlwaysMultipartFormData = true;
            request.AddParameter("token", token);
            request.AddParameter("type", type);
            request.AddParameter("data", data);
            request.AddParameter("company_id", companyID);
            request.AddParameter("layout_id", layoutid);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// Sends the same fields and the same Content-Type header as CheckIDRepeat, but to the
        /// record endpoint; any 200 reply is treated as success.
        /// </summary>
        public static bool UploadData(string token, string type, string data, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "record");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type",
                "multipart/form-data; boundary=--------------------------650429490054680656669674");
            request.AlwaysMultipartFormData = true;
            request.AddParameter("token", token);
            request.AddParameter("type", type);
            request.AddParameter("data", data);
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// Sends the token, data, an id field and company_id to the cardId endpoint; any 200 reply
        /// is treated as success, and the parsed body is returned as is.
        /// </summary>
        public static bool ManualAnalysis(string token, string data, string id, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "cardId");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "multipart/form-data; boundary=--------------------------650429490054680656669674");
            request.AlwaysMultipartFormData = true;
            request.AddParameter("token", token);
            request.AddParameter("id", id);
            request.AddParameter("data", data);
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// Its Content-Type names multipart form data without a boundary. The overload below sends
        /// the same fields plus msg, and the compiler picks between them by whether a message
        /// string is passed.
        /// </summary>
        public static bool ApplyCredit(string token, int number, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "applyFor");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "multipart/form-data;");
            request.AlwaysMultipartFormData = true;
            request.AddParameter("token", token);
            request.AddParameter("num", number);
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// Same request as the first ApplyCredit with an extra msg field added after company_id;
        /// success is still any 200 reply.
        /// </summary>
        public static bool ApplyCredit(string token, int number, int companyID, string msgstr, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "applyFor");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "multipart/form-data;");
            request.AlwaysMultipartFormData = true;
            request.AddParameter("token", token);
            request.AddParameter("num", number);
            request.AddParameter("company_id", companyID);
            request.AddParameter("msg", msgstr);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        public static bool BatchDecreaseAuth(string token, string type, string data, int companyID, int num, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "decreaseAuth");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "multipart/form-data; boundary=--------------------------650429490054680656669674");
            request.AlwaysMultipartFormData = true;
            request.AddParameter("token", token);
            request.AddParameter("type", type);
            request.AddParameter("data", data);
            // num is added as its decimal text, so a count of 5 is sent as "5".
            request.AddParameter("num", num.ToString());
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// Sends no token. fc and remark are added only when non-empty, so null and "" are treated
        /// alike and the field is left out of the form, while cardnumber, style and company_id are
        /// always added.
        /// </summary>
        public static bool InsertCardForePrint(string fc, string cardnumber, string style, string remark, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "insertCard");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AlwaysMultipartFormData = true;
            if (!string.IsNullOrEmpty(fc))
                request.AddParameter("fc", fc);
            request.AddParameter("cardnumber", cardnumber);
            request.AddParameter("style", style);
            request.AddParameter("company_id", companyID);
            if (!string.IsNullOrEmpty(remark))
                request.AddParameter("remark", remark);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// page is sent as text, so page 3 goes out as "3". The request carries no page size, so
        /// the number of entries per page is set by the server.
        /// </summary>
        public static bool AuthHistory(string token, int page, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "authHistory");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type",
                "multipart/form-data; boundary=--------------------------822045616409728081486157");
            request.AlwaysMultipartFormData = true;
            request.AddParameter("token", token);
            request.AddParameter("page", page.ToString());
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// Sends only the token and company_id to layoutList and returns the parsed body on any 200
        /// reply.
        /// </summary>
        public static bool GetLayoutList(string token, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "layoutList");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type",
                "multipart/form-data; boundary=--------------------------822045616409728081486157");
            request.AlwaysMultipartFormData = true;
            request.AddParameter("token", token);
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// Downloads the whole response into memory before returning, so a large file occupies its
        /// full size in RAM; a failed download throws WebException to the caller. The WebClient is
        /// disposed on return, but the MemoryStream wraps its own byte array, starts at position 0
        /// and belongs to the caller.
        /// </summary>
        public static Stream GetStreamFromUrl(string url)
        {
            using var wc = new WebClient();
            var bytes = wc.DownloadData(url);
            var stream = new MemoryStream(bytes);
            return stream;
        }

        /// <summary>
        /// Like GetLayoutList but adds the layout id, returning the parsed body of any 200 reply.
        /// </summary>
        public static bool GetLayoutDetail(string token, int id, int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "layoutDetail");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type",
                "multipart/form-data; boundary=--------------------------822045616409728081486157");
            request.AlwaysMultipartFormData = true;
            request.AddParameter("token", token);
            request.AddParameter("id", id);
            request.AddParameter("company_id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }

        /// <summary>
        /// The company identifier goes in a field named id rather than company_id, and no token is
        /// sent; this call returns only the companyDetail JSON and downloads no image itself.
        /// </summary>
        public static bool GetLogo(int companyID, out JObject resultobject)
        {
            var client = new RestClient(API_URL + "companyDetail");
            client.Timeout = 100000;
            client.ReadWriteTimeout = 100000;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type",
                "multipart/form-data; boundary=--------------------------822045616409728081486157");
            request.AlwaysMultipartFormData = true;
            request.AddParameter("id", companyID);
            var response = client.Execute(request);
            Console.WriteLine(response.Content);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                resultobject = JsonConvert.DeserializeObject<JObject>(response.Content);
                return true;
            }
            else
            {
                resultobject = null;
                return false;
            }
        }
    }
}
