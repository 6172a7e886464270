/// <summary>
/// Holds one request's outcome: OnRequestFinished stores the map, flags an error when the map is
/// null, and marks the loader finished.
/// </summary>
public class RequestLoader
{
	private QK_JsonValue_Map mResult;
	private bool mHasError = false;
	private bool mFinished = false;
	public void OnRequestFinished(QK_JsonValue_Map cmd)
	{
		mResult = cmd;
		if(mResult == null)
		{
			mHasError = true;
		}
		mFinished = true;
	}

	public bool Finished
	{
		get
		{
			return mFinished;
		}
	}

	public bool HasError
	{
		get
		{
			return mHasError;
		}
	}

	public QK_JsonValue_Map Result
	{
		get
		{
			return mResult;
		}
	}
}
