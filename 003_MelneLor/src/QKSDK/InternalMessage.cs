/*
 * Holds a command name and its string parameters.
 */
using System.Collections.Generic;

namespace QKSDK
{
    class InternalMessage
    {
        public string Name = string.Empty;

        public Dictionary<string, string> Params = new Dictionary<string, string>();

    }
}
