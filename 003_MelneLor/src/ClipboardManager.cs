/*
 * Copies a string to the system clipboard, skipping null input.
 */
using UnityEngine;

public class ClipboardManager : MonoBehaviour
{
    public static void CopyToClipboard(string input)
    {
        if (input != null)
        {
            GUIUtility.systemCopyBuffer = input;
        }
    }

}
