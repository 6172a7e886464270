/*
 * Declares two message-box methods taking a message, two button labels and a close event.
 */
using UnityEngine;
using DG.Tweening;

class GUIEX
{
    public void ShowMsgBox(string msg, string btn1_text, string btn2_text, IQKEvent onClose)
    {
    }

    private void coShowMsgBox(string msg, string btn1_text, string btn2_text, IQKEvent onClose)
    {

    }
}
