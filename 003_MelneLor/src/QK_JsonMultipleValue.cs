/*
 * Abstract keyed container of JSON values that can be enumerated and filled from JSON text; every
 * Parse overload ends in the char-buffer overload, which hands this container to a new
 * QK_JsonParser as its target.
 */
using System.Collections.Generic;
using System.Collections;


// 容器
public abstract class QK_JsonMultipleValue : QK_JsonValue, IEnumerable
{
	public abstract void addValue(string key,QK_JsonValue v);
	public abstract void addStrValue(string key,string v);
	public abstract void Clear();
    public abstract int Count
    { get; }
    public abstract IEnumerator GetEnumerator(); 

	/// <param name="is_addmode">为true时候代表是继续解析，为false的时候，代表是全新解析，会先运行Clear()</param>
	public bool Parse(string code,bool is_addmode,out int out_errline,out int out_errcolumn)
	{
		char[] codeBuf = code.ToCharArray ();
		return Parse (codeBuf, 0, codeBuf.Length,is_addmode,out out_errline, out out_errcolumn);
	}
	/// <param name="is_addmode">为true时候代表是继续解析，为false的时候，代表是全新解析，会先运行Clear()</param>
    public bool Parse(char[] codeBuf,int startIndex,int BufLen, bool is_addmode, out int out_errline, out int out_errcolumn)
	{
		// A new parser is made per call, so no parser state carries over from one Parse to the
		// next.
		QK_JsonParser parser = new QK_JsonParser ();
		if (!parser.Parse (this, codeBuf, startIndex, BufLen,is_addmode)) {
			parser.GetErrorInfo (out out_errline, out out_errcolumn);
			return false;
		} else {
			// On success both positions are set to -1, since out parameters must be assigned on
			// every path.
			out_errline = out_errcolumn = -1;
			return true;
		}
	}
    // 后续3个函数是对上面函数的一个简单封装
	public bool Parse(string code)
	{
		int outline,outcolumn;
		// These wrappers always pass is_addmode as false and discard the error position.
		return Parse (code, false, out outline, out outcolumn);
	}
    public bool Parse(char[] codeBuf, int startIndex, int BufLen)
	{
        int outline, outcolumn;
        return Parse (codeBuf, startIndex, BufLen,false,out outline, out outcolumn);
	}
	public bool Parse(char[] codeBuf)
	{
		int outline,outcolumn;
		return Parse (codeBuf, 0, codeBuf.Length,false,out outline, out outcolumn);
	}
};
