/*
 * Record of an ELMPer_Type, delayTime, two strings and a string list from MemoryManage.Create.
 */
using System.Collections.Generic;

public class LM_Performance
{
    //type
    public ELMPer_Type type;
    //delay
    public float delayTime;
    public string desc2;
    public string desc3;
    public List<string> descList = MemoryManage.Create<List<string>>(new List<string>());
}
