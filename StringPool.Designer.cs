internal static partial class StringPool {
  private static System.Collections.Generic.Dictionary<int, string> cache;
  private static byte[] data;
  private static StreamBuffer buffer;
  private static short key;
  private static byte[] bytes;
  private static ReadMode mode;
  private static int counter;
  private static int position;
  private static int length;
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  static StringPool() { int seed = 732343008; int offset = 975068175 + seed; cache = new System.Collections.Generic.Dictionary<int, string>(2); counter += -~-~-~~-~(561751225 - seed + offset); mode = (ReadMode)16 | mode; }
  private sealed class StreamBuffer {
    private System.IO.Stream stream;
    private byte[] header;
    public StreamBuffer(System.IO.Stream e) { stream = e; header = new byte[4]; }
  }
}
