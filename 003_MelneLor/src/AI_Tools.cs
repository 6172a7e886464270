/*
 * Holds a data directory path two levels above the working directory, plus file-reading helpers
 * that take a name or path.
 */
using UnityEngine;
using System.IO;//文件流
using System.Text;

public class AI_Tools {
    public static string GFilePath = System.IO.Directory.GetCurrentDirectory() + "/../../Data/";

	public static string ReadFile(string fileName)
	{
        StringBuilder content = new StringBuilder();
		return content.ToString();
	}
	public static byte[] ReadFileB(string path)
	{
        return null;

	}

}
