// Stand-in for the maker's cloud server (sign-in, company, layouts, billing, records), for local runs and tests.
// Usage: CloudStandIn.exe <prefix like http://127.0.0.1:8765/> <data json>; the program's API_URL is prefix + "api/".
// Every endpoint takes a multipart/form-data POST and answers {"status":"OK"|"error","status_code":"...","result":...}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RalreNo;

namespace CloudStandIn
{
    class Program
    {
        static JObject data;
        static string prefix;
        static string token = Guid.NewGuid().ToString("N");
        static int balance = 0;   //未付费：只有测试专用接口 api/test/balance 能设置余额
        static List<string[]> records = new List<string[]>();

        static void Main(string[] args)
        {
            prefix = args[0];
            data = JObject.Parse(File.ReadAllText(args[1]));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("cloud stand-in listening on " + prefix);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                string endpoint = Regex.Match(ctx.Request.Url.AbsolutePath, "/api/(.+?)/?$").Groups[1].Value;
                JObject answer;
                try
                {
                    answer = Answer(endpoint, ReadForm(ctx.Request));
                }
                catch (Exception ex)
                {
                    answer = Error("500", ex.Message);
                }
                string text = answer == null ? "" : answer.ToString(Formatting.None);
                Console.WriteLine(endpoint + " -> " + text);
                byte[] body = Encoding.UTF8.GetBytes(text);
                ctx.Response.StatusCode = answer == null ? 404 : 200;
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
        }

        //multipart/form-data 的各字段；分隔符取自正文第一行 / the fields of a multipart body (boundary from its first line)
        static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            int eol = body.IndexOf("\r\n");
            if (!body.StartsWith("--") || eol < 0)
                return form;
            foreach (string part in body.Split(new[] { body.Substring(0, eol) }, StringSplitOptions.None))
            {
                int split = part.IndexOf("\r\n\r\n");
                Match name = Regex.Match(part, "name=\"?([^\";\r\n]+)\"?");
                if (split >= 0 && name.Success)
                    form[name.Groups[1].Value] = part.Substring(split + 4).TrimEnd('\r', '\n');
            }
            return form;
        }

        static JObject Reply(object result)
        {
            return new JObject { ["status"] = "OK", ["status_code"] = "200", ["result"] = JToken.FromObject(result) };
        }

        static JObject Error(string code, string msg)
        {
            return new JObject { ["status"] = "error", ["status_code"] = code, ["result"] = msg };
        }

        static string Field(Dictionary<string, string> f, string name)
        {
            return f.TryGetValue(name, out string v) ? v : "";
        }

        static JObject Answer(string endpoint, Dictionary<string, string> f)
        {
            JObject account = (JObject)data["account"];
            if (f.ContainsKey("token") && f["token"] != token)
                return Error("10001", "invalid token");
            JToken layout = data["layouts"].FirstOrDefault(l => (string)l["id"] == Field(f, "id") || (string)l["id"] == Field(f, "layout_id"));
            switch (endpoint)
            {
                case "login":
                    if (Field(f, "email") != (string)account["email"] || Field(f, "password") != (string)account["password"])
                        return Error("10002", "wrong email or password");
                    return Reply(new { token, auth_num = balance, write_pwd = (string)account["write_pwd"] });
                case "companyDetail":
                    if (Field(f, "id") != (string)data["company_id"])
                        return Error("10003", "no such company");
                    return Reply(new { id = (int)data["company_id"], company_name = (string)data["company_name"] });
                case "layoutList":
                    return Reply(data["layouts"].Select(l => new { id = (int)l["id"], title = (string)l["title"] }));
                case "layoutDetail":
                    if (layout == null)
                        return Error("10004", "no such layout");
                    //用窗体传入的同一密钥和向量加密 / encrypted under the key and IV the form passes
                    string cipher = AesCrypto.Encrypt(layout["layout"].ToString(Formatting.None), "YOUR_SECRET_KEY", "YOUR_SECRET_IV");
                    return Reply(new { id = (int)layout["id"], title = (string)layout["title"], data = cipher, license_num = (int)layout["license_num"] });
                case "decreaseAuth":
                    int cost = layout == null ? 1 : (int)layout["license_num"];
                    if (balance < cost)
                        return Error("12021", "insufficient credit");
                    balance -= cost;
                    records.Add(new[] { Field(f, "type"), Field(f, "data") });
                    return Reply(new { auth_num = balance });
                case "record":
                    records.Add(new[] { Field(f, "type"), Field(f, "data") });
                    return Reply("recorded");
                case "checkRepeat":
                    return Reply(new { count = records.Count(r => r[0] == Field(f, "type") && r[1] == Field(f, "data")) });
                case "insertCard":
                    return Reply(new { url = prefix + "card?fc=" + Uri.EscapeDataString(Field(f, "fc")) + "&cardnumber=" + Uri.EscapeDataString(Field(f, "cardnumber")) });
                case "cardId":
                    return Reply("received card data " + Field(f, "data") + " (id " + Field(f, "id") + ") for manual analysis");
                case "applyFor":
                    return Reply("request for " + Field(f, "num") + " credits received");
                case "test/balance":
                    balance = int.Parse(Field(f, "auth_num"));
                    return Reply(new { auth_num = balance });
                default:
                    return null;
            }
        }
    }
}
