/*
 * Lets the player pick a payment method for an order that arrives as JSON through
 * ShowPaymentPlatformSelectUI, then forwards that order as CreatePayOrderSuccess. The constructor
 * registers the window and the command listener, and OnNewInstance finds the labels and buttons
 * under the root object and wires their clicks. The two method buttons only record a choice in
 * mPaymentType, which the OK button turns into the order's PaymentPlatformName. Each new order
 * resets that choice before the window is shown.
 */
using System;
using UnityEngine;
using QKSDKUtils;

namespace QKSDK
{
    class CPaymentPlatformSelectUI : wnd_base
    {
        enum PaymentType
        {
            None,
            WX,
            ZFB,
        }

        public const string ResName = "ui_pay_self";

        public const string DependPacks = "rom_share";

        GameObject mWXBtn;
        GameObject mZFBBtn;
        GameObject mOKBtn;
        GameObject mCloseBtn;

        UILabel mProductName;
        UILabel mTotalCostRMB;

        GameObject mRoot;

        QKSDKPayOrder mOrder;

        PaymentType mPaymentType = PaymentType.None;

        private CPaymentPlatformSelectUI mSingle;

        public CPaymentPlatformSelectUI()
            : base(ResName)
        {
            mSingle = this;
            // The window is registered under ResName, the same name OnNewInstance later passes to
            // GameObject.Find, so the two must stay in step.
            WndManage.Single.RegWnd(ResName, "UIRoot", DependPacks, 8998, 0,
                WndFadeMode.None, WndAnimationMode.situ, 1, 0, 0, 0);

            QKCommand.RegListener(SDKCommand.ShowPaymentPlatformSelectUI.Name,
                OnShowPaymentPlatformSelectUI);
        }

        protected void OnShowPaymentPlatformSelectUI(QKCommand cmd)
        {
            mOrder = JsonHelper.FromJson<QKSDKPayOrder>(cmd.GetParamAsString("Order"));
            if (mOrder != null)
            {
                // Resetting here means OK does nothing for this order until a method is picked,
                // even if one was picked for an earlier order.
                mPaymentType = PaymentType.None;
                Show(0);
            }
        }


        protected override void OnLostInstance()
        {

        }

        protected override void OnNewInstance()
        {
            mRoot = GameObject.Find(ResName);

            mProductName = GameObjectExtension.FindChild(mRoot.transform, "pay_widget/cost_widget/get").gameObject.GetComponent<UILabel>();
            mTotalCostRMB = GameObjectExtension.FindChild(mRoot.transform, "pay_widget/cost_widget/cost").gameObject.GetComponent<UILabel>();

            mWXBtn = GameObjectExtension.FindChild(mRoot.transform, "pay_widget/pay_widget/wx_btn").gameObject;
            mZFBBtn = GameObjectExtension.FindChild(mRoot.transform, "pay_widget/pay_widget/zfb_btn").gameObject;
            mOKBtn = GameObjectExtension.FindChild(mRoot.transform, "define_btn").gameObject;
            mCloseBtn = GameObjectExtension.FindChild(mRoot.transform, "back_btn").gameObject;

            UIEventListener.Get(mWXBtn).onClick += OnWXBtn_Click;
            UIEventListener.Get(mZFBBtn).onClick += OnZFBBtn_Click;
            UIEventListener.Get(mOKBtn).onClick += OnOKBtn_Click;
            UIEventListener.Get(mCloseBtn).onClick += OnCloseBtn_Click;
        }

        void OnWXBtn_Click(GameObject go)
        {
            mPaymentType = PaymentType.WX;
        }

        void OnZFBBtn_Click(GameObject go)
        {
            mPaymentType = PaymentType.ZFB;
        }

        void OnOKBtn_Click(GameObject go)
        {
            // With no method chosen, the default branch returns, so the window stays open and no
            // command is sent.
            switch (mPaymentType)
            {
                case PaymentType.WX:
                    mOrder.PaymentPlatformName = "WeChatPay";
                    break;
                case PaymentType.ZFB:
                    mOrder.PaymentPlatformName = "AliPay";
                    break;
                default:
                    return;
            }
            Hide(0);

            // PayHelper sends this same command directly when no picker is needed, so listeners
            // receive one order format either way, now carrying the chosen platform name.
            SDKCommand.CreatePayOrderSuccess.AddParam("Order", mOrder.ToString()).Send();
        }

        void OnCloseBtn_Click(GameObject go)
        {
            Hide(0);
        }
    }
}
