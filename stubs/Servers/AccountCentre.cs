// Stands in for the SDK's account centre and payment server (account.example): reads the body CFunction.BuildRequestBuffer
// builds ("1.0.6&" + Base64 JSON whose Param is CAES-encrypted with the AppSecret), keeps accounts and orders in memory,
// and answers a QKSDKReturn as CFunction.ParseWWW reads it (CAES.Dencrypt with the AppSecret, then JSON).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using QKSDKUtils;

namespace Servers
{
    public class AccountCentre
    {
        /// <summary>The state an order keeps: nothing here ever takes a payment.</summary>
        public const string Unpaid = "0";

        class Account
        {
            public QKSDKUser User;
            public string Password;
        }

        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };

        readonly ServerSettings mSettings;
        readonly Dictionary<string, Account> mByAccount = new Dictionary<string, Account>();
        readonly Dictionary<string, Account> mById = new Dictionary<string, Account>();
        readonly Dictionary<string, string> mVerCodes = new Dictionary<string, string>();
        readonly Dictionary<string, QKSDKPayOrder> mOrders = new Dictionary<string, QKSDKPayOrder>();
        readonly Random mRandom = new Random();
        int mNextId = 10000;

        public AccountCentre(ServerSettings settings) { mSettings = settings; }

        /// <summary>True when the id is a registered user holding this token (the gateway's and game server's check).</summary>
        public bool CheckToken(string userId, string token)
        {
            lock (this)
            {
                Account a;
                return userId != null && mById.TryGetValue(userId, out a) && !string.IsNullOrEmpty(token) && a.User.Token == token;
            }
        }

        public string Handle(string path, byte[] body)
        {
            string name = path.Split('?')[0].Trim('/');
            Dictionary<string, string> p = ReadParam(body);
            QKSDKReturn ret;
            lock (this) ret = Answer(name, p);
            if (ret == null) return null;
            Console.WriteLine("account {0}: {1}", name, ret.ErrorCode);
            return EncryptAnswer(JsonSerializer.Serialize(ret, Json));
        }

        QKSDKReturn Answer(string name, Dictionary<string, string> p)
        {
            Account a;
            switch (name)
            {
                case "UserRegist":
                    if (string.IsNullOrEmpty(Get(p, "Account")) || string.IsNullOrEmpty(Get(p, "Password")))
                        return QKSDKReturn.NewError(1, "account and password are needed");
                    if (mByAccount.ContainsKey(p["Account"])) return QKSDKReturn.NewError(2, "account exists");
                    return LoggedIn(Register(p["Account"], p["Password"], Get(p, "FromType"), 0));
                case "UserLogin":
                    if (!mByAccount.TryGetValue(Get(p, "Account") ?? "", out a) || a.Password != Get(p, "Password"))
                        return QKSDKReturn.NewError(3, "wrong account or password");
                    return LoggedIn(a);
                case "UserQuickRegist":
                    string guest;
                    do guest = "guest" + mRandom.Next(100000, 999999); while (mByAccount.ContainsKey(guest));
                    return LoggedIn(Register(guest, guest, "QK", 1));
                case "UserAutoRegist":
                    if (string.IsNullOrEmpty(Get(p, "Account"))) return QKSDKReturn.NewError(1, "account is needed");
                    if (!mByAccount.TryGetValue(p["Account"], out a)) a = Register(p["Account"], Get(p, "Password"), Get(p, "FromType"), 0);
                    else if (a.Password != Get(p, "Password")) return QKSDKReturn.NewError(3, "wrong account or password");
                    return LoggedIn(a);
                case "UserChangePassword":
                    if (!mByAccount.TryGetValue(Get(p, "Account") ?? "", out a) || a.Password != Get(p, "Password"))
                        return QKSDKReturn.NewError(3, "wrong account or password");
                    if (string.IsNullOrEmpty(Get(p, "NewPassword"))) return QKSDKReturn.NewError(1, "new password is needed");
                    a.Password = p["NewPassword"];
                    return QKSDKReturn.NewOK(string.Empty);
                case "SendVerCodeToPhone":
                    if (string.IsNullOrEmpty(Get(p, "PhoneNum"))) return QKSDKReturn.NewError(1, "phone number is needed");
                    mVerCodes[p["PhoneNum"]] = mRandom.Next(100000, 999999).ToString();
                    Console.WriteLine("account: code {0} sent to {1}", mVerCodes[p["PhoneNum"]], p["PhoneNum"]);
                    return QKSDKReturn.NewOK(string.Empty);
                case "UserRetrievePassword":
                    a = FindByPhone(Get(p, "PhoneNum"));
                    if (a == null || !CodeMatches(p)) return QKSDKReturn.NewError(4, "wrong phone number or code");
                    if (string.IsNullOrEmpty(Get(p, "NewPassword"))) return QKSDKReturn.NewError(1, "new password is needed");
                    a.Password = p["NewPassword"];
                    return QKSDKReturn.NewOK(string.Empty);
            }

            // Everything below acts for a logged-in user.
            a = ByToken(p);
            switch (name)
            {
                case "UserBind":
                    if (a == null) return QKSDKReturn.NewError(5, "login expired");
                    if (string.IsNullOrEmpty(Get(p, "Account")) || mByAccount.ContainsKey(p["Account"])) return QKSDKReturn.NewError(2, "account exists");
                    mByAccount.Remove(a.User.Account);
                    a.User.Account = p["Account"];
                    a.User.FromType = Get(p, "FromType") ?? a.User.FromType;
                    a.User.GuestMode = 0;
                    a.Password = Get(p, "Password");
                    mByAccount[a.User.Account] = a;
                    return QKSDKReturn.NewOK(JsonSerializer.Serialize(a.User, Json));
                case "UserBindPhone":
                    if (a == null) return QKSDKReturn.NewError(5, "login expired");
                    if (!CodeMatches(p)) return QKSDKReturn.NewError(4, "wrong phone number or code");
                    a.User.PhoneNum = p["PhoneNum"];
                    return QKSDKReturn.NewOK(JsonSerializer.Serialize(a.User, Json));
                case "RealNameAuthentication":
                    // The client sends the person's details as the SDK's form gave them, with UserId and Token added:
                    // authenticated when there are details and each is filled in.
                    if (a == null) return QKSDKReturn.NewError(5, "login expired");
                    if (p.Count <= 2 || p.Values.Any(string.IsNullOrEmpty)) return QKSDKReturn.NewError(1, "identity details are needed");
                    a.User.RealAuth = 1;
                    return QKSDKReturn.NewOK(string.Empty);
                case "UserGameData":
                    if (a == null) return QKSDKReturn.NewError(5, "login expired");
                    var data = string.IsNullOrEmpty(Get(p, "GameData")) ? null : JsonSerializer.Deserialize<QKSDKGameData>(p["GameData"], Json);
                    if (data != null) { a.User.GameData.RemoveAll(d => d.ServerId == data.ServerId); a.User.GameData.Add(data); }
                    return QKSDKReturn.NewOK(string.Empty);
                case "UserCustomLogic":
                    return QKSDKReturn.NewOK(string.Empty);
                case "UserCreatePayOrder":
                    if (a == null) return QKSDKReturn.NewError(5, "login expired");
                    var order = new QKSDKPayOrder
                    {
                        OrderId = Guid.NewGuid().ToString("N"), State = Unpaid, UserId = a.User.UserId, Account = a.User.Account,
                        RoleId = Get(p, "RoleId"), RoleName = Get(p, "RoleName"), ServerId = Get(p, "ServerId"), ServerName = Get(p, "ServerName"),
                        ProductId = Get(p, "ProductId"), ProductCount = Get(p, "ProductCount"), ChannelName = Get(p, "Channel"),
                        PackageVersion = Get(p, "Version"), CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ExtParam = new Dictionary<string, string>()
                    };
                    mOrders[order.OrderId] = order;
                    return QKSDKReturn.NewOK(JsonSerializer.Serialize(order, Json));
                case "UserCheckPayOrderState":
                case "UserCreateWXPayOrderForApp":
                case "UserCreateAliPayOrderForApp":
                case "UserPayProve":
                    QKSDKPayOrder known;
                    if (a == null) return QKSDKReturn.NewError(5, "login expired");
                    if (!mOrders.TryGetValue(Get(p, "OrderId") ?? "", out known) || known.UserId != a.User.UserId)
                        return QKSDKReturn.NewError(6, "no such order");
                    return QKSDKReturn.NewOK(JsonSerializer.Serialize(known, Json));
            }
            return null;
        }

        Account Register(string account, string password, string fromType, int guestMode)
        {
            var a = new Account
            {
                Password = password,
                User = new QKSDKUser { UserId = (mNextId++).ToString(), Account = account, FromType = fromType ?? "QK", GuestMode = guestMode }
            };
            mByAccount[account] = a;
            mById[a.User.UserId] = a;
            return a;
        }

        QKSDKReturn LoggedIn(Account a)
        {
            a.User.Token = Guid.NewGuid().ToString("N");
            a.User.LastLoginTime = DateTime.Now.ToFileTime();
            a.User.LastLoginZone = mSettings.PointID;
            return QKSDKReturn.NewOK(JsonSerializer.Serialize(a.User, Json));
        }

        Account ByToken(Dictionary<string, string> p)
        {
            Account a;
            return mById.TryGetValue(Get(p, "UserId") ?? "", out a) && a.User.Token == Get(p, "Token") ? a : null;
        }

        Account FindByPhone(string phone)
        {
            if (string.IsNullOrEmpty(phone)) return null;
            foreach (var a in mById.Values) if (a.User.PhoneNum == phone) return a;
            return null;
        }

        bool CodeMatches(Dictionary<string, string> p)
        {
            string code;
            return !string.IsNullOrEmpty(Get(p, "PhoneNum")) && mVerCodes.TryGetValue(p["PhoneNum"], out code) && code == Get(p, "VerCode");
        }

        static string Get(Dictionary<string, string> p, string key)
        {
            string v;
            return p.TryGetValue(key, out v) ? v : null;
        }

        /// <summary>The command's parameters: the JSON after "1.0.6&amp;", its Param decrypted with the AppSecret.</summary>
        Dictionary<string, string> ReadParam(byte[] body)
        {
            string text = Encoding.UTF8.GetString(body);
            int amp = text.IndexOf('&');
            if (amp < 0) return new Dictionary<string, string>();
            var req = JsonSerializer.Deserialize<Dictionary<string, string>>(Convert.FromBase64String(text.Substring(amp + 1)));
            string param;
            if (!req.TryGetValue("Param", out param)) return new Dictionary<string, string>();
            using (var aes = NewAes())
            {
                byte[] enc = Convert.FromBase64String(param);
                string json = Encoding.UTF8.GetString(aes.DecryptCbc(enc, aes.IV, PaddingMode.PKCS7));
                return JsonSerializer.Deserialize<Dictionary<string, string>>(json);
            }
        }

        /// <summary>
        /// The client decrypts without removing padding (CAES.Dencrypt), so the answer is padded with spaces, which the
        /// JSON reader skips, to whole blocks and encrypted with no further padding.
        /// </summary>
        string EncryptAnswer(string json)
        {
            byte[] data = Encoding.UTF8.GetBytes(json);
            int len = (data.Length + 15) / 16 * 16;
            byte[] padded = new byte[len];
            Buffer.BlockCopy(data, 0, padded, 0, data.Length);
            for (int i = data.Length; i < len; i++) padded[i] = (byte)' ';
            using (var aes = NewAes())
                return Convert.ToBase64String(aes.EncryptCbc(padded, aes.IV, PaddingMode.None));
        }

        Aes NewAes()
        {
            var aes = Aes.Create();
            aes.Key = Encoding.UTF8.GetBytes(mSettings.AppSecret);
            aes.IV = new byte[16];
            return aes;
        }
    }
}
