/*
 * Plain record of a payment order. It holds order and platform IDs, amounts, state, user, role,
 * server, timing, product, channel and terminal details. Every field, including money, counts and
 * times, is a string, and no field has a default value.
 */
using System.Collections.Generic;

namespace QKSDKUtils
{
    public class QKSDKPayOrder
    {
        public string OrderId;

        public string AppId;

        public string PaymentPlatformName;

        public string PaymentPlatformOrderId;

        public string Currency;

        public string NeedMoney;

        public string RealMoney;

        public string State;
        public string UserId;
        public string Account;

        public string RoleId;
        public string RoleName;

        public string ServerId;
        public string ServerName;

        public string CreateTime;
        public string FinishTime;
        public string PaymentPlatformOrderTime;

        public string ProductId;

        public string ProductName;

        public string ProductDes;

        public string ProductCount;

        public string PlatformName;

        public string ChannelName;

        public string PackageVersion;

        public string Terminal;

        /// <summary>
        /// Starts null, so it must be assigned before entries are added.
        /// </summary>
        public Dictionary<string, string> ExtParam;
    }

}
