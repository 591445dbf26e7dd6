using K4os.Compression.LZ4;

namespace ImmGate.Base.Compression.QuickLZ
{
    /// <summary>
    /// Block compression under the QuickLZ names; the work is done by LZ4 (K4os), whose pickled
    /// blocks carry their own length. Level 1 is fastest, 3 packs tightest.
    /// </summary>
    public static class QuickLz
    {
        public static byte[] Compress(byte[] source, int level)
        {
            var lz4Level = level >= 3 ? LZ4Level.L09_HC : level == 2 ? LZ4Level.L03_HC : LZ4Level.L00_FAST;
            return LZ4Pickler.Pickle(source, lz4Level);
        }

        public static byte[] Decompress(byte[] source)
        {
            return LZ4Pickler.Unpickle(source);
        }
    }
}
