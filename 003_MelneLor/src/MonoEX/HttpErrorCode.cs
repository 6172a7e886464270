/*
 * HTTP error codes 1 to 4, plus Weizhi as 99.
 */
namespace MonoEX
{
	public enum HttpErrorCode : int
	{
		Nixu = 1,
		Dengjieguo = 2,
		DiushiShangxiawen = 3,
		BaoCuowu = 4,
		Weizhi = 99,
	}
}
