using System;

namespace Briverix.Easylabel.SoftwareProtection.WibuKey
{
  /// <summary>
  /// Handle of the key system that DllImports.Access2 returns; passed through to the native API as
  /// it is.
  /// </summary>
  struct HWKBSYSTEM
  {
    public IntPtr Handle;
  }

  /// <summary>
  /// Handle of a key entry that DllImports.Open2 returns; passed through to the native API as it is.
  /// </summary>
  struct HWKBENTRY
  {
    public IntPtr Handle;
  }
}
