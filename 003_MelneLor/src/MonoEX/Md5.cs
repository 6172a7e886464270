using System.Security.Cryptography;

namespace MonoEX
{
    /// <summary>
    /// Declares an Md5 class with no members.
    /// </summary>
    public class Md5
    {
    }
}
