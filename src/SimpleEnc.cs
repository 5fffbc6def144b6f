/// <summary>
/// Keeps a number encoded in memory with a key drawn for the run: decInt(encInt(x)) == x.
/// </summary>
public static class SimpleEnc {
   private static readonly int KEY = new System.Random().Next();

   public static int encInt(int value) {
      return value ^ KEY;
   }

   public static int decInt(int value) {
      return value ^ KEY;
   }
}
