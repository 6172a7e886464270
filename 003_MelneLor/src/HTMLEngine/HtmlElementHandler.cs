/*
 * Callback that receives one HtmlElement and returns nothing.
 */
namespace HTMLEngine
{
	internal delegate void HtmlElementHandler(HtmlElement element);
}
