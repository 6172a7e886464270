/*
 * Test applied to one HtmlChunk that returns true when the chunk matches.
 */
namespace HTMLEngine.Core
{
	internal delegate bool HtmlChunkPredicate(HtmlChunk chunk);
}
