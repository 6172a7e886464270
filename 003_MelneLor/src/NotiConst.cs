/*
 * Defines string constants used as notification names, each holding the PascalCase form of its
 * constant's name.
 */
using UnityEngine; 

public class NotiConst
{
    public const string START_UP = "StartUp";
    public const string DISPATCH_MESSAGE = "DispatchMessage";
    public const string UPDATE_MESSAGE = "UpdateMessage";
    public const string UPDATE_EXTRACT = "UpdateExtract";
    public const string UPDATE_DOWNLOAD = "UpdateDownload"; 
    public const string UPDATE_PROGRESS = "UpdateProgress"; 
}
