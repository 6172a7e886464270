/*
 * Game side of an SDK: it supplies the app key, secret and game data, and receives the init and
 * login results.
 */
using QKSDKUtils;

namespace QKSDK
{
	public interface ISDKListener
	{
		string AppKey { get; }

		string AppSecret { get; }

		void FillGameData(QKSDKGameData gameData);

		void OnSDKInitFinished();

		void OnSDKLoginSuccess(QKSDKUser user);

		void OnSDKLoginFailed(int errorCode, string msg);
	}
}
