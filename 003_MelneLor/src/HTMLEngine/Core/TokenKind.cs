/*
 * Token kinds: text, opening tag, closing tag or entity, numbered 0 to 3.
 */
namespace HTMLEngine.Core
{
	internal enum TokenKind : int
	{
		Text = 0,
		TagOpen = 1,
		TagClose = 2,
		Entity = 3
	}
}
