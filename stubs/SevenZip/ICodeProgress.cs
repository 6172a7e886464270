// Stands in for the LZMA SDK's SevenZip.ICodeProgress (the progress sink the coders take; callers pass null).
namespace SevenZip
{
    public interface ICodeProgress
    {
        void SetProgress(long inSize, long outSize);
    }
}
