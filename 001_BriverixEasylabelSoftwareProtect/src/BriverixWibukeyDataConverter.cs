/*
 * Maps the program-type number read from a protection key to a ProgramType value and a display
 * name for that edition. The constructor does all the work once: it keeps the last decimal digit,
 * picks the enum member and copies the matching text from WibuKeyID_Strings, after which the two
 * getters and ToString only return stored values.
 */
using Briverix.Easylabel.SoftwareProtection.WibuKey;

namespace Briverix.Easylabel.SoftwareProtection.WibuKey
{
  class BriverixWibukeyDataConverter
  {
    ProgramType programType;
    /// <summary>
    /// Copied from a WibuKeyID_Strings field by the constructor; those static fields start out
    /// null, so this is null if WibuKeyID_Strings.setCulture had not run before construction.
    /// </summary>
    string programTypeString;
    bool keyVersionError;

    public BriverixWibukeyDataConverter(int keyProgramType)
    {
      keyVersionError = false;

      //might have a second digit (e.g. 51), we only want to know the first one.
      keyProgramType = keyProgramType % 10;

      // Worked examples: 51 % 10 is 1, giving Reseller, and 7 gives MultiUser. The C# remainder
      // keeps the sign of the dividend, so -3 stays -3 and no numbered case matches it.
      switch (keyProgramType)
      {
        case 0:
          {
            programType = ProgramType.BriverixSuper;
            programTypeString = WibuKeyID_Strings.tharosuperkey;
            break;
          }
        case 1:
          {
            programType = ProgramType.Reseller;
            programTypeString = WibuKeyID_Strings.resellerkey;
            break;
          }
        case 2:
          {
            programType = ProgramType.PrintOnly;
            programTypeString = WibuKeyID_Strings.printonlykey;
            break;
          }
        case 3:
          {
            programType = ProgramType.TerminalServer;
            programTypeString = WibuKeyID_Strings.terminalkey;
            break;
          }
        case 4:
          {
            programType = ProgramType.Silver;
            programTypeString = WibuKeyID_Strings.silverkey;
            break;
          }
        case 5:
          {
            programType = ProgramType.Gold;
            programTypeString = WibuKeyID_Strings.goldkey;
            break;
          }
        case 6:
          {
            programType = ProgramType.Platinum;
            programTypeString = WibuKeyID_Strings.platinumkey;
            break;
          }
        case 7:
          {
            programType = ProgramType.MultiUser;
            programTypeString = WibuKeyID_Strings.multiuserkey;
            break;
          }
        case 8:
          programType = ProgramType.Professional;
          programTypeString = WibuKeyID_Strings.professionalkey;
          break;
        case 9:
          {
            programType = ProgramType.NetPrintServer;
            programTypeString = WibuKeyID_Strings.netprintserverkey;
            break;
          }
        // Only negative inputs reach this section, because a non-negative remainder is 0 to 9 and
        // each of those digits has its own case.
        default:
          {
            programType = ProgramType.PlatinumDemo;
            programTypeString = WibuKeyID_Strings.platinumdemokey;
            break;
          }
      }
    }

    public ProgramType ProgramType
    {
      get
      {
        return programType;
      }
    }

    /// <summary>
    /// Returns the stored edition text, not the enum name, so it can be null as described for
    /// programTypeString.
    /// </summary>
    public override string ToString()
    {
      return programTypeString;
    }

    public bool KeyVersionError
    {
      get
      {
        return keyVersionError;
      }
    }
  }
}
