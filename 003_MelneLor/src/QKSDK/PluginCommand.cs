/*
 * A QKCommand subclass whose Send simply defers to the base Send.
 */
using QKSDKUtils;

namespace QKSDK
{
    class PluginCommand : QKCommand
    {
        public PluginCommand(string cmdName, string tag) : base(cmdName, tag) { }


        public override QKCommand Send()
        {
            return base.Send();
        }
    }
}
