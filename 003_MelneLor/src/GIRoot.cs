/*
 * Empty class; its content is only the auto-singleton base.
 */
using MonoEX;

public class GIRoot : SingletonAuto<GIRoot>
{
}
