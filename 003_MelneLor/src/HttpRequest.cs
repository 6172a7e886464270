using System;
using System.Collections.Generic;
using UnityEngine;

public class HttpRequest
{
	public HttpRequest(string url, byte[] data)
	{
		mUrl = url;
		mParam = data;
	}

	public bool Finished
	{
		get
		{
			return mWWW != null && mWWW.isDone;
		}
	}

	public string Text
	{
		get
		{
			return (mWWW == null) ? string.Empty : mWWW.text;
		}
	}

	public string Error
	{
		get
		{
			return (mWWW == null) ? string.Empty : mWWW.error;
		}
	}

	public byte[] Bytes
	{
		get
		{
			return (mWWW != null) ? mWWW.bytes : null;
		}
	}

	public string Url
	{
		get
		{
			return (mWWW == null) ? string.Empty : mWWW.url;
		}
	}

	public void Release()
	{
		if (mWWW != null)
		{
			mWWW.Dispose();
			mWWW = null;
		}
	}

	public void Send()
	{
		mWWW = MemoryManage.Create<WWW>(new WWW(mUrl, mParam));
	}

	public void NotifyFinished()
	{
		// The logged delay is counted from construction, not from Send, because mCreateTime is set
		// when the object is built.
		CLog.LogDebugFormat("地址{0}延时...{1}毫秒", new object[]
		{
			mUrl,
			(DateTime.Now - mCreateTime).TotalMilliseconds
		});
		for (int i = 0; i < mOnFinish.Count; i++)
		{
			// Each listener runs in its own try, so an exception is logged by message and the
			// remaining listeners still run.
			try
			{
				mOnFinish[i](this);
			}
			catch (Exception ex)
			{
				CLog.LogError(ex.Message);
			}
		}
	}

	public void AddListener(OnHttpRequestFinish onFinish)
	{
		if (onFinish != null)
		{
			mOnFinish.Add(onFinish);
		}
	}

	protected WWW mWWW;

	protected byte[] mParam;

	private DateTime mCreateTime = DateTime.Now;

	protected string mUrl = string.Empty;

	protected readonly List<OnHttpRequestFinish> mOnFinish = new List<OnHttpRequestFinish>();
}
