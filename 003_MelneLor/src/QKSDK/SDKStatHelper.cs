/*
 * Reports game events to a statistics server. Init fills cached identity fields and registers
 * OnMarkEvent for GamePointMarkEvent; each such command becomes one query string placed on a
 * shared queue. A never-ending coroutine takes one entry at a time and sends it as an HTTP GET to
 * the statistics host, waiting for that request to finish or fail before the next. Init needs
 * SDKCoroutine.AutoInit to have run, or the loop never starts.
 */
using System;
using UnityEngine;
using QKSDKUtils;
using System.Collections.Generic;
using System.Collections;
using System.Text;

namespace QKSDK {
    /// <summary>
    /// SDK统计助手
    /// </summary>
    internal static class SDKStatHelper {
        private static string mServiceId = string.Empty;
        private static string mUserId = string.Empty;
        private static string mAppId = string.Empty;
        private static string mChannelName = string.Empty;
        private static string mTerminal = string.Empty;
        private static string mPackageName = string.Empty;
        private static string mPackageVersion = string.Empty;
        /// <summary>
        /// Written by OnMarkEvent and drained by coSendLoop, both under a lock on the queue itself.
        /// </summary>
        private static Queue<string> mDataQueue = new Queue<string>();


        public static void Init() {
            GatherData();
            QKCommand.RegListener(SDKCommand.GamePointMarkEvent.Name, OnMarkEvent);
            SDKCoroutine.StartCoroutine(coSendLoop());
        }

        /// <summary>
        /// With Type Login and Param 5 in the command, the record ends in
        /// &amp;Type=Login&amp;Param=5 after the seven fixed fields; without those keys it stops at
        /// UserId.
        /// </summary>
        private static void OnMarkEvent(QKCommand cmd) {
            try {
                GatherData();
                StringBuilder data = new StringBuilder();
                data.AppendFormat("Terminal={0}", mTerminal);
                data.AppendFormat("&Version={0}", mPackageVersion);
                data.AppendFormat("&Package={0}", mPackageName);
                data.AppendFormat("&AppId={0}", mAppId);
                data.AppendFormat("&Channel={0}", mChannelName);
                data.AppendFormat("&ServerId={0}", mServiceId);
                data.AppendFormat("&UserId={0}", mUserId);
                if (cmd.Params.ContainsKey("Type")) {
                    data.AppendFormat("&Type={0}", cmd.Params["Type"].ToString());
                }
                if (cmd.Params.ContainsKey("Param")) {
                    data.AppendFormat("&Param={0}", cmd.Params["Param"].ToString());
                }
                lock (mDataQueue) {
                    mDataQueue.Enqueue(data.ToString());
                }
            } catch (Exception e) {
                Debug.LogError(e.ToString());
            }
        }


        /// <summary>
        /// User and server ids are refreshed on every call; app id, channel, terminal and package
        /// fields are looked up only while empty, so the first non-empty value is kept. Errors are
        /// logged and the fields keep their old values.
        /// </summary>
        private static void GatherData() {
            try {
                if (null != SDKInstance.CurrentUser) {
                    mUserId = SDKInstance.CurrentUser.UserId;
                }
                if (null != SDKInstance.GameData) {
                    mServiceId = SDKInstance.GameData.ServerId;
                }
                if (string.IsNullOrEmpty(mAppId) && null != SDKInstance.Listener) {
                    mAppId = SDKInstance.Listener.AppKey;
                }
                if (string.IsNullOrEmpty(mChannelName)) {
                    mChannelName = SDKInstance.Adapter.ChannelName;
                }
                if (string.IsNullOrEmpty(mTerminal)) {
                    mTerminal = SDKInstance.Terminal.DeviceUniqueId;
                }
                if (string.IsNullOrEmpty(mPackageName) || string.IsNullOrEmpty(mPackageVersion)) {
                    QKSDKPackageInfo v = SDKPackage.GetPackageInfo();
                    if (null != v) {
                        mPackageName = v.PackageName;
                        mPackageVersion = v.PackageVersion;
                    }
                }
            } catch (Exception e) {
                Debug.LogError(e.ToString());
            }
        }


        private static IEnumerator coSendLoop() {
            while (true) {
                if (mDataQueue.Count <= 0) {
                    // Unity treats a yielded number as a wait until the next frame.
                    yield return 5;
                }
                string tempData = string.Empty;
                try {
                    lock (mDataQueue) {
                        if (mDataQueue.Count > 0) {
                            tempData = mDataQueue.Dequeue();
                        }
                    }
                }
                catch (Exception e) {
                    Debug.LogError(e.ToString());
                }
                // The queue is checked again on the next frame.
                if (string.IsNullOrEmpty(tempData)) {
                    yield return 5;
                    continue;
                }
                WWW tempWWW = null;
                try {
                    // The record is appended after the question mark as the query string.
                    string targetUrl = string.Format("http://{0}/QKSDKSataForUnity?{1}", SDKConfig.SDKStatDomain, tempData);
                    tempWWW = new WWW(targetUrl);
                }
                catch (Exception e) {
                    Debug.LogError(e.ToString());
                }
                if (null != tempWWW) {
                    // The loop waits here until the request is done or reports an error, then
                    // moves on to the next entry.
                    while (!tempWWW.isDone && string.IsNullOrEmpty(tempWWW.error)) {
                        yield return null;
                    }
                }
            }
        }
    }
}
