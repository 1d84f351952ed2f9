namespace Briverix.Easylabel.SoftwareProtection.WibuKey
{
  /// <summary>
  /// The edition a key is programmed for, as BriverixWibukeyDataConverter reads it from the key's
  /// program-type number.
  /// </summary>
  enum ProgramType
  {
    BriverixSuper,
    Reseller,
    PrintOnly,
    TerminalServer,
    Silver,
    Gold,
    Platinum,
    MultiUser,
    Professional,
    NetPrintServer,
    PlatinumDemo
  }
}
