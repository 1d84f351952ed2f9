using System;
using Briverix.Easylabel.SoftwareProtection.WibuKey;

namespace Example
{
  /// <summary>
  /// Usage: Example.exe LANGUAGE NUMBER... - sets the language, then prints the edition name and
  /// ProgramType for each key program-type number.
  /// </summary>
  class Program
  {
    static void Main(string[] args)
    {
      WibuKeyID_Strings.setCulture(args.Length > 0 ? args[0] : "en-US");
      for (int i = 1; i < args.Length; i++)
      {
        BriverixWibukeyDataConverter converter = new BriverixWibukeyDataConverter(int.Parse(args[i]));
        Console.WriteLine(args[i] + ": " + converter + " (" + converter.ProgramType + ")");
      }
      Console.WriteLine("Is32Bit: " + DllImports.Is32Bit + ", Is64Bit: " + DllImports.Is64Bit);
    }
  }
}
